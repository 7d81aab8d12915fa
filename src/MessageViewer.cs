/*
 * Shows GlobalVariables.Message on this object's GUIText, with a background, for about six seconds
 * whenever GlobalVariables.NewMessage is raised. The flag is cleared here, so each message is
 * shown once.
 */
using System;
using UnityEngine;

[Serializable]
public class MessageViewer : MonoBehaviour
{
    public GUITexture MessegeBackground;
    public float Timer;
    public bool startTimer;
    
    public virtual void Start() {
        MessegeBackground.enabled = false;
    }

    public virtual void Update() {
        if(startTimer) {
            if(Timer >= 6) {
                this.Reset();
                startTimer = false;
            }
            Timer = Timer + Time.deltaTime;
        }
        // This check runs after the expiry test, so a message that arrives on the frame the old
        // one expires still shows, with Timer restarted from 0.
        if(GlobalVariables.NewMessage) {
            GlobalVariables.NewMessage = false;
            this.gameObject.guiText.text = GlobalVariables.Message;
            MessegeBackground.enabled = true;
            startTimer = true;
            Timer = 0;
        }
    }

    public virtual void Reset() {
        GlobalVariables.Message = string.Empty;
        this.gameObject.guiText.text = GlobalVariables.Message;
        MessegeBackground.enabled = false;
    }
}
