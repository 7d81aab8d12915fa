/*
 * Keeps a three-slot inventory in step with its GUI. ItemCollected puts an item id into the first
 * free slot, and DeleteItem frees the slot that holds that id. Each change updates the Slots
 * array, the per-id CurrentItems flag and that slot's GUITexture together. Update publishes
 * CurrentItems to GlobalVariables.Items every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Inventory : MonoBehaviour
{
    public GUITexture Slot1;
    public GUITexture Slot2;
    public GUITexture Slot3;
    public bool[] CurrentItems;
    /// <summary>
    /// Each entry holds an item id, or -1 for an empty slot, and at least three entries are read.
    /// ItemiD must index both CurrentItems and ItemTextures.
    /// </summary>
    public int[] Slots;
    public Texture EmptySlot;
    public Texture[] ItemTextures;
    
    /// <summary>
    /// Slots are tried in the order 0, 1, 2; when all three are taken, the call changes nothing and
    /// the item is dropped.
    /// </summary>
    public virtual void ItemCollected(int ItemiD) {
        if(Slots[0] == -1) {
            Slots[0] = ItemiD;
            CurrentItems[ItemiD] = true;
            Slot1.texture = ItemTextures[ItemiD];
        }
        else if (Slots[1] == -1) {
            Slots[1] = ItemiD;
            CurrentItems[ItemiD] = true;
            Slot2.texture = ItemTextures[ItemiD];
        }
        else if (Slots[2] == -1) {
            Slots[2] = ItemiD;
            CurrentItems[ItemiD] = true;
            Slot3.texture = ItemTextures[ItemiD];
        }
    }

    /// <summary>
    /// Only the first slot holding ItemiD, in the order 0, 1, 2, is cleared and shown with
    /// EmptySlot.
    /// </summary>
    public virtual void DeleteItem(int ItemiD) {
        if(Slots[0] == ItemiD) {
            Slots[0] = -1;
            CurrentItems[ItemiD] = false;
            Slot1.texture = EmptySlot;
        }
        else if(Slots[1] == ItemiD) {
            Slots[1] = -1;
            CurrentItems[ItemiD] = false;
            Slot2.texture = EmptySlot;
        }
        else if(Slots[2] == ItemiD) {
            Slots[2] = -1;
            CurrentItems[ItemiD] = false;
            Slot3.texture = EmptySlot;
        }
    }

    public virtual void Update() {
        GlobalVariables.Items = CurrentItems;
    }
}
