/*
 * Gives a fence a hit count. Each OnDamage call uses one point and plays the hit sound and effect.
 * When the count runs out, the collider is disabled and every child FencePart object is hidden.
 * Init shows or hides the parts and the collider together.
 */
using UnityEngine;

public class FenceActor : MonoBehaviour
{
    public string Hit_Effect { get; set; }
    public string Hit_Sound { get; set; }

    /// <summary>
    /// Hits left; with the default of 3, the third OnDamage call hides the fence.
    /// </summary>
    public int Fence_Energy = 3;
	// Use this for initialization
	void Awake()
    {
	}
	
	void Start ()
    {

	}

    void Update()
    {
    }

    public void Init(bool enable)
    {
        FencePart[] FenceParts = GetComponentsInChildren<FencePart>();

        // Enabling is ignored once energy is spent, and nothing in this class restores it, so a
        // destroyed fence stays hidden.
        if (enable == true)
        {
            if (Fence_Energy > 0)
            {
                foreach (var item in FenceParts)
                {
                    item.gameObject.SetActive(enable);
                }

                if (null != collider)
                {
                    collider.enabled = enable;
                }
            }
        }
        else
        {
            foreach (var item in FenceParts)
            {
                item.gameObject.SetActive(enable);
            }

            if (null != collider)
            {
                collider.enabled = enable;
            }
        }
    }

    public void OnDamage(GameObject other)
    {
        Fence_Energy--;

        GameSoundManager.Get.Play(Hit_Sound, false);
        GameParticleManager.Get.Spawner(Hit_Effect, other.transform.position);

        if (Fence_Energy <= 0)
        {
            collider.enabled = false;

            FencePart[] FenceParts = GetComponentsInChildren<FencePart>();
            foreach (var item in FenceParts)
            {
               item.gameObject.SetActive(false);
            }
        }
    }
}
