/*
 * On a trigger hit by an object named Player, records SavedLevel17 as 17 and saves score.dh as
 * Score.
 */
using System;

[Serializable]
public class Level17_Unlocker : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter(UnityEngine.Collider finish)
    {
        score doExist = null;
        doExist = (score)this.GetComponent(typeof(score));
        if (finish.gameObject.name == "Player")
        {
            UnityEngine.PlayerPrefs.SetInt("SavedLevel17", 17);
            // Called first, so Score stores dh afterward.
            score.Paraver();
            UnityEngine.PlayerPrefs.SetInt("Score", score.dh);
        }
    }
}
