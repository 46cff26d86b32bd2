/*
 * Forwards an animation event to the sibling UCG component's CGEnd.
 */
using UnityEngine;

public class AnimationEditorEventHdl : MonoBehaviour {

    public void CGEnd()
    {
        UCG ucg = this.gameObject.GetComponent<UCG>();
        ucg.CGEnd();
    }
}
