/*
 * Marks a boss body part with its owning object and a weak-point flag, and switches its collider
 * on or off as a solid collider.
 */
using UnityEngine;

public class BossPartInfo : MonoBehaviour
{
    public GameObject ParentObject { get; set; }

    public bool bWeakPoint = false;

    public void SetColliderEnable(bool render)
    {
        if (null == collider)
            return;

        collider.isTrigger = false;
        collider.enabled = render;
    }
}
