/*
 * Fills a friend card's name, score or stage text and portrait, then restarts its position tween.
 * SetKakaoScoreData builds the card from a score entry and SetKakaoData builds it from friend
 * data. Both show the player's own portrait at once; for a friend they fall back to the default
 * texture captured in Awake until the download completes. Update then polls the stored friend data
 * each frame and swaps in the downloaded portrait once, and bImgSet stops further checks.
 */
using UnityEngine;
using Protocol;

public class UBoastKakaoSet : MonoBehaviour {

    private ClientFriendData Kakao_Data;
    /// <summary>
    /// True once a real portrait is on the texture; each Set method clears it before deciding
    /// again.
    /// </summary>
    private bool bImgSet = false;
    /// <summary>
    /// The texture the card starts with, kept so a reused card can be reset when a friend's image
    /// is not ready.
    /// </summary>
    private Texture Default_Image;

    void Awake()
    {
        UITexture tex = this.gameObject.GetComponentInChildren<UITexture>();
        // Uses the first UITexture found under this object; the Set methods and Update look it up
        // the same way.
        this.Default_Image = tex.mainTexture;
    }
	
	// Update is called once per frame
	void Update () {
        if (this.bImgSet == true)
            return;

        // With no friend data there is no download to wait on.
        if (null == this.Kakao_Data)
            return;

        if (this.bImgSet == false && this.Kakao_Data.IsImageDownloadComplete() == true)
        {
            // 이때 해당 Kakao 친구의 텍스쳐를 넣는다;
            UITexture tex = this.gameObject.GetComponentInChildren<UITexture>();
            if (null != tex)
            {
                tex.mainTexture = this.Kakao_Data.KakaoImage;
                this.bImgSet = true;
            }
        }
	}

    public void SetKakaoScoreData(ClientScoreData data, bool is_player)
    {
        string names = string.Empty;
        if(data != null)
            this.Kakao_Data = Global.PlayerInfo.GetClientFriendData(data.KakaoID);

        if (is_player == true)
        {
            names = Global.PlayerInfo.GetKakaoNickName();
        }
        else
        {
            // A score entry with no matching friend data shows the fixed name "UnKnown".
            if(null != Kakao_Data)
                names = Kakao_Data.szName;
            else
                names = "UnKnown";
        }

        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel l in labels)
        {
            switch (l.name)
            { 
                case "NameLabel":
                    {
                        l.text = names;
                        break;
                    }
                case "Contents":
                    {
                        // The player's line uses their own high stage score and their rank from
                        // the player list. A friend's line uses the entry's high score and rank,
                        // and with no entry the text is left as it was.
                        if (is_player)
                        {
                            int me = GamePlayerListManager.Get.GetRank(Global.PlayerInfo.UserID);
                            l.text = string.Format(Global.GetUITableString(Type_UIText.INGAME_BOAST_TEXT_04), Global.PlayerInfo.HightStageScore, me);
                        }
                        else if (null != data)
                        {
                            int other = GamePlayerListManager.Get.GetRank(data.KakaoID);
                            l.text = string.Format(Global.GetUITableString(Type_UIText.INGAME_BOAST_TEXT_05), data.HighScore, other);                          
                        }                         
                        break;
                    }
            }
        }

        // Cleared before the texture is chosen, so Update resumes polling while a friend's
        // portrait is still downloading.
        this.bImgSet = false;
        UITexture tex = this.gameObject.GetComponentInChildren<UITexture>();
        if (null != tex)
        {
            if (is_player)
            {
                tex.mainTexture = Global.PlayerInfo.KakaoImage;
                this.bImgSet = true;
            }
            else
            {
                if (null != Kakao_Data && Kakao_Data.IsImageDownloadComplete() == true)
                {
                    tex.mainTexture = Kakao_Data.KakaoImage;
                    this.bImgSet = true;
                }
                else
                {
                    tex.mainTexture = this.Default_Image;
                }
            }
        }

        // Rewinding before Toggle replays the tween from its start every time the card is
        // refilled.
        TweenPosition position = this.gameObject.GetComponentInChildren<TweenPosition>();
        if (null != position)
        {
            position.ResetToBeginning();
            position.Toggle();
        }
    }

    public void SetKakaoData(ClientFriendData data, bool is_player)
    {
        // A missing friend hides the whole card instead of showing blanks.
        if (null == data)
        {
            NGUITools.SetActive(this.gameObject, false);
            return;
        }

        this.Kakao_Data = data;

        UILabel[] labels = this.gameObject.GetComponentsInChildren<UILabel>();

        // Looks up the friend's highest stage and its spawn-script name for the Contents text;
        // name stays empty if either lookup fails.
        DBC_Attribute_Stage stage = DBC_Attribute_Stage.GetById(Kakao_Data.HighStage);
        string name = string.Empty;
        if (null != stage)
        {
            DBC_Type_SpawnScript spawn = DBC_Type_SpawnScript.GetById(stage.StageTableName);
            if (null != spawn)
            {
                name = spawn.Name;
            }
        }

        foreach (UILabel l in labels)
        { 
            switch(l.name)
            {
                case "NameLabel":
                    {
                        l.text = Kakao_Data.szName;
                        break;
                    }
                case "Contents":
                    {
                        // The player's card shows the stage level as stored, while a friend's
                        // shows the next level, so a Map_Level of 3 reads 3 for the player and 4
                        // for a friend.
                        if(is_player)
                        {
                            if (null != stage)
                            {
                                l.text = string.Format(Global.GetUITableString(Type_UIText.INGAME_BOAST_TEXT_02), name, stage.Map_Level);
                            }
                            else
                            {
                                l.text = string.Empty;
                            }
                        }
                        else
                        {
                            if (null != stage)
                            {
                                l.text = string.Format(Global.GetUITableString(Type_UIText.INGAME_BOAST_TEXT_03), name, stage.Map_Level + 1);
                            }
                            else
                            {
                                l.text = string.Empty;
                            }
                        }
                        break;
                    }
            }
        }
     
        this.bImgSet = false;
        UITexture tex = this.gameObject.GetComponentInChildren<UITexture>();
        if (null != tex)
        {
            if (is_player)
            {
                tex.mainTexture = Global.PlayerInfo.KakaoImage;
                this.bImgSet = true;
            }
            else
            {
                // Kakao_Data cannot be null here because of the early return at the top.
                if (Kakao_Data.IsImageDownloadComplete() == true)
                {
                    tex.mainTexture = Kakao_Data.KakaoImage;
                    this.bImgSet = true;
                }
                else
                {
                    tex.mainTexture = this.Default_Image;
                }
            }
        }

        TweenPosition position = this.gameObject.GetComponentInChildren<TweenPosition>();
        if (null != position)
        {
            position.ResetToBeginning();
            position.Toggle();
        }
    }
}
