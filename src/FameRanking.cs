/*
 * Holds one display row of the fame list as text: rank, nickname and rank point for a left entry
 * and a right entry.
 */
using UnityEngine;

public struct FameRanking
{
	public string rank1;
	public string rank2;
	public string nickName1;
	public string nickName2;
	public string rankPoint1;
	public string rankPoint2;
	
	public FameRanking(string rank1, string rank2, string nickName1, string nickName2, string rankPoint1, string rankPoint2)
	{
		this.rank1 = rank1;
		this.rank2 = rank2;
		this.nickName1 = nickName1;
		this.nickName2 = nickName2;
		this.rankPoint1 = rankPoint1;
		this.rankPoint2 = rankPoint2;

	}
}
