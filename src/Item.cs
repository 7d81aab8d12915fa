using System;
using UnityEngine;

[Serializable]
public class Item : MonoBehaviour
{
    public Inventory Inv;
    public int ItemiD;
    public Transform Player;
    public float Distance;
    public int Level;
    
    /// <summary>
    /// Collects within Distance of the player while an inventory slot is free; deactivating stops
    /// Update, so collection happens once.
    /// </summary>
    public virtual void Update() {
        var distance = Vector3.Distance(this.transform.position,Player.position);
        if(distance < Distance && Array.IndexOf(Inv.Slots, -1) >= 0) {
            if(Level == 1) {
                // Level 1 hint step 2.
                GlobalVariables.GameStat = 2;
            }
            if(Level == 2) {
            }
            Inv.ItemCollected(ItemiD);
            this.gameObject.active = false;
        }
    }
}
