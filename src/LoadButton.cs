/*
 * Each frame, any touch that begins inside this object's GUITexture loads the scene named by
 * Scene; touches already under way are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadButton : MonoBehaviour
{
    public string Scene;

    public virtual void Update() {
        if(Input.touchCount > 0) {
            for(var i = 0; i < Input.touchCount; i++) {
                var touch = Input.GetTouch(i);
                if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
                    Application.LoadLevel(Scene);
                }
            }
        }
    }
}
