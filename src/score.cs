using System;

/// <summary>
/// Holds the money earned, dh. Each LevelN_Unlocker calls Paraver when its level is finished.
/// </summary>
[Serializable]
public class score : UnityEngine.MonoBehaviour
{
    public static int dh;

    /// <summary>
    /// Pays one finished level's reward, a fixed 100, into dh. Each call pays again.
    /// </summary>
    public static void Paraver() => score.dh = score.dh + 100;
}
