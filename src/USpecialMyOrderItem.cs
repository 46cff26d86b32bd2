/*
 * Shows the local player's row in a ranking list and slides it into place. Init fills name, score
 * and place labels from a score record, picks a medal for places 1–3, sets the character icon,
 * then tweens the row to InsertPostion. EndPositionTween re-reads the player's current rank by
 * nickname, rewrites the place label and medal, and plays the row and medal scale tweens.
 */
using UnityEngine;

public class USpecialMyOrderItem : MonoBehaviour {

	/// <summary>
	/// Target local position for the slide; it must be set before Init, which copies it into the
	/// tween.
	/// </summary>
	public Vector3 InsertPostion { get; set; }

	ClientUserScoreInfo ItemUserInfo = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Init(ClientUserScoreInfo info, int order) {
		ItemUserInfo = info;

		// 나의 아이템 채우기.
		UILabel[] lbls = this.gameObject.GetComponentsInChildren<UILabel>();
		for( int i = 0; i < lbls.Length; i++ ) {
			switch( lbls[i].name ) {
			case "NickName":
				lbls[i].text = info.friend.szName;
				break;
			case "Score":
				lbls[i].text = Global.IntToComaString(info.score.HighScore);
				break;
			case "Order":
				// A place of 0 leaves the label blank; USpecialOrders passes its Pre_My_Order,
				// which is 0 until saved.
				if( order == 0) {
					lbls[i].text = string.Empty;
				}
				else {
					lbls[i].text = order.ToString();
				}
				break;
			}
		}

		// 메달
		GameObject obj = Global.GetChild(this.gameObject, "Medal");
		if( null != obj ) {
			UISprite spr = obj.GetComponent<UISprite>();
			if( null != spr ) {
				spr.enabled = true;
				// A place of 0 or above 3 hides the medal sprite.
				if( order == 1 ) {
					spr.spriteName = "Medal_Gold";
				}
				else if (order == 2) {
					spr.spriteName = "Medal_Silver";
				}
				else if (order == 3) {
					spr.spriteName = "Medal_Bron";
				}
				else {
					spr.enabled = false;
				}
			}
		}

		// 캐릭터 그림
		GameObject charImg = Global.GetChild(this.gameObject, "Picture");
		if( null != charImg ) {
			UISprite spr = charImg.GetComponent<UISprite>();
			if( null != spr ) {
				DBC_Attribute_Char item = DBC_Attribute_Char.GetById(info.friend.CurrentChar);
				if( null != item ) {
					spr.spriteName = item.Icon_Name2;
				}
				else {
					// An unknown character id clears the icon.
					spr.spriteName = string.Empty;
				}
			}
		}

		TweenPosition tp = this.GetComponent<TweenPosition>();
		if( null == tp ) {
			return;
		}
		tp.to = InsertPostion;
		// Resetting first makes every Init replay the slide from its start.
		tp.ResetToBeginning();
		tp.Toggle();
	}

	public void EndPositionTween() {
		// The rank is looked up by the local player's nickname.
		int rank = GameRankDungeonPlayerListManager.Get.GetRank(Global.PlayerInfo.UserInfoData.NickName);


		// 나의 아이템 채우기.
		UILabel[] lbls = this.gameObject.GetComponentsInChildren<UILabel>();
		for( int i = 0; i < lbls.Length; i++ ) {
			switch( lbls[i].name ) {
			case "Order":
				lbls[i].text = rank.ToString();
				break;
			}
		}

		TweenScale ts = this.GetComponent<TweenScale>();
		if( null != ts ) {
			ts.Toggle();
		}
		// 메달
		GameObject obj = Global.GetChild(this.gameObject, "Medal");
		if( null != obj ) {
			UISprite spr = obj.GetComponent<UISprite>();
			if( null != spr ) {
				spr.enabled = true;
				if( rank == 1 ) {
					spr.spriteName = "Medal_Gold";
				}
				else if (rank == 2) {
					spr.spriteName = "Medal_Silver";
				}
				else if (rank == 3) {
					spr.spriteName = "Medal_Bron";
				}
				else {
					spr.enabled = false;
				}

				// The medal pop tween is replayed only when a medal is shown.
				if(spr.enabled)
				{
					TweenScale ft = spr.gameObject.GetComponent<TweenScale>();
					if(null != ft)
					{
						ft.ResetToBeginning();
						ft.Toggle();
					}
				}
			}
		}
	}
}
