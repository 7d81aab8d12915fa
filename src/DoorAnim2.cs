using System;
using UnityEngine;

[Serializable]
public class DoorAnim2 : MonoBehaviour
{
    public static int AnimState;
    
    static DoorAnim2() {
        DoorAnim2.AnimState = 0;
    }

    public virtual void Update() {
        // Static flag: the first instance to update plays DoorAnim2 once and resets it.
        if(DoorAnim2.AnimState == 1) {
            animation.Play("DoorAnim2");
            DoorAnim2.AnimState = 0;
        }
    }
}
