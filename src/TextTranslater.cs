/*
 * Every frame, shows the English or German string on this object's GUIText according to
 * GlobalVariables.Language, 0 or 1. Any other value leaves the text unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class TextTranslater : MonoBehaviour
{
    public string English;
    public string German;
    
    public virtual void Update() {
        if(GlobalVariables.Language == 0) {
            this.gameObject.guiText.text = English;
        }
        else if(GlobalVariables.Language == 1) {
            this.gameObject.guiText.text = German;
        }
    }
}
