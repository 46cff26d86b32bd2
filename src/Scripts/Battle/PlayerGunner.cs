using UnityEngine;

// 총을 쓰는 클래스 (반헬싱, 카엘, 자하): 터치한 곳을 쏘고, 탄창(BulletCount)을 다 쓰면 재장전한다
public class PlayerGunner : PlayerActor
{
	int Shot_Count = 0;

	public override void Init(bool realy = false)
	{
		base.Init(realy);

		Shot_Count = 0;
	}

	public override bool OnShot(Vector3 pickPos, GameObject pickObj)
	{
		if (false == base.OnShot(pickPos, pickObj))
			return false;

		GameSoundManager.Get.Play(Attribute.Fire_Sound, false);

		if (null != pickObj)
			SendDamage(pickObj, pickPos);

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
