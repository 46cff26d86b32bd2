/*
 * Shows one friend's ranking row: name, rank and high score. In normal mode it also shows the
 * friend's profile picture; in rank-dungeon mode it shows the friend's current character icon
 * instead. Awake finds the child widgets by name. Update keeps checking until the picture download
 * finishes, so a picture that arrives late is shown once it is ready.
 */
using UnityEngine;


public class UStageFriendRankItem : MonoBehaviour 
{
	public GameObject			KakaoImageObject;				// Kakao 사진
	public GameObject			CharSpriteObject;				// 캐릭터 아이콘

	ClientUserScoreInfo		UserScoreInfo;					// 소유자

	UILabel					NameLabel;						// 이름
	UILabel					RankLabel;						// 랭크
	UILabel					ScoreLabel;						// 점수

	UISprite				CharSprite;						// 캐릭터

	UITexture				KakaoImage;						// Kakao 이미지
	/// <summary>
	/// The texture KakaoImage held at Init, used as a placeholder until the download completes.
	/// </summary>
	Texture					KakaoNoneImage;					// 이미지 없을때
	
	/// <summary>
	/// True once the downloaded picture has been applied; while false, Update keeps polling.
	/// </summary>
	bool					bCompleteKakaoImage = false;
	
	bool					bRankDungeon = false;
	
	void Awake()	 { Init(); }
	/// <summary>
	/// Clearing the flag on disable makes Update apply the picture again after the row is
	/// re-enabled.
	/// </summary>
	void OnDisable() { bCompleteKakaoImage = false; }

	void Update()
	{
		// Only in normal mode, with data assigned, and until the picture has been applied once.
		if( bRankDungeon == false && UserScoreInfo != null && bCompleteKakaoImage == false )
		{
			if( UserScoreInfo.friend.IsImageDownloadComplete() == true )
			{
				KakaoImage.mainTexture = UserScoreInfo.friend.KakaoImage;
				bCompleteKakaoImage = true;
			}
		}
	}

	public void ChangeInfo( ClientUserScoreInfo data, bool rankDungeon = false )
	{
		// The mode is stored before the null and same-data checks, so it changes even when the
		// rest of the method is skipped.
		bRankDungeon	= rankDungeon;
		
		if(data == null) return;
		// Passing the same object again skips the label and image refresh.
		if(UserScoreInfo == data) return;		// 같은 데이터가 들어온 경우

		UserScoreInfo = data;

		// 이름
		Global.UISetLabelText( NameLabel, UserScoreInfo.friend.szName );
		
		// 랭크
		Global.UISetLabelText( RankLabel, UserScoreInfo.friend.Rank.ToString() );
		
		// 점수
		Global.UISetLabelText( ScoreLabel, UserScoreInfo.score.HighScore.ToString() );

		if( bRankDungeon == false )
		{
			NGUITools.SetActive( KakaoImageObject, true );
			NGUITools.SetActive( CharSpriteObject, false );
			
			// If the picture is not ready, the placeholder is shown and Update swaps in the real
			// picture later.
			if( UserScoreInfo.friend.IsImageDownloadComplete() == true )
			{
				bCompleteKakaoImage = true;
				KakaoImage.mainTexture = UserScoreInfo.friend.KakaoImage;
			}
			else
			{
				bCompleteKakaoImage = false;
				KakaoImage.mainTexture = KakaoNoneImage;
			}
		}
		else
		{
			NGUITools.SetActive( KakaoImageObject, false );
			NGUITools.SetActive( CharSpriteObject, true );
			
			// Looks up the friend's current character in the table; when no row is found, a fixed
			// sprite name is used instead.
			DBC_Attribute_Char char_data = DBC_Attribute_Char.GetById( UserScoreInfo.friend.CurrentChar );
			
			if( char_data != null )
				CharSprite.spriteName = char_data.Icon_Name2;
			else
				CharSprite.spriteName = CharSprite.spriteName = "VanHelsing1";
		}
	}
	
	public ClientUserScoreInfo GetInfo()
	{
		return UserScoreInfo;
	}

	void Init() 
	{
		// Passing true includes inactive children, so widgets under hidden objects are found too.
		// Any widget whose name does not match stays null.
		UILabel[] allLabel = GetComponentsInChildren<UILabel>(true);
		for(int i=0; i<allLabel.Length; ++i) 
		{
			switch(allLabel[i].name) 
			{
				case "NameLabel":	NameLabel		= allLabel[i]; break;
				case "RankLabel":	RankLabel		= allLabel[i]; break;
				case "ScoreLabel":	ScoreLabel		= allLabel[i]; break;
			}
		}
		
		UITexture[] allTextures = GetComponentsInChildren<UITexture>(true);
		for(int i=0; i<allTextures.Length; ++i) 
		{
			switch(allTextures[i].name) 
			{
				case "KakaoImage":	KakaoImage		=  allTextures[i]; break;
			}
		}
		
		UISprite[] allSprites = GetComponentsInChildren<UISprite>(true);
		for(int i=0; i<allSprites.Length; ++i) 
		{
			switch(allSprites[i].name) 
			{
				case "CharSprite":	CharSprite		=  allSprites[i]; break;
			}
		}
		
		if( KakaoImage != null )
			KakaoNoneImage = KakaoImage.mainTexture;
	}
}
