using System;

// 랭크 던전 보상 구간 정보 (RES_Rank.rewardInfoList)
[Serializable]
public class RankRewardInfo {
}
