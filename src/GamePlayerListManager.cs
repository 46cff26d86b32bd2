/*
 * Builds a score ranking from the player's score data list, pairing each score with friend data
 * and numbering entries by descending HighScore. The base class keys entries by KakaoID. The
 * rank-dungeon subclass swaps in its own score list, friend lookup and nickname key through the
 * virtual members, and keeps a separate instance and list.
 */
using System.Collections.Generic;

// 친구 스테이지 점수 순위 (KakaoID 로 찾는다)
public class GamePlayerListManager
{
    static GamePlayerListManager _instance = null;
    public static GamePlayerListManager Get
    {
        get
        {
            if (null == _instance)
                _instance = new GamePlayerListManager();
            return _instance;
        }
    }

    protected List<ClientUserScoreInfo> RankList = new List<ClientUserScoreInfo>();

    protected virtual List<ClientScoreData> ScoreList { get { return Global.PlayerInfo.StageScoreDataList; } }

    protected virtual ClientFriendData GetFriend(string kakaoID)
    {
        return Global.PlayerInfo.GetClientFriendAllData(kakaoID);
    }

    protected virtual string GetKey(ClientUserScoreInfo info)
    {
        return info.GetKakaoID();
    }

    // 점수 순으로 다시 만든다
    public void RefreshRankData()
    {
        RankList.Clear();
        if (ScoreList == null)
            return;

        foreach (ClientScoreData score in ScoreList)
        {
            ClientFriendData friend = GetFriend(score.KakaoID);
            // The player's own score is kept by building a friend entry from the user ID and
            // nickname when none exists.
            if (friend == null && score.KakaoID == Global.PlayerInfo.UserID)
            {
                friend = new ClientFriendData();
                friend.FriendID = Global.PlayerInfo.UserID;
                friend.szName = Global.PlayerInfo.UserInfoData.NickName;
            }
            // Scores from users who are neither friends nor the player are left out.
            if (friend == null)
                continue;

            ClientUserScoreInfo info = new ClientUserScoreInfo();
            info.score = score;
            info.friend = friend;
            RankList.Add(info);
        }

        // Sorting is descending, so scores 900, 700 and 500 become ranks 1, 2 and 3; List.Sort is
        // unstable, so equal scores may come in any order.
        RankList.Sort((a, b) => b.score.HighScore.CompareTo(a.score.HighScore));
        for (int i = 0; i < RankList.Count; i++)
        {
            RankList[i].Index = i + 1;
            // The rank is also written onto the friend object itself.
            RankList[i].friend.Rank = i + 1;
        }
    }

    public ClientUserScoreInfo Find(string key)
    {
        // Returns the first match, which is the higher-ranked entry if keys repeat.
        return RankList.Find(d => GetKey(d) == key);
    }

    // 순위 (1부터), 없으면 0
    public int GetRank(string key)
    {
        ClientUserScoreInfo info = Find(key);
        return info != null ? info.Index : 0;
    }
}

// 랭킹 던전 순위 (닉네임으로 찾는다)
public class GameRankDungeonPlayerListManager : GamePlayerListManager
{
    static GameRankDungeonPlayerListManager _instance = null;
    /// <summary>
    /// The new Get hides the base one, so GamePlayerListManager.Get and this Get return different
    /// instances with separate lists.
    /// </summary>
    public static new GameRankDungeonPlayerListManager Get
    {
        get
        {
            if (null == _instance)
                _instance = new GameRankDungeonPlayerListManager();
            return _instance;
        }
    }

    protected override List<ClientScoreData> ScoreList { get { return Global.PlayerInfo.RankDungeonScoreDataList; } }

    protected override ClientFriendData GetFriend(string kakaoID)
    {
        return Global.PlayerInfo.GetRankDungeonClientFriendData(kakaoID);
    }

    protected override string GetKey(ClientUserScoreInfo info)
    {
        return info.friend.szName;
    }

    public int GetCount()
    {
        return RankList.Count;
    }

    public ClientUserScoreInfo GetAtByIndex(int index)
    {
        if (index < 0 || index >= RankList.Count)
            return null;
        return RankList[index];
    }

    // 순위로 찾는다
    public ClientUserScoreInfo GetUserData(int rank)
    {
        // Rank 1 maps to index 0; ranks outside 1 to count give null.
        return GetAtByIndex(rank - 1);
    }
}
