/*
 * Runs the options screen for language and quality. Start lays out the buttons for one of two
 * screen sizes, sets font sizes on the skins, and marks the current language and quality by giving
 * the matching skin the Active background. Update picks the quality button labels for the current
 * language. OnGUI draws each button under its own skin. A pressed button swaps the Active and
 * Normal backgrounds, applies the setting and stores it in PlayerPrefs; a language button also
 * rewrites the two heading texts.
 */
using System;
using UnityEngine;

[Serializable]
public class Optionen : MonoBehaviour
{
    /// <summary>
    /// Skin1 styles the Deutsch button, Skin4 English, Skin2 Back, and Skin3, Skin5 and Skin6 the
    /// three quality buttons. Swapping Active and Normal on these skins is the only selection
    /// marker.
    /// </summary>
    public GUISkin Skin1;
    public GUISkin Skin2;
    public GUISkin Skin3;
    public GUISkin Skin4;
    public GUISkin Skin5;
    public GUISkin Skin6;
    public Texture2D Active;
    public Texture2D Normal;
    public GUIText LanguageText;
    public GUIText Quality;
    public Vector4 Back;
    public Vector4 Deutsch;
    public Vector4 Englisch;
    public Vector4 Fastest;
    public Vector4 Middle;
    public Vector4 Fantastic;
    public string FastestText;
    public string MiddleText;
    public string FantasticText;
    public int LanguageFontSize;
    public int QualityFontSize;
    
    public virtual void Update() {
        // Language 0 is English and 1 is German; any other value keeps whatever labels were set
        // before.
        if(GlobalVariables.Language == 0) {
            FastestText = "Fast";
            MiddleText = "Middle";
            FantasticText = "Fantastic";
        }
        if(GlobalVariables.Language == 1) {
            FastestText = "Schnell";
            MiddleText = "Mittel";
            FantasticText = "Perfekt";
        }
    }

    public virtual void Start() {
        // All five toggle skins start as Normal, so a quality level other than the three checked
        // below leaves no quality button marked.
        Skin1.button.normal.background = Normal;
        Skin4.button.normal.background = Normal;
        Skin3.button.normal.background = Normal;
        Skin5.button.normal.background = Normal;
        Skin6.button.normal.background = Normal;
        // Two fixed layouts; each Vector4 is Rect x, y, width, height, and every screen not both
        // wider than 1100 and higher than 610 gets the small one.
        if(Screen.height > 610 && Screen.width > 1100) {
            LanguageFontSize = 35;
            QualityFontSize = 35;
            // At 1280x720 this places Deutsch at 340, 130 and English at 575, 130, both 200 by 70.
            // The quality row sits 130 pixels lower, at y 260.
            Deutsch.x = (Screen.width / 2) - 300;
            Deutsch.y = (Screen.height / 2) - 230;
            Deutsch.z = 200;
            Deutsch.w = 70;
            Englisch.x = (Screen.width / 2) - 65;
            Englisch.y = (Screen.height / 2) - 230;
            Englisch.z = 200;
            Englisch.w = 70;
            Back.x = (Screen.width / 2) - 550;
            Back.y = (Screen.height / 2) + 150;
            Back.z = 150;
            Back.w = 75;
            Fastest.x = (Screen.width / 2) - 300;
            Fastest.y = (Screen.height / 2) - 100;
            Fastest.z = 150;
            Fastest.w = 70;
            Middle.x = (Screen.width / 2) - 125;
            Middle.y = (Screen.height / 2) - 100;
            Middle.z = 150;
            Middle.w = 70;
            Fantastic.x = (Screen.width / 2) + 50;
            Fantastic.y = (Screen.height / 2) - 100;
            Fantastic.z = 150;
            Fantastic.w = 70;
        }
        else {
            LanguageFontSize = 25;
            QualityFontSize = 25;
            Deutsch.x = (Screen.width / 2) - 120;
            Deutsch.y = (Screen.height / 2) - 130;
            Deutsch.z = 150;
            Deutsch.w = 45;
            Englisch.x = (Screen.width / 2) + 60;
            Englisch.y = (Screen.height / 2) - 130;
            Englisch.z = 150;
            Englisch.w = 45;
            Back.x = (Screen.width / 2) - 325;
            Back.y = (Screen.height / 2) + 70;
            Back.z = 100;
            Back.w = 50;
            Fastest.x = (Screen.width / 2) - 120;
            Fastest.y = (Screen.height / 2) - 65;
            Fastest.z = 125;
            Fastest.w = 50;
            Middle.x = (Screen.width / 2) + 30;
            Middle.y = (Screen.height / 2) - 65;
            Middle.z = 125;
            Middle.w = 50;
            Fantastic.x = (Screen.width / 2) + 180;
            Fantastic.y = (Screen.height / 2) - 65;
            Fantastic.z = 125;
            Fantastic.w = 50;
        }
        // Font sizes are written into the skins after the layout is chosen; Skin2, used for Back,
        // keeps its own size.
        Skin1.button.fontSize = LanguageFontSize;
        Skin3.button.fontSize = QualityFontSize;
        Skin4.button.fontSize = LanguageFontSize;
        Skin5.button.fontSize = QualityFontSize;
        Skin6.button.fontSize = QualityFontSize;
        // The headings and Active markers set here mirror what the Deutsch and English buttons set
        // in OnGUI.
        if(GlobalVariables.Language == 0) {
            Skin1.button.normal.background = Normal;
            Skin4.button.normal.background = Active;
            LanguageText.text = "Language:";
            Quality.text = "Quality Level:";
        }
        // If Language is neither 0 nor 1, neither block runs and the headings keep their scene
        // text.
        if(GlobalVariables.Language == 1) {
            Skin1.button.normal.background = Active;
            Skin4.button.normal.background = Normal;
            LanguageText.text = "Sprache:";
            Quality.text = "Qualitäts Level:";
        }
        // Simple, Good and Fantastic are the levels the buttons below set; change them together.
        if(QualitySettings.currentLevel == QualityLevel.Simple) {
            Skin3.button.normal.background = Active;
            Skin5.button.normal.background = Normal;
            Skin6.button.normal.background = Normal;
        }
        if(QualitySettings.currentLevel == QualityLevel.Good) {
            Skin3.button.normal.background = Normal;
            Skin5.button.normal.background = Active;
            Skin6.button.normal.background = Normal;
        }
        if(QualitySettings.currentLevel == QualityLevel.Fantastic) {
            Skin3.button.normal.background = Normal;
            Skin5.button.normal.background = Normal;
            Skin6.button.normal.background = Active;
        }
    }

    public virtual void OnGUI() {
        // GUI.skin is read when each button is drawn, so every button must come after the
        // assignment of its own skin.
        GUI.skin = Skin1;
        if(GUI.Button(new Rect(Deutsch.x,Deutsch.y,Deutsch.z,Deutsch.w),"Deutsch")) {
            Skin1.button.normal.background = Active;
            Skin4.button.normal.background = Normal;
            GlobalVariables.Language = 1;
            // This is stored under the key MainMenu reads at start-up, so the choice carries over
            // to later sessions.
            PlayerPrefs.SetInt("Language",GlobalVariables.Language);
            LanguageText.text = "Sprache:";
            Quality.text = "Qualitäts Level:";
        }
        GUI.skin = Skin4;
        if(GUI.Button(new Rect(Englisch.x,Englisch.y,Englisch.z,Englisch.w),"English")) {
            Skin1.button.normal.background = Normal;
            Skin4.button.normal.background = Active;
            GlobalVariables.Language = 0;
            PlayerPrefs.SetInt("Language",GlobalVariables.Language);
            LanguageText.text = "Language:";
            Quality.text = "Quality Level:";
        }
        GUI.skin = Skin2;
        // Leaving goes straight to MainMenu; nothing needs saving first because each press has
        // already stored its value.
        if(GUI.Button(new Rect(Back.x,Back.y,Back.z,Back.w),"<--")) {
            Application.LoadLevel("MainMenu");
        }
        GUI.skin = Skin3;
        // This button is labelled with FastestText but applies QualityLevel.Simple, which is the
        // value Start checks to mark it.
        if(GUI.Button(new Rect(Fastest.x,Fastest.y,Fastest.z,Fastest.w),FastestText)) {
            Skin3.button.normal.background = Active;
            Skin5.button.normal.background = Normal;
            Skin6.button.normal.background = Normal;
            // The second argument lets Unity apply expensive changes, such as anti-aliasing, at
            // once. The enum value serves as the quality index, and the same number is saved for
            // MainMenu to restore.
            QualitySettings.SetQualityLevel((int)QualityLevel.Simple,true);
            PlayerPrefs.SetInt("Quality",(int)QualityLevel.Simple);
        }
        GUI.skin = Skin5;
        if(GUI.Button(new Rect(Middle.x,Middle.y,Middle.z,Middle.w),MiddleText)) {
            Skin3.button.normal.background = Normal;
            Skin5.button.normal.background = Active;
            Skin6.button.normal.background = Normal;
            QualitySettings.SetQualityLevel((int)QualityLevel.Good,true);
            PlayerPrefs.SetInt("Quality",(int)QualityLevel.Good);
        }
        GUI.skin = Skin6;
        if(GUI.Button(new Rect(Fantastic.x,Fantastic.y,Fantastic.z,Fantastic.w),FantasticText)) {
            Skin3.button.normal.background = Normal;
            Skin5.button.normal.background = Normal;
            Skin6.button.normal.background = Active;
            QualitySettings.SetQualityLevel((int)QualityLevel.Fantastic,true);
            PlayerPrefs.SetInt("Quality",(int)QualityLevel.Fantastic);
        }
    }
}
