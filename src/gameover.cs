/*
 * Ends the round when this object enters a trigger named gameover. It hides Kapa and Kapa2, shows
 * finishses, disables the steering and pedal components, sets CarControl to neutral with full
 * brake and handbrake, and freezes time. While GaMeover is set, OnGUI draws a Game Over box with
 * restart and exit buttons. Either button loads a scene and sets timeScale back to 1.
 */
using System;

[Serializable]
public class gameover : UnityEngine.MonoBehaviour
{
    public bool GaMeover;
    public UnityEngine.GUIStyle s1;
    public UnityEngine.GUIStyle s2;
    public UnityEngine.Texture2D RestartTexture;
    public UnityEngine.Texture2D ExitTexture;
    public UnityEngine.GameObject Kapa;
    public UnityEngine.GameObject Kapa2;
    public UnityEngine.GameObject finishses;

    /// <summary>
    /// Hidden at start so it appears only on game over.
    /// </summary>
    public virtual void Start() => this.finishses.SetActive(false);

    public virtual void OnTriggerEnter(UnityEngine.Collider coll)
    {
        if (coll.gameObject.name == "gameover")
        {
            this.Kapa.SetActive(false);
            this.Kapa2.SetActive(false);
            // OnGUI checks this flag each frame to draw the menu.
            this.GaMeover = true;
            this.finishses.SetActive(true);
            ((Direksiyon)this.GetComponent(typeof(Direksiyon))).enabled = false;
            ((gazled)this.GetComponent(typeof(gazled))).enabled = false;
            ((frenled)this.GetComponent(typeof(frenled))).enabled = false;
            ((elfrenled)this.GetComponent(typeof(elfrenled))).enabled = false;
            ((CarControl)this.GetComponent(typeof(CarControl))).gearInput = 0;
            ((CarControl)this.GetComponent(typeof(CarControl))).motorInput = 0;
            ((CarControl)this.GetComponent(typeof(CarControl))).brakeInput = 1;
            ((CarControl)this.GetComponent(typeof(CarControl))).handbrakeInput = 1;
            ((CarControl)this.GetComponent(typeof(CarControl))).steerInput = 0;
            // A timeScale of zero stops physics and time-based updates, but OnGUI still runs, so
            // the buttons stay usable.
            UnityEngine.Time.timeScale = 0.0F;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        if (this.GaMeover)
        {
            // Child rects are relative to this group's origin, 150 px left of centre. On a 1920 px
            // wide screen: 960-150=810, plus restart x 1920/6=320, gives 1130.
            UnityEngine.GUI.BeginGroup(new UnityEngine.Rect(UnityEngine.Screen.width / 2 - 150, UnityEngine.Screen.height / 2 - 50,
                    UnityEngine.Screen.width, UnityEngine.Screen.height));
            UnityEngine.GUI.Box(new UnityEngine.Rect(UnityEngine.Screen.width / 15, UnityEngine.Screen.height / 600, UnityEngine.Screen.width / 5,
                    UnityEngine.Screen.width / 8), "Game Over", this.s1);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 6, 30, UnityEngine.Screen.width / 16, UnityEngine.Screen.width / 16),
                    this.RestartTexture, this.s2))
            {
                // Reloads the current scene. timeScale is not reset by a load, so it is restored
                // here.
                UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
                UnityEngine.Time.timeScale = 1.0F;
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / 11, 30, UnityEngine.Screen.width / 16, UnityEngine.Screen.width / 16),
                    this.ExitTexture, this.s2))
            {
                UnityEngine.Application.LoadLevel("menus");
                UnityEngine.Time.timeScale = 1.0F;
            }

            UnityEngine.GUI.EndGroup();
        }
    }
}
