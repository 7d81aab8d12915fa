/*
 * Plays the WandSecret clip once when the static AnimState becomes 1, then sets it back to 0 for
 * the next request.
 */
using System;
using UnityEngine;

[Serializable]
public class WandAnim : MonoBehaviour
{
    public static int AnimState;
    
    static WandAnim() {
        WandAnim.AnimState = 0;
    }

    public virtual void Update() {
        if(WandAnim.AnimState == 1) {
            animation.Play("WandSecret");
            WandAnim.AnimState = 0;
        }
    }
}
