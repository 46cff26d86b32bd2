using UnityEngine;

// 총을 쓰는 클래스 (반헬싱, 카엘, 자하): 터치한 곳을 쏘고, 탄창(BulletCount)을 다 쓰면 재장전한다
public class PlayerGunner : PlayerActor
{
	/// <summary>
	/// Shots fired since the last reload. Init resets it, so each spawn starts with a full
	/// magazine.
	/// </summary>
	int Shot_Count = 0;

	public override void Init(bool realy = false)
	{
		base.Init(realy);

		Shot_Count = 0;
	}

	/// 오토어택: 죽었거나 투명해진 타겟은 버리고, 없으면 고르고, 있으면 그 부위를 쏜다 (탄창/재장전은 OnShot 그대로)
	protected override void Update()
	{
		if (!IsGameScene) return;

		base.Update();

		if (null == Attribute) return;

		if (AutoAttack && null != AutoTarget)
		{
			BossActor boss = AutoTarget.GetComponent<BossActor>();
			GameActor actor = AutoTarget.GetComponent<GameActor>();
			if (null != boss)
			{
				if (boss.IsEnd || 0 >= boss.CurrentHP || false == boss.IsTransparentAttack)
					AutoTarget = null;
			}
			else if (null != actor && (actor.IsEnd() || 0 >= actor.CurrentHP || false == actor.IsTransparentAttack))
				AutoTarget = null;
		}

		// A frame either picks a target or fires, never both, so the first shot at a new target
		// comes one frame later.
		if (AutoAttack && null == AutoTarget)
		{
			AutoTargeting();
		}
		else if (AutoAttack && null != AutoTarget)
		{
			GameObject target_part = GetTargetPart(AutoTarget);
			if (null != target_part)
				OnShot(target_part.transform.position, target_part);
		}
	}

	public override bool OnShot(Vector3 pickPos, GameObject pickObj)
	{
		if (false == base.OnShot(pickPos, pickObj))
			return false;

		GameSoundManager.Get.Play(Attribute.Fire_Sound, false);

		if (null != pickObj)
			SendDamage(pickObj, pickPos);

		// Compared after the increment: with BulletCount 6, the sixth shot resets the count to 0
		// and reloads.
		Shot_Count++;
		ShotCountReload(Shot_Count);

		/// 탄창이 비면 재장전
		if (Shot_Count >= Attribute.BulletCount)
		{
			Shot_Count = 0;
			Reload();
		}

		return true;
	}
}
