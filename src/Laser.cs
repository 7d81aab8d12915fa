/*
 * Loads the scene named by Scene as soon as Player comes closer to Emitter than Disrance, checked
 * every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Laser : MonoBehaviour
{
    public string Scene;
    public Transform Player;
    public Transform Emitter;
    public float Disrance;
    
    public virtual void Update() {
        var distance = Vector3.Distance(Emitter.position,Player.position);
        if(distance < Disrance) {
            Application.LoadLevel(Scene);
        }
    }
}
