using System;

/// <summary>
/// The car's handbrake control. gameover disables it when the game is over.
/// </summary>
[Serializable]
public class elfrenled : UnityEngine.MonoBehaviour
{
}
