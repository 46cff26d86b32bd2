using UnityEngine;

public class BaseScene : MonoBehaviour {
	#region ScnenAutoWindowOpener

	/// <summary>
	/// 캐릭터 장비창 열기
	/// </summary>
	/// <param name="tab">캐릭터/장비/ 선택 창</param>
	public virtual void OnOpenWnd(eCharacterListSelectTab tab)
	{}
	
	/// <summary>
	/// Both overloads are empty, so calls do nothing unless a derived scene overrides them.
	/// </summary>
	public virtual void OnOpenWnd(eStoreSelectTab tab)
	{}

	#endregion
}
