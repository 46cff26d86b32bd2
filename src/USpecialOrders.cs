/*
 * Builds a post-game ranking view around the local player. SavePreOder stores the player's rank in
 * Pre_My_Order, and EndPositionTween compares it with the rank read at the end. RefreshOrder
 * collects up to three players above and enough below to make six rows, fills the rows in rank
 * order, and slides the player's row to the slot just after the players above. EndPositionTween
 * refreshes rows whose score is below the player's, then shows an up, down or keep indicator and
 * the size of the change.
 */
using UnityEngine;
using System.Collections.Generic;

public class USpecialOrders : MonoBehaviour {

	public List<USpecialOrderItem> Orders_Items = new List<USpecialOrderItem>();

	public USpecialMyOrderItem MyOrder;

	public GameObject ResultOrder;

	// start할 때
	public int Pre_My_Order = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SavePreOder() {
		Pre_My_Order = GameRankDungeonPlayerListManager.Get.GetRank(Global.PlayerInfo.UserInfoData.NickName);
	}

	public void RefreshOrder() {
		int myOrder = GameRankDungeonPlayerListManager.Get.GetRank(Global.PlayerInfo.UserInfoData.NickName);
		Dictionary<int, ClientUserScoreInfo> infos = new Dictionary<int, ClientUserScoreInfo>();
		infos.Clear();

		// Walks upward from rank myOrder−1 to rank 1 and stops after three records; for example,
		// myOrder 2 yields only rank 1.
		for(int i = myOrder - 1; i > 0; i--) {
			ClientUserScoreInfo info = GameRankDungeonPlayerListManager.Get.GetUserData(i);
			if( null != info ) {
				infos.Add(i, info);
			}

			if( infos.Count >= 3)
				break;
		}

		int postOrder = myOrder + 1;
		// Fills up to six rows in total; for example, one player above gives postOrder 3 and
		// endOrder 8, covering ranks 3 to 7.
		int endOrder = postOrder + (6 - infos.Count);
		
		// 내 아래에 있는 사람들 3명을 집어넣자.
		Vector3 myOrderPos = Orders_Items[infos.Count].transform.localPosition;
		for( int i = postOrder; i < endOrder; i++ ) {
			ClientUserScoreInfo info = GameRankDungeonPlayerListManager.Get.GetUserData(i);
			if( null != info ) {
				infos.Add(i, info);
			}
		}

		List<int> key = new List<int>(infos.Keys);

		// Sorting puts the rows in ascending rank.
		key.Sort();

		// 전부 off
		foreach( USpecialOrderItem i in Orders_Items ) {
			NGUITools.SetActive(i.gameObject, false);
		}

		// 그만큼만 on
		for( int i = 0; i < infos.Count; i++ ) {
			NGUITools.SetActive(Orders_Items[i].gameObject, true);
			// The place shown counts up from the smallest key rather than using each key itself.
			Orders_Items[i].Init(infos[key[i]], key[0] + i);
		}

		// 나와 있는것을 나의 정보에 넣자.

		ClientUserScoreInfo myInfo = GameRankDungeonPlayerListManager.Get.Find(Global.PlayerInfo.UserInfoData.NickName);
		// With no record for the player, the view closes back to the lobby instead.
		if( null != myInfo ) {
			MyOrder.InsertPostion = myOrderPos;
			MyOrder.Init(myInfo, Pre_My_Order);
		}
		else {
			Debug.Log("Not Exist ClientUserScoreInfo MyInfo");
			// 이건 좀 이상하네 ㅋ
			OnCloseBtn();
			return;
		}

		NGUITools.SetActive(ResultOrder, false);
	}

	public void OnCloseBtn() {
		// Restores normal time scale before changing to the lobby frame.
		Time.timeScale = 1;

		GameFrameManager.Get.ChangeFrame(eFrame.FRAME_LOBBY, eScene.SCENE_LOAD);
	}

	public void EndPositionTween() {
		ClientUserScoreInfo userInfo = GameRankDungeonPlayerListManager.Get.Find(Global.PlayerInfo.UserInfoData.NickName);
		int myScore = userInfo.score.HighScore;
		// 내 점수보다 낮은 친구들은 등수에서 한칸씩 내려준다
		foreach( USpecialOrderItem i in Orders_Items ) {
			// Only rows scoring strictly below the player re-read their rank.
			if( i.Score < myScore ) {
				i.OnOrderPlus();
			}
		}
		//조정된 순위

		NGUITools.SetActive(ResultOrder, true);
		UILabel lbl = ResultOrder.GetComponentInChildren<UILabel>();
		// Passing true also finds inactive sprites, so hidden indicators can be switched on.
		UISprite[] sprs = ResultOrder.GetComponentsInChildren<UISprite>(true);
		int postGameRank = GameRankDungeonPlayerListManager.Get.GetRank(Global.PlayerInfo.UserInfoData.NickName);
		bool upRank = false;
		bool downRank = false;
		bool sameRank = false;

		// A lower number is a better rank; for example, Pre_My_Order 5 and a final rank of 3
		// counts as up by 2.
		if( postGameRank < Pre_My_Order ) {
			upRank = true;
		}
		else if( postGameRank > Pre_My_Order ) {
			downRank = true;
		}
		else {
			sameRank = true;
		}

		foreach( UISprite spr in sprs ) {
			switch( spr.name ) {
			case "UP":
				spr.enabled = upRank;
				break;
			case "Down":
				spr.enabled = downRank;
				break;
			case "Keep":
				spr.enabled = sameRank;
				break;
			}
		}
		
		if( null != lbl ) {
			if( upRank ) {
				lbl.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_225), Pre_My_Order - postGameRank);
			}
			else if( downRank ) {
				lbl.text = string.Format(Global.GetUITableString(Type_UIText.UI_TEXT_226), postGameRank - Pre_My_Order);
			} 
			else {
				lbl.text = Global.GetUITableString(Type_UIText.UI_TEXT_227);
			}
		}
	}


}
