/*
 * Defines the contract for list boxes: a per-frame Update and a ChangeItemPosition that jumps to
 * an index.
 */
using UnityEngine;

public abstract class UListBoxInfoBase
{
    public abstract void Update();
    public abstract void ChangeItemPosition(int Index, int Count);
}
