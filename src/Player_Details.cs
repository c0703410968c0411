using UnityEngine;

// One player of a team: who he is, how he bats and bowls, and his figures in the current match.
[System.Serializable]
public class Player_Details
{
	public int PlayerId;
	public string Name;

	// batting
	public BATSMAN_TYPE batsManType;
	public string BatsmanTypeLabel;
	public bool isRightHanded_Batsman;
	public int BatsmanRuns;
	public int BallsPlayed;
	public int Fours;
	public int Sixes;
	public int Centuries;
	public int Half_Centuries;
	public float Run_Rate;
	public bool isOut;
	public bool isAvailable = true;
	public string outStatus;

	// bowling
	public BOWLER_TYPE BowlerBowlingType = BOWLER_TYPE.NONE;
	public string BowlerBowlingTypeLabel;
	public BOWLER_HAND_TYPE BowlerHandType;
	public int Wickets;
	public int Maidens;
	public int BowlerRuns;
	public int BowlerExtras;
	public int goodBallsThrown;
	public int OverCount;
	public int Overs;
	public float Bowler_average;
	public bool isBowlerAvailable = true;

	// most runs first
	public static int CompareByRuns(Player_Details x, Player_Details y)
	{
		return y.BatsmanRuns.CompareTo(x.BatsmanRuns);
	}

	// most wickets first
	public static int CompareByWickets(Player_Details x, Player_Details y)
	{
		return y.Wickets.CompareTo(x.Wickets);
	}
}
