/*
 * Any collider entering this trigger loads the scene named by Scene.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadTrigger : MonoBehaviour
{
    public string Scene;
    
    public virtual void OnTriggerEnter(Collider other) {
        Application.LoadLevel(Scene);
    }
}
