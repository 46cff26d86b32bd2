/*
 * Runs a card-draw screen. Init deals the summon items face up on randomly chosen cards, then
 * timed Invoke calls turn the cards over and shake them, and OnShakeEnd enables their colliders
 * for picking. OnSummon gives the picked card the next entry of Summon_Item_List and sends a
 * request with the stage ID. OnSummonEnd decides whether a re-draw is offered. OnConfimClick
 * closes the screen and either sends a further summon request or opens the results. SummonCount,
 * shared across these calls, picks which item the next card reveals.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class UCardSummonMng : MonoBehaviour {

    public List<USummonCard> Cards;
    public GameObject ReSummon_Btn;
    public GameObject Cofirm_Btn;

    List<GameStageSummonItem> Summon_Item_List = null;
    int SummonCount = 0;
    Vector3 Btn_Orgin_Pos = new Vector3();

    void Start () 
    {
        foreach (USummonCard card in Cards)
        {
            card.Mng = this;
        }
        Btn_Orgin_Pos = Cofirm_Btn.transform.position;
    }

    public void Init(List<GameStageSummonItem> items)
    {
        // Summon_Item_List keeps the given order for what picked cards receive, while the
        // temporary copy is consumed to lay out the preview.
        Summon_Item_List = new List<GameStageSummonItem>(items);

        List<GameStageSummonItem> temp_Item_List = new List<GameStageSummonItem>(items);

        foreach (USummonCard card in Cards)
        {
            if (null != card.collider)
            {
                card.collider.enabled = false;
            }

            card.Init();

            // Each card removes one entry, so Init expects at least as many items as cards.
            int idx = Random.Range(0, temp_Item_List.Count);

            GameStageSummonItem item = temp_Item_List[idx];
            if (0 != item.WeaponID)
            {
                card.SetItem(item.WeaponID);
            }
            else if (0 != item.Gold)
            {
                card.SetGold(item.Gold);
            }

            temp_Item_List.RemoveAt(idx);
        }

        SummonCount = 0;
        NGUITools.SetActive(ReSummon_Btn, false);
        NGUITools.SetActive(Cofirm_Btn, false);

        // The preview stays face up for 2 seconds; then OnTurnBack flips the cards, and one second
        // later OnTurnEnd starts the shake.
        Invoke("OnTurnBack", 2f);
    }

    void Update()
    {
    }

    public void OnSummon(GameObject summon_card_obj)
    {
        foreach (USummonCard card in Cards)
        {
            // 선택한 카드는 애니메이션 종료시 앞면
            if (card.gameObject == summon_card_obj)
            {
                // The picked card receives the entry at SummonCount, not the item it showed in the
                // preview.
                if (0 != Summon_Item_List[SummonCount].WeaponID)
                {
                    card.SetItem(Summon_Item_List[SummonCount].WeaponID);
                }
                else if (0 != Summon_Item_List[SummonCount].Gold)
                {
                    card.SetGold(Summon_Item_List[SummonCount].Gold);
                }

                card.ToFront();
            }

            //비 선택 된 카드는 선택 버튼 제거
            if (null != card.collider)
            {
                card.collider.enabled = false;
            }
            
            // SummonCount grows by one for every card whose IsUse is set when this loop reaches
            // it. OnSummonEnd reads it to tell the first pick from later ones.
            if (card.IsUse)
            { 
                SummonCount++;
            }
        }

        REQ_StageSummonItem sent = new REQ_StageSummonItem();
        sent.StageID = GameClearManager.Get.Stage_Data.ID;
        NetSendManager.Get.Send_StageSummonItem(sent);
    }

    public void OnSummonEnd()
    {
        // 첫 뽑기 후 크리스탈이 5개 이상일 때 다시 뽑기 버튼 활성화
        if (SummonCount == 1
            && Global.PlayerInfo.UserInfoData.Crystal >= 5)
        {
            NGUITools.SetActive(ReSummon_Btn, true);
            NGUITools.SetActive(Cofirm_Btn, true);

            // Confirm goes back to the position captured in Start, because the other branch moves
            // it to x = 0.
            Cofirm_Btn.transform.position = Btn_Orgin_Pos;
        }
        else
        {
            Vector3 btn_pos = Cofirm_Btn.transform.position;
            btn_pos.x = 0;
            Cofirm_Btn.transform.position = btn_pos;

            NGUITools.SetActive(ReSummon_Btn, false);
            NGUITools.SetActive(Cofirm_Btn, true);
        }
    }

    public void OnTurnBack()
    {
        foreach (USummonCard card in Cards)
        {
            card.ToBack();
        }

        Invoke("OnTurnEnd", 1.0f);
    }

    public void OnTurnEnd()
    {
        OnShake();
    }

    public void OnShake()
    {
        foreach (USummonCard card in Cards)
        {
            card.OnShake();
        }
    }

    public void OnShakeEnd()
    {
        foreach (USummonCard card in Cards)
        {
            if (null != card.collider)
            {
                card.collider.enabled = true;
            }
        }
    }

    /// <summary>
    /// Only unused cards become pickable again, and both buttons stay hidden until the next
    /// OnSummonEnd.
    /// </summary>
    public void OnReSummonClick()
    {
        foreach (USummonCard card in Cards)
        {
            if (card.IsUse == false)
            {
                card.collider.enabled = true;
            }
        }

        NGUITools.SetActive(ReSummon_Btn, false);
        NGUITools.SetActive(Cofirm_Btn, false);
    }

    public void OnConfimClick()
    {
        GameObject obj_SceneGameMng = GameObject.Find("SceneGame");
        if(null == obj_SceneGameMng)
            return;

        SceneGame sGame = obj_SceneGameMng.GetComponent<SceneGame>();
        if(null == sGame)
            return;
        
        // When the result still holds keys, another summon request is sent. Otherwise the mission
        // or special result screen opens, chosen by whether SpecialMng exists.
        if (Global.Result.GetKeyCount() > 0)
        {
            sGame.OffSummon();

            REQ_StageSummon sent = new REQ_StageSummon();
            sent.StageID = GameClearManager.Get.Stage_Data.ID;
            NetSendManager.Get.Send_StageSummon(sent);
        }        
        else
        {
            sGame.OffSummon();

            if( null == GameStageManager.Get.SpecialMng )
            {
                sGame.OnMissionResult(GameClearManager.Get.bGameSuccess, GameClearManager.Get.ScoreAdd, GameClearManager.Get.GoldAdd);
            }
            else
            {
                sGame.OnSpecialResult(GameClearManager.Get.ScoreAdd, GameClearManager.Get.GoldAdd);
            }
        }
    }
}
