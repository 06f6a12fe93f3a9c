/*
 * Wipes every saved PlayerPrefs key when this object's Start runs.
 */
using System;

[Serializable]
public class DeleteAllPrefs : UnityEngine.MonoBehaviour
{
    public string Attention = string.Empty;

    public virtual void Start() => UnityEngine.PlayerPrefs.DeleteAll();
}
