/*
 * Fills a result-screen row for a friend: name, rank and comma-formatted score labels, plus a
 * profile texture. The default texture captured in Awake is shown until a picture is available.
 * For the string overload, Update keeps checking each frame and swaps in the picture once
 * IsImageDownloadComplete is true. A missing friend hides the whole row.
 */
using UnityEngine;

public class UResulKakaoSet : MonoBehaviour {

    ClientFriendData Kakao_Data = null;

    bool bImgSet = false;

    Texture Default_Image = null;


	// Use this for initialization
	
    void Awake()
    {
        UITexture tex = gameObject.GetComponentInChildren<UITexture>();
        Default_Image = tex.mainTexture;
    }

	// Update is called once per frame
	void Update () {
        if (null == Kakao_Data)
            return;

        if (!bImgSet)
        {
            if(Kakao_Data.IsImageDownloadComplete())
            {
                UITexture image = gameObject.GetComponentInChildren<UITexture>();
                if(null != image)
                {
                    // Sets the default first, so a finished download with no image still shows the
                    // default.
                    image.mainTexture = Default_Image;

                    if(null != Kakao_Data.KakaoImage)
                        image.mainTexture = Kakao_Data.KakaoImage;

                    bImgSet = true;
                }

            }
        }
	}
    /// <summary>
    /// This overload shows Global.PlayerInfo.KakaoImage rather than the friend data's image, and
    /// marks the image as set at once, so Update never replaces it.
    /// </summary>
    public void SetKakaoData(ClientFriendData data, int order, int high_score)
    {
        if (null == data)
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }

        Kakao_Data = data;

        UILabel[] arrLabel = gameObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel label in arrLabel)
        {
            // Labels are matched by GameObject name; any other labels are left unchanged.
            switch (label.name)
            {
                case "Name":
                    label.text = Kakao_Data.szName;
                    break;
                case "Order":
                    label.text = order.ToString();
                    break;
                case "Score":
                    label.text = Global.IntToComaString(high_score);
                    break;
            }
        }

        bImgSet = false;
        UITexture image = gameObject.GetComponentInChildren<UITexture>();
        if (null != image)
        {
            image.mainTexture = Default_Image;

            if (null != Global.PlayerInfo.KakaoImage)
                image.mainTexture = Global.PlayerInfo.KakaoImage;

            bImgSet = true;
        }
    }

    /// <summary>
    /// Looks the friend up by id in the player's friend list; an unknown id hides the row.
    /// </summary>
    public void SetKakaoData(string kakao_id, int order, int high_score)
    {
        if(!Global.PlayerInfo.FriendInfo.FriendDataList.ContainsKey(kakao_id))
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }

        Kakao_Data = Global.PlayerInfo.FriendInfo.FriendDataList[kakao_id];

        UILabel[] arrLabel = gameObject.GetComponentsInChildren<UILabel>();
        foreach (UILabel label in arrLabel)
        {
            switch (label.name)
            {
                case "Name":
                    label.text = Kakao_Data.szName;
                    break;
                case "Order":
                    label.text = order.ToString();
                    break;
                case "Score":
                    label.text = Global.IntToComaString(high_score);
                    break;
            }
        }

        bImgSet = false;
        UITexture image = gameObject.GetComponentInChildren<UITexture>();
        if (null != image)
        {
            image.mainTexture = Default_Image;
            if(Kakao_Data.IsImageDownloadComplete())
            {
                if (null != Kakao_Data.KakaoImage)
                    image.mainTexture = Kakao_Data.KakaoImage;

                // If the download is still running, bImgSet stays false and Update applies the
                // image later.
                bImgSet = true;
            }            
        }
    }
}
