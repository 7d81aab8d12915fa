/*
 * When any collider enters this trigger, the current scene reloads and an ad is requested.
 */
using System;
using UnityEngine;

[Serializable]
public class KillZone : MonoBehaviour
{
    public virtual void OnTriggerEnter(Collider other) {
        Application.LoadLevel(Application.loadedLevel);
        AdBuddizBinding.ShowAd();
    }
}
