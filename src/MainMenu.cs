/*
 * Runs the main menu. Start restores the saved language and quality and picks one of two button
 * layouts by screen size. OnGUI draws Levels and Exit buttons with Skin1 and a third, unlabelled
 * button with Skin2. The three buttons load the Levels scene, quit the application or load the
 * Optionen scene.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu : MonoBehaviour
{
    public GUISkin Skin1;
    public GUISkin Skin2;
    public Vector4 Levels;
    public Vector4 Exit;
    public Vector4 Optionen;
    
    /// <summary>
    /// Restores saved settings before layout: language defaults to 0 (English), quality to
    /// Fantastic when nothing is stored.
    /// </summary>
    public virtual void Start() {
        GlobalVariables.Language = PlayerPrefs.GetInt("Language",0);
        // The keys Language and Quality match the ones Optionen writes, so choices made there are
        // restored here.
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("Quality",(int)QualityLevel.Fantastic));
        // Each Vector4 is Rect x, y, width, height, centred on the screen. At 1280x720, Levels
        // sits at 365, 110, and Exit sits 150 pixels below it at 365, 260.
        if(Screen.height > 610 && Screen.width > 1100) {
            Levels.x = (Screen.width / 2) - 275;
            Levels.y = (Screen.height / 2) - 250;
            Levels.z = 550;
            Levels.w = 110;
            Exit.x = (Screen.width / 2) - 275;
            Exit.y = (Screen.height / 2) - 100;
            Exit.z = 550;
            Exit.w = 110;
            // The options button is placed right of centre and below the other two buttons, at
            // 1115, 485 for a 1280x720 screen.
            Optionen.x = (Screen.width / 2) + 475;
            Optionen.y = (Screen.height / 2) + 125;
            Optionen.z = 80;
            Optionen.w = 80;
        }
        // Every other screen gets the small layout.
        else {
            Levels.x = (Screen.width / 2) - 175;
            Levels.y = (Screen.height / 2) - 150;
            Levels.z = 350;
            Levels.w = 80;
            Exit.x = (Screen.width / 2) - 175;
            Exit.y = (Screen.height / 2) - 50;
            Exit.z = 350;
            Exit.w = 80;
            Optionen.x = (Screen.width / 2) + 280;
            Optionen.y = (Screen.height / 2) + 70;
            Optionen.z = 60;
            Optionen.w = 60;
        }
    }

    public virtual void OnGUI() {
        GUI.skin = Skin1;
        if(GUI.Button(new Rect(Levels.x,Levels.y,Levels.z,Levels.w),"Levels")) {
            Application.LoadLevel("Levels");
        }
        if(GUI.Button(new Rect(Exit.x,Exit.y,Exit.z,Exit.w),"Exit")) {
            Application.Quit();
        }
        GUI.skin = Skin2;
        if(GUI.Button(new Rect(Optionen.x,Optionen.y,Optionen.z,Optionen.w),"")) {
            Application.LoadLevel("Optionen");
        }
    }
}
