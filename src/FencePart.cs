/*
 * Marks child objects that FenceActor collects, shows and hides as one fence.
 */
using UnityEngine;

public class FencePart : MonoBehaviour
{
	public bool bUpPart;
}
