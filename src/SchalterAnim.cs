/*
 * Plays the SchalterAnim clip once when the static AnimState is set to 1, then resets it. Because
 * the field is static, the first instance to update takes the request.
 */
using System;
using UnityEngine;

[Serializable]
public class SchalterAnim : MonoBehaviour
{
    public static int AnimState;
    
    static SchalterAnim() {
        SchalterAnim.AnimState = 0;
    }

    public virtual void Update() {
        if(SchalterAnim.AnimState == 1) {
            animation.Play("SchalterAnim");
            SchalterAnim.AnimState = 0;
        }
    }
}
