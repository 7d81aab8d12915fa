using System;
using UnityEngine;

[Serializable]
public class Action : MonoBehaviour
{
    public Transform Player;
    public float Distance;
    /// <summary>
    /// Indexed by GlobalVariables.GameStat: where that step is done with the action button; empty
    /// for steps that other code completes.
    /// </summary>
    public Transform[] Places;
    
    /// <summary>
    /// Moves the tutorial on by one step when the player is within Distance of the current step's
    /// place; anywhere else nothing changes.
    /// </summary>
    public virtual void Hit() {
        var step = GlobalVariables.GameStat;
        if(step < Places.Length && Places[step] != null) {
            if(Vector3.Distance(Places[step].position,Player.position) < Distance) {
                GlobalVariables.GameStat = step + 1;
            }
        }
    }
}
