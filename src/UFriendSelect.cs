/*
 * Runs the pre-wave friend call screen. Init translates labels and requires a non-empty friend
 * list and an equipped friend-call store item, then copies the list into Friend_Dic.
 * GotchaRandChar draws among friends that have both a random character and a weapon set.
 * GotChaBestChar takes the highest-level best character, removes that friend from Friend_Dic and
 * sends a call request. SetUI fills the window and configures UCallFriend, and Update assigns the
 * friend picture once its download completes. OK starts the wave, and reselect hides the window
 * and runs the best pick.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// 가차 연출 및 선간 화면 컨트롤

public class UFriendSelect : MonoBehaviour 
{
	Dictionary<string, ClientFriendData> Friend_Dic; //맞블 친구 리스트
	ClientFriendData Select_Friend; // 최종 선택 친구
	/// <summary>
	/// Starts true so Update stays idle until SetUI clears it; it is set again once the picture is
	/// assigned.
	/// </summary>
	bool bImgSet = true;

	public bool Init()
	{
		// 캐릭터 말풛선 번역
		UILabel[] LabelArrary = gameObject.GetComponentsInChildren<UILabel>(true);
		// The lookup includes inactive children, so labels under hidden buttons are translated
		// too.
		foreach(UILabel lb in LabelArrary)
		{
			switch(lb.name)
			{
			case "ConfirmBtnLabel":
				lb.text = Global.GetUITableString(Type_UIText.INGAME_BUTTON_01);
				break;
			case "GotchaBtnLabel":
				lb.text = Global.GetUITableString(Type_UIText.UI_TEXT_277);
				break;
			case "TitleLabel":
				lb.text = Global.GetUITableString(Type_UIText.UI_TEXT_296);
				break;
			}
		}

		// Labels are already translated even when Init returns false from here on.
		if(Global.PlayerInfo.FriendInfo.FriendDataList == null)
		{
			return false;
		}

		//친구 콜 아이템이 있는지 확인한다.
		EquipItemAttribute friendItem = Global.AttributeInfo.EquipStoreItems.Find(d=>d.Attribute.ID == (int)Type_EquipItem.FRIEND);
		if(friendItem == null)
		{
			return false;
		}

		if(Global.PlayerInfo.FriendInfo.FriendDataList.Count <= 0)
		{
			Debug.Log("No Friend List");
			return false;
		}

		// A copy, so the removals in GotChaBestChar leave the player's own friend list intact.
		Friend_Dic = new Dictionary<string, ClientFriendData>(Global.PlayerInfo.FriendInfo.FriendDataList);

		return GotchaRandChar();
	}

	void Update()
	{
		if( bImgSet == false )
		{
			// Keeps polling every frame until the download completes and a Picture texture is
			// found.
			if ( Select_Friend.IsImageDownloadComplete() )
			{
				GameObject pic_obj = Global.GetChild(this.gameObject, "Picture");
				if( null != pic_obj )
				{
					UITexture t = pic_obj.GetComponentInChildren<UITexture>();
					if( null != t )
					{
						t.mainTexture = Select_Friend.KakaoImage;
						bImgSet = true;
					}
				}

			}
		}
	}

	//랜덤 캐릭터 뽑기 수행 함수
	public bool GotchaRandChar()
	{
		//우선 랜덤을 뽑기 위해서 Key 값을 모두 뽑는다.
		List<string> Friend_List = new List<string>(Friend_Dic.Keys);

		//랜덤 설정이 안되어있는 유저 제거
		for(int i = Friend_List.Count - 1; i >= 0; i--)
		{
			// Iterating backwards keeps the remaining indexes valid while entries are removed.
			if(Friend_Dic[Friend_List[i]].RandomChar == 0 || Friend_Dic[Friend_List[i]].RandomCharWeapon == 0)
			{
				Friend_List.RemoveAt(i);
			}
		}

		if(Friend_List.Count == 0)
		{
			NGUITools.SetActive(this.gameObject, false);
			Debug.Log("No Friend After Remove");
			return false;
		}

		// The integer Range excludes its maximum, so any index from 0 to Count-1 can be drawn.
		int rand = UnityEngine.Random.Range(0, Friend_List.Count);
		string KakaoID = Friend_List[rand];

		// Reads the player's full friend list by the same key, not Friend_Dic.
		int desired_char = Global.PlayerInfo.FriendInfo.FriendDataList[KakaoID].RandomChar;

		return SetUI(false, desired_char, KakaoID);
	}

	public void GotChaBestChar()
	{
		string KakaoID = string.Empty;
		int desired_char = GetBestFried(ref KakaoID);

		// A result of 0 means no eligible best friend, and then nothing is sent.
		int desired_weapon = desired_char != 0 ? Friend_Dic[KakaoID].BestCharWeapon : 0;
		if(desired_char != 0)
		{
			// Removing the picked friend keeps a later best pick from choosing the same friend.
			Friend_Dic.Remove(KakaoID);
			GameNetSendWrapperManager.Get.SendCallFriend(GameStageManager.Get.GetStageData().ID, KakaoID, desired_char, desired_weapon);
		}
	}

	public bool SetUI(bool is_best, int char_id, string friend_kakao)
	{

		// An unknown character ID hides the window and reports failure.
		DBC_Attribute_Char char_attr = DBC_Attribute_Char.GetById(char_id);
		if(char_attr == null)
		{
			Debug.Log("Selected Character ID: " + char_id);
			NGUITools.SetActive(this.gameObject, false);
			return false;
		}

		//가차버튼 활성화 여부
		GameObject gotcha_btn = Global.GetChild(this.gameObject, "GotchaBtn");
		if(null != gotcha_btn)
		{
			if(is_best)
			{
				NGUITools.SetActive(gotcha_btn, false);
			}
			else
			{
				if(null != gotcha_btn)
				{
					// The redraw button is shown only on random picks and only when the player
					// holds at least 4 crystals.
					if(Global.PlayerInfo.UserInfoData.Crystal < 4)
					{
						NGUITools.SetActive(gotcha_btn, false);
					}
					else
					{
						NGUITools.SetActive(gotcha_btn, true);
					}
				}
			}
		}

		// Cleared so that Update retries the picture until it is assigned below or after a later
		// download.
		bImgSet = false;

		//캐릭터 연출 윈도우 출력
		NGUITools.SetActive(this.gameObject, true);

		// This check runs after the window is already shown, so a false result here leaves it
		// visible.
		if(!Global.PlayerInfo.FriendInfo.FriendDataList.ContainsKey(friend_kakao))
			return false;

		Select_Friend = Global.PlayerInfo.FriendInfo.FriendDataList[friend_kakao];

		string Msg = string.Empty;
		if(is_best == false)
		{
			// Both title formats receive the friend's name first and the character name second.
			Msg = string.Format(Global.GetUITableString(Type_UIText.INGAME_TITLE_11), Select_Friend.szName, char_attr.Name);
		}
		else
		{
			Msg = string.Format(Global.GetUITableString(Type_UIText.INGAME_TITLE_12), Select_Friend.szName, char_attr.Name);
		}

		GameObject msg_obj = Global.GetChild(this.gameObject, "MsgLabel");
		if( msg_obj != null )
		{
			UILabel msg_lbl = msg_obj.GetComponent<UILabel>();
			if( null != msg_lbl )
				msg_lbl.text = Msg;
		}

		GameObject character_obj = Global.GetChild(this.gameObject, "Character");
		if( character_obj != null )
		{

			UISprite character_spr = character_obj.GetComponent<UISprite>();
			if( null != character_spr )
				character_spr.spriteName = char_attr.Icon_Name;
		}

		GameObject pic_obj = Global.GetChild(this.gameObject, "Picture");
		if( null != pic_obj )
		{
			UITexture t = pic_obj.GetComponentInChildren<UITexture>();
			if( null != t && Select_Friend.IsImageDownloadComplete())
			{
				t.mainTexture = Select_Friend.KakaoImage;
				bImgSet = true;
			}

		}

		GameObject Grade_Obj = Global.GetChild(this.gameObject, "Grade");
		if(null != Grade_Obj)
		{
			UILabel grade_lb = Grade_Obj.GetComponent<UILabel>();
			if(null != grade_lb)
				grade_lb.text = "LV. " + char_attr.Level.ToString();
		}

		// Rewinding before toggling replays the slide-in each time the window is filled.
		TweenPosition TweenObj = this.gameObject.GetComponent<TweenPosition>();
		if(null != TweenObj)
		{
			TweenObj.ResetToBeginning();
			TweenObj.Toggle();
		}

		// 친구에서 가차캐릭터는 출동중으로 나와야함.
		GameObject UIGameRootObj = GameObject.Find("UIGameRoot");
		if( null != UIGameRootObj )
		{
			UCallFriend callFriend = UIGameRootObj.GetComponentInChildren<UCallFriend>();
			if( null != callFriend )
			{
				// The weapon passed to UCallFriend matches the pick type: the best weapon for best
				// picks, the random weapon otherwise.
				callFriend.Frined_ID = Select_Friend.FriendID;
				callFriend.AI_Character_ID = char_attr.ID;
				callFriend.Friend_Name = Select_Friend.szName;

				if(is_best == true)
				{
					callFriend.Weapon_ID = Select_Friend.BestCharWeapon;
				}
				else
				{
					callFriend.Weapon_ID = Select_Friend.RandomCharWeapon;
				}

				callFriend.SetEnable(true);
			}
		}

		return true;
	}

	struct BEST_FRIEND
	{
		public DBC_Attribute_Char Table_Data;
		public string KakaoKey;
	}

	/// <summary>
	/// Returns the chosen character ID and writes the friend key into kakao, or returns 0 and
	/// leaves kakao unchanged. It scans levels from 60 down to 1 and stops at the first level with
	/// a friend whose best character and weapon are both set. Example: best characters at levels
	/// 45, 45 and 30 give a random choice between the two level-45 friends.
	/// </summary>
	int GetBestFried(ref string kakao)
	{
		
		//우선 베스트 캐릭터중 레벨이 높은 사람을 뽑기 위하여 리스트에 저장한다.

		List<BEST_FRIEND> Best_List = new List<BEST_FRIEND>();
		foreach(var v in Friend_Dic)
		{
			DBC_Attribute_Char char_attr = DBC_Attribute_Char.GetById(v.Value.BestChar);
			if(char_attr == null)
			{
				continue;
			}
			else
			{
				BEST_FRIEND bf;
				bf.Table_Data = char_attr;
				bf.KakaoKey = v.Key;
				Best_List.Add(bf);
			}
		}

		List<BEST_FRIEND> Level_Friend_List = new List<BEST_FRIEND>();

		int MAX_LEVEL = 60;
		for(int i = MAX_LEVEL; i >= 1; i--)
		{
			Level_Friend_List = Best_List.FindAll(d => d.Table_Data.Level == i);

			if(Level_Friend_List.Count > 0)
			{
				for(int k = Level_Friend_List.Count - 1; k >= 0; k--)
				{
					if(Friend_Dic[Level_Friend_List[k].KakaoKey].BestChar == 0
					   || Friend_Dic[Level_Friend_List[k].KakaoKey].BestCharWeapon == 0)
					{
						Level_Friend_List.RemoveAt(k);
					}
				}

				if(Level_Friend_List.Count > 0)
				{
					break;
				}
			}
		}

		//레벨 데이터가 없다
		if(Level_Friend_List.Count == 0)
		{
			return 0;
		}

		//베스트 캐릭 중에서 랜덤으로 친구가 출동한다.
		int rand = UnityEngine.Random.Range(0, Level_Friend_List.Count);

		kakao = Level_Friend_List[rand].KakaoKey;

		return Level_Friend_List[rand].Table_Data.ID;
	}

	//++ 버튼 callback 들

	public void OnOkClick()
	{
		// The window is hidden before InitWave starts the game.
		NGUITools.SetActive(this.gameObject, false);

		//게임 시작을 한다.
		GameStageManager.Get.InitWave();
	}

	public void OnReselectClick()
	{
		NGUITools.SetActive(this.gameObject, false);

		GotChaBestChar();
	}
}
