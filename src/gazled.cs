using System;

/// <summary>
/// The car's gas control. gameover disables it when the game is over.
/// </summary>
[Serializable]
public class gazled : UnityEngine.MonoBehaviour
{
}
