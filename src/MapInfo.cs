using UnityEngine;

/// <summary>
/// 맵 정보
/// </summary>
public class MapInfo : MonoBehaviour
{
	/// <summary>
	/// 울타리 충돌 이펙트
	/// </summary>
	public string Fence_Hit_Effect;
	/// <summary>
	/// 울타리 충돌 사운드
	/// </summary>
	public string Fence_Hit_Sound;
}
