/*
 * A GameActor that does nothing each frame and, when damaged, only despawns its own EffectBase.
 */
using UnityEngine;

public class WeaponActor : GameActor
{
	protected override void Update()
	{
	}
	
	public override void OnDamage(float Dmg, Vector3 dmgPos, bool bHead = false)
	{
		// 총이펙트 제거
		EffectBase		vFire	= GetComponent<EffectBase>();
		
		if (vFire != null)
		{
			vFire.Despawn();
		}
	}
}
