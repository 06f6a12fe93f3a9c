using System;

/// <summary>
/// The car's brake control. gameover disables it when the game is over.
/// </summary>
[Serializable]
public class frenled : UnityEngine.MonoBehaviour
{
}
