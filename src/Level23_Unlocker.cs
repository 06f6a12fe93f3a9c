/*
 * On a trigger hit by an object named Polcar, records SavedLevel23 as 23 and saves score.dh as
 * Score.
 */
using System;

[Serializable]
public class Level23_Unlocker : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter(UnityEngine.Collider finish)
    {
        score doExist = null;
        doExist = (score)this.GetComponent(typeof(score));
        if (finish.gameObject.name == "Polcar")
        {
            UnityEngine.PlayerPrefs.SetInt("SavedLevel23", 23);
            // Called first, so Score stores dh afterward.
            score.Paraver();
            UnityEngine.PlayerPrefs.SetInt("Score", score.dh);
        }
    }
}
