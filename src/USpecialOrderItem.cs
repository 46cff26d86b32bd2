/*
 * Displays one other player's row in the ranking list. Init stores the record, fills name, score,
 * place and medal, and sets the character icon. If the local player's high score is at least this
 * row's score, Init also slides the row 70 units down to make room for the player's row.
 * OnOrderPlus re-reads this player's rank by name and refreshes the place label and medal. Score
 * is public so USpecialOrders can compare it with the player's score.
 */
using UnityEngine;


public class USpecialOrderItem : MonoBehaviour {

	// 화면으로부터 떨어진 위치라서 이 Order는 무시하도록 하자
	int Order = 0;

	/// <summary>
	/// Copied from the record's HighScore in Init.
	/// </summary>
	public int Score;
	ClientUserScoreInfo ItemUserInfo = null;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Init(ClientUserScoreInfo info, int order) {
		ItemUserInfo = info;
		Order = order;
		Score = info.score.HighScore;

		// 나의 아이템 채우기.
		UILabel[] lbls = this.gameObject.GetComponentsInChildren<UILabel>();
		for( int i = 0; i < lbls.Length; i++ ) {
			switch( lbls[i].name ) {
			case "NickName":
				lbls[i].text = info.friend.szName;

				break;
			case "Score":
				lbls[i].text = Global.IntToComaString(Score);
				
				break;
			case "Order":
				// Unlike the player's row, a place of 0 is printed as "0".
				lbls[i].text = order.ToString();
				break;
			}
		}

		// 메달
		GameObject obj = Global.GetChild(this.gameObject, "Medal");
		if( null != obj ) {
			UISprite spr = obj.GetComponent<UISprite>();
			if( null != spr ) {
				spr.enabled = true;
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
					spr.spriteName = string.Empty;
				}
			}
		}

		// If the local player has no record, the row does not move.
		ClientUserScoreInfo finduserInfo = GameRankDungeonPlayerListManager.Get.Find(Global.PlayerInfo.UserInfoData.NickName);
		if( null != finduserInfo ) {
			// 내가 지금 가진 점수가 훨씬 낮을 수도 있으니까... 이게 되는 순서로 가도록 처리해보자..
			if( info.score.HighScore <= finduserInfo.score.HighScore ) {
				TweenPosition tp = this.GetComponent<TweenPosition>();
				if( null == tp ) {
					return;
				}
				Vector3 localPos = this.gameObject.transform.localPosition;
				// The target is 70 units below wherever the row sits now in local space.
				localPos.y -= 70;
				tp.to = localPos;
				tp.ResetToBeginning();
				tp.Toggle();
			}
		}
	}

	public void OnOrderPlus() {
		// Does nothing before Init has stored a record.
		if( null == ItemUserInfo ) {
			return;
		}

		// 나의 아이템 채우기.
		UILabel[] lbls = this.gameObject.GetComponentsInChildren<UILabel>();

		// Rank is looked up by this row's friend name, not by a stored place.
		int rank = GameRankDungeonPlayerListManager.Get.GetRank(ItemUserInfo.friend.szName);

		for( int i = 0; i < lbls.Length; i++ ) {
			switch( lbls[i].name ) {
			case "Order":
				lbls[i].text = rank.ToString();
				break;
			}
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
			}
		}
	}
}
