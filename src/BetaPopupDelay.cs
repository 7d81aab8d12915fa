/*
 * Counts elapsed seconds and loads the BetaPopup scene once 2.5 seconds have passed.
 */
using System;
using UnityEngine;

[Serializable]
public class BetaPopupDelay : MonoBehaviour
{
    public float timer = 0.0f;
    
    public virtual void Update() {
        timer = timer + Time.deltaTime;
        if(timer >= 2.5) {
            Application.LoadLevel("BetaPopup");
        }
    }
}
