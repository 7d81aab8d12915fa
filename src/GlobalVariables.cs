using System;
using UnityEngine;

[Serializable]
public class GlobalVariables : MonoBehaviour
{
    /// <summary>
    /// 0 English, 1 German; MainMenu loads it from PlayerPrefs.
    /// </summary>
    public static int Language;
    /// <summary>
    /// The tutorial step that TutorialHints posts the hint of.
    /// </summary>
    public static int GameStat;
    /// <summary>
    /// Set with Message; MessageViewer shows Message and clears the flag.
    /// </summary>
    public static bool NewMessage;
    public static string Message;
    /// <summary>
    /// The items the inventory holds, indexed by ItemiD; Inventory assigns it each frame.
    /// </summary>
    public static bool[] Items;
    public static bool SkipFlyCam;
    
    static GlobalVariables() {
        GlobalVariables.Message = string.Empty;
    }
}
