using System;

/// <summary>
/// The car's steering wheel control. gameover disables it when the game is over.
/// </summary>
[Serializable]
public class Direksiyon : UnityEngine.MonoBehaviour
{
}
