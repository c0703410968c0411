/*
 * Draws a sliding information plate (opening batsmen, batsman, bowler against batsman, bowler, or
 * umpire) on the HUD. DisplayBanner stores one of five drawing methods in a delegate and resets
 * the slide state. Each BannersGUI call draws the backing textures inside a group raised by
 * playerPlateOffset, runs that delegate, then advances the slide through updateBanner. The plate
 * rises by 5 per call, holds, sinks by 3 per call, and ends by calling
 * DisplayBanner(BANNERS.NONE), which hides it.
 */
using UnityEngine;

public class Banners: MonoBehaviour
{
	private delegate void CurrentState();//declare a delegate
	/// <summary>
	/// Still set after the banner returns to NONE, so BannersGUI also checks currentBanner before
	/// calling it.
	/// </summary>
	private CurrentState _currentBanner;//reference to a function with type of same signature as declared in delegate
	public BANNERS currentBanner;
	public bool showBanner;
	public float playerPlateOffset;
	/// <summary>
	/// Height at which the rise stops: with 78 the offset goes 0, 5, …, 75, 80, and at 80 the hold
	/// begins.
	/// </summary>
	public float PlateMovement = 78; 
	/// <summary>
	/// Time.time when the plate reached its top, used to time the hold before it sinks.
	/// </summary>
	public float StartTime;
	/// <summary>
	/// False while the plate rises, true while it holds or sinks.
	/// </summary>
	public bool reverse;

	public static Banners SharedInstance
	{
		get
		{ 
			// Looks up the scene object on first access; if none exists it stays null and the
			// lookup is repeated on the next access.
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Banners)) as Banners;
			}
			return _instance;
		}
	}
	static Banners _instance = null;

	//Updating Banner In Gui
	public void BannersGUI()
	{
		if (_currentBanner != null && currentBanner != BANNERS.NONE)
		{			
			// The group's top edge is 640 minus the offset, so a larger offset lifts the plate
			// higher and every label drawn inside moves with it.
			gui.BeginGroup(124, 640 - playerPlateOffset, 645, 81);//init group
			gui.DrawTexture(0,0,645,81,IMAGE_TYPE.FHC_TEX_HUD_PLAYER_DETAIL_BOARD);
			gui.DrawTexture(425,40,193,60,IMAGE_TYPE.FHC_TEX_HUD_PLAYER_DETAIL_BOARD_TARGET_BG);
			_currentBanner();//function called using reference
			gui.EndGroup();
			// The slide advances once per BannersGUI call, so its speed depends on how often this
			// method is called.
			updateBanner();
		}

	}

	//Function Call to Displaying Banner
	public void DisplayBanner(BANNERS banner)
	{
		currentBanner = banner;
		showBanner = true;
		// Resetting the offset restarts the slide even if another banner is still mid-animation.
		playerPlateOffset = 0;
		//toggle banners
		switch (currentBanner)
		{
		case BANNERS.NONE:
			showBanner = false;
			playerPlateOffset = 0;
			break;
		case BANNERS.BANNER_OPENING_BATSMEN:
			_currentBanner = new CurrentState(openingBatsmendetails);
			break;
		case BANNERS.BANNER_BATSMAN_DETAILS:
			_currentBanner = new CurrentState(batsmandetails);
			break;
		case BANNERS.BANNER_BOWLER_TO_BATSMAN_DETAILS:
			_currentBanner = new CurrentState(bowlerToBatsmanDetails);
			break;
		case BANNERS.BANNER_BOWLER_DETAILS:
			_currentBanner = new CurrentState(bowlerDetails);
			break;
		case BANNERS.BANNER_UMPIRE_DETAILS:
			_currentBanner = new CurrentState(umpireDetails);
			break;
		
		}
		if (currentBanner != BANNERS.NONE)
		{
			showBanner = true;
			playerPlateOffset = 0;
		}
		// Clearing reverse makes updateBanner start a fresh rise.
		reverse = false;	
	}

	//Updating Banners movement Speed
	private void updateBanner()
	{
		if (playerPlateOffset <= PlateMovement && !reverse)
			playerPlateOffset+=5;
		else
		{
			if (!reverse)
			{
				reverse = true;
				StartTime = Time.time;
			}
		}
		// Opening batsmen hold 1.5 s, others 1.4 s; from 80 the offset sinks 77, 74, …, 2, -1, and
		// the next call hides the banner.
		if (reverse && playerPlateOffset >= 0 && (Time.time - StartTime) >= ((currentBanner == BANNERS.BANNER_OPENING_BATSMEN)?1.5f:1.4f))
			playerPlateOffset -= 3;
		else if (reverse && playerPlateOffset <= 0)
			DisplayBanner(BANNERS.NONE);	
	}

	private void openingBatsmendetails()
	{
		gui.Label(50,1,500,45,BatsmanScript.SharedInstance.BatsmanObject.Name+" * "+BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns , 26, Color.white);
		gui.Label(405,1,500,50,BatsmanScript.SharedInstance.RunnerObject.Name + " "+BatsmanScript.SharedInstance.RunnerObject.BatsmanRuns, 26, Color.white);
		gui.Label(50,42,550,50,"Bowler : " + BowlerScript.SharedInstance.BowlerObject.Name , 26, Color.white);
		// Target is shown only after the innings change or in batting-only or bowling-only modes.
		if(InGamecontroller.SharedInstance.inningChange|| InGamecontroller.SharedInstance.isBattingOnly || InGamecontroller.SharedInstance.isBowlingOnly)
			gui.Label (460,42,500,50,"Target : "+ InGamecontroller.SharedInstance.TargetRuns,26,GameManager.SharedInstance.newGameFontColor);
	}
	private void batsmandetails()
	{
		gui.Label(18,-3,695,104,BatsmanScript.SharedInstance.BatsmanObject.Name, 26, Color.white);
		// Shows runs with balls faced in brackets, e.g. 45(30).
		gui.Label(385,-3,695,104,BatsmanScript.SharedInstance.BatsmanObject.outStatus + "   " + BatsmanScript.SharedInstance.BatsmanObject.BatsmanRuns+"("+BatsmanScript.SharedInstance.BatsmanObject.BallsPlayed+")", 24, Color.white);

		gui.Label(18,38,695,104, "4's : " + BatsmanScript.SharedInstance.BatsmanObject.Fours + "                 6's : " + BatsmanScript.SharedInstance.BatsmanObject.Sixes, 22, Color.white);	
	}
	
	private void bowlerToBatsmanDetails()
	{
		gui.Label(18,-3,695,104,BowlerScript.SharedInstance.BowlerObject.Name + " To " + BatsmanScript.SharedInstance.BatsmanObject.Name, 26, Color.white);
		// Overs as whole overs plus balls times 0.1, e.g. 3 overs and 4 balls shows 3.4.
		gui.Label(18,39,695,104,"Overs : " + (BowlerScript.SharedInstance.BowlerObject.OverCount+BowlerScript.SharedInstance.BowlerObject.goodBallsThrown*0.1f) + "       Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns + "       Wicket : " + BowlerScript.SharedInstance.BowlerObject.Wickets + "       Extras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 20, Color.white);
	}
	
	private void bowlerDetails()
	{
		gui.Label(120,15,695,104,BowlerScript.SharedInstance.BowlerObject.Name, 16, Color.white);
		gui.Label(110,55,725,104,"Overs : " + (BowlerScript.SharedInstance.BowlerObject.OverCount+BowlerScript.SharedInstance.BowlerObject.goodBallsThrown*0.1f) + " \t\t Runs: " + BowlerScript.SharedInstance.BowlerObject.BowlerRuns + " \t\t Wicket : " + BowlerScript.SharedInstance.BowlerObject.Wickets + " \t\t\tExtras : " + BowlerScript.SharedInstance.BowlerObject.BowlerExtras, 20, Color.white);
	}

	private void umpireDetails()
	{
		gui.Label(120,15,695,104,"UMPIRE", 16, Color.white);
		gui.Label(110,55,695,104,"Samon Toffel", 16, Color.white);
	}
}
