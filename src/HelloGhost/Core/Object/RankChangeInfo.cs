/*
 * Plain data holder pairing a player's nickname, score and up value with a target's name and
 * score.
 */
using System;

namespace HelloGhost.Core.Object
{

	public class RankChangeInfo
	{
		public RankChangeInfo() {}
		
		public string	NickName{get;set;}
		public int		up{get;set;}
		public int		Score{get;set;}
		public string	targetName{get;set;}
		public int		targetScore{get;set;}


	}
}
