/*
 * The player's statistic record: play time and the counters of collected, found and collapsed
 * items. GameParameter keeps it in its static str_PlayerStatistic field, and ResetPlayerStatistic
 * zeroes all nine.
 */

public struct structPlayerStatistic
{
	public float fSpendTime;
	public int iCollectItems;
	public int iCollectExtraItems;
	public int iFoundItems;
	public int iFoundRuneStones;
	public int iFoundParchment;
	public int iCollapseBonus;
	public int iCollapseItems;
	public int iCollapsePest;
}
