/*
 * Passes trigger entries on this child collider to Parent_Effect, which must be set before any
 * trigger fires.
 */
using UnityEngine;

public class ChildCollider : MonoBehaviour
{
    public EffectBase Parent_Effect { get; set; }

    public void SetColliderEnable(bool b)
    {
        collider.enabled = b;
    }

    void OnTriggerEnter(Collider other)
    {
        Parent_Effect.OnTriggerEnter(other);
    }
}
