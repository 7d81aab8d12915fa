/*
 * Sets GlobalVariables.SkipFlyCam whenever a touch begins on this object's GUITexture; nothing
 * here clears the flag again.
 */
using System;
using UnityEngine;

[Serializable]
public class SkipFlyCam : MonoBehaviour
{
    public virtual void Update() {
        if(Input.touchCount > 0) {
            for(var i = 0; i < Input.touchCount; i++) {
                var touch = Input.GetTouch(i);
                if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
                    GlobalVariables.SkipFlyCam = true;
                }
            }
        }
    }
}
