/*
 * Shows one ranking row. Awake caches the name, rank and score labels and the character sprite by
 * GameObject name, ChangeInfo fills them from a ClientUserScoreInfo, and GetInfo returns the
 * record last shown.
 */
using UnityEngine;

public class URankDungeonItem : MonoBehaviour 
{
    ClientUserScoreInfo UserScoreInfo = null;
    
    UILabel NameLabel = null;
    UILabel RankLabel = null;
    UILabel ScoreLabel = null;
    UISprite CharSprite = null;
    
	void Awake () 
    {
        Init();
	}
    
    void OnDisable()
    {
        
    }

    public void ChangeInfo(ClientUserScoreInfo data)
    {
        // Null data or the very same object reference is skipped, so re-sending one record does
        // not redraw it; a different object with equal content still does.
        if(null == data || UserScoreInfo == data)
            return;
        
        UserScoreInfo = data;
        
        Global.UISetLabelText(NameLabel, UserScoreInfo.friend.szName);
        Global.UISetLabelText(RankLabel, UserScoreInfo.friend.Rank.ToString());
        Global.UISetLabelText(ScoreLabel, UserScoreInfo.score.HighScore.ToString());
        
        // The icon comes from the character table row for the friend's current character, with a
        // fixed default sprite when no row exists.
        DBC_Attribute_Char attr = DBC_Attribute_Char.GetById(UserScoreInfo.friend.CurrentChar);
        if(null != attr )
            CharSprite.spriteName = attr.Icon_Name2;
        else
            CharSprite.spriteName = "VanHelsing1";
    }
    
    /// <summary>
    /// Returns null until ChangeInfo has accepted a record.
    /// </summary>
    public ClientUserScoreInfo GetInfo()
    {
        return UserScoreInfo;
    }
    
    /// <summary>
    /// Searches all children, inactive ones included; names that are not found leave their fields
    /// null.
    /// </summary>
    void Init()
    {
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        
        for(int i=0; i < labels.Length; ++i)
        {
            switch(labels[i].name)
            {
                case "NameLabel":
                    NameLabel = labels[i];
                    break;
                case "RankLabel":
                    RankLabel = labels[i];
                    break;
                case "ScoreLabel":
                    ScoreLabel = labels[i];
                    break;
                default:
                    break;
            }
        }
        
        UISprite[] sprites = GetComponentsInChildren<UISprite>(true);
        
        for(int i=0; i<sprites.Length; ++i)
        {
            switch(sprites[i].name)
            {
                case "CharSprite":
                    CharSprite = sprites[i];
                    break;
                default:
                    break;
            }
        }
    }
}
