/*
 * Draws the store detail panels, the purchase, coin and network popups, the achievements list with
 * touch scrolling, and the about, help and tutorial screens. Everything is immediate-mode through
 * the shared gui helper, so each method redraws on every GUI pass, and a button's action runs in
 * the pass where it returns true. Popups close by clearing a flag field that other code checks,
 * such as store_popup or isNetworkCheck. Achievements draws the frame and tabs and hosts DoWindow
 * through GUI.Window. Its touch handling updates scrollPosition and scrollVelocity, which DoWindow
 * reads on the next pass. Back buttons usually return to GameStates.previousState.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Security.Cryptography;
using UnityEngine.Advertisements;

public partial class GameManager : MonoBehaviour {

	/// <summary>
	/// Four rows, each with a 60x60 icon at x 95, a 28-point title at x 172 and a 20-point
	/// description about 28 units lower. Rows step down by roughly 65 units (253, 319, 384, 450).
	/// </summary>
	void StoreBatting_Details ()
	{
		gui.DrawTexture(95f,253f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_BATTING_SPRING_BAT);
		gui.Label(172f,254f , 250, 30, "SUPER FOUR", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.Label(173f, 282, 250, 30, "BATSMAN HITS A FOUR", 20,Color.white,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,319f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_BATTING_VAMPIRE_BAT);
		gui.Label(172f,319f , 250, 30, "SUPER SIX", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.Label(173f, 347, 250, 30, "BATSMAN HITS A SIX", 20,Color.white,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,384f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_BATTING_CRAZY_UMPIRE);
		gui.Label(172f,384f , 250, 30, "CRAZY UMPIRE", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.Label(173f, 412, 625, 30, "UMPIRE GIVES DECISION IN THE FAVOUR OF BATSMAN", 20,Color.white,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,450f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_BATTING_GOTO_SEMI);
		gui.Label(172f,449f , 250, 30, "SKIP QUARTERS", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.Label(173f, 477, 625, 30, "DIRECTLY JUMP TO SEMIFINAL's", 20,Color.white,TextAnchor.UpperLeft);
	}
	/// <summary>
	/// Three rows on the same grid as the batting panel. The row at y 253 is drawn second but
	/// appears on top, because position comes from the coordinates and not from call order.
	/// </summary>
	void StoreBowling_Details ()
	{
		gui.DrawTexture(95f,319f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_BOWLING_SUPERFAST_BALL);
		gui.Label(172f,319f , 320, 30, "EXPRESS BALL", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.Label(173f, 347, 320, 30, "BOWL AT LIGHTING SPEED", 20,Color.white,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,253f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_BOWLING_FIRE_BALL);
		gui.Label(172f,254f , 320, 30, "SURESHOT WICKET", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.Label(173f,282 , 320, 30, "ALWAYS GET A WICKET", 20,Color.white,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,384f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_BOWLING_CRAZY_UMPIRE);
		gui.Label(172f,384f , 320, 30, "CRAZY UMPIRE", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.Label(173f, 412, 320, 30, "DECISION IN BOWLER's FAVOUR", 20,Color.white,TextAnchor.UpperLeft);
	}
	/// <summary>
	/// Each pack label sits about 18 units below its icon's top edge, so it lines up with the
	/// icon's middle rather than using a title/description pair.
	/// </summary>
	void StoreCoins_Details ()
	{		
		gui.DrawTexture(95f,253f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_COINS_1500COINS);
		gui.Label(172f,272f , 250, 30, "1500 COINS", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,319f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_COINS_3500COINS);
		gui.Label(172f,337f , 250, 30, "3500 COINS", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,384f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_COINS_5000COINS);
		gui.Label(172f,402f , 250, 30, "5000 COINS", 28, newGameFontColor,TextAnchor.UpperLeft);
		gui.DrawTexture(95f,450f , 60, 60, IMAGE_TYPE.FHC_TEX_STORE_COINS_10000COINS);
		gui.Label(172f,467f , 250, 30, "10000 COINS", 28, newGameFontColor,TextAnchor.UpperLeft);
	}

	/// <summary>
	/// InApp_CoinsPack_Index is set to -1 just before it is tested, so every call reaches the Store
	/// unlock.
	/// </summary>
	void PurchasePowerUp (int i)
	{

		// The integer is cast straight to STORE, so callers must pass a value that matches a STORE
		// member.
		currentSelectedStore = ((STORE)i);
		InApp_CoinsPack_Index = -1;
		store_popup = false;
		
		if(InApp_CoinsPack_Index == -1)
		{
			Store.SharedInstance.UnLock(currentSelectedStore);//unlocks BATBOWL
		}
		else
		{
		}
	}

	/// <summary>
	/// The OK button and the hardware back key both clear isNetworkCheck. The back flag is also
	/// reset so the screen underneath does not react to the same key press.
	/// </summary>
	void NetworkPopUp ()
	{
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(132, 122, 697, 401,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label(270f, 230f,450f, 120f, "Network Not reachable. \nTry after sometime", 35,Color.white, TextAnchor.MiddleCenter);
		if(gui.Button(410f, 350f, 121, 67, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED,IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED)
				|| gui.isBackKeyPressed)
		{
			isNetworkCheck = false;
			gui.isBackKeyPressed = false;
		
		}
		// The OK label is drawn after the button so it renders on top, offset into the button's
		// area.
		gui.Label(410f+31f, 353f+44, 121, 67, "OK", 35,Color.white, TextAnchor.MiddleCenter);
	}

	void Purchase_Items()
	{
	}

	/// <summary>
	/// gui.isBackKeyPressed is cleared on every pass while this popup shows, so the back key cannot
	/// dismiss it; only the OK button can. isTouchedorNot is set to true each pass as well.
	/// </summary>
	void PopUp_Insufficient_Coins()
	{
		gui.isBackKeyPressed = false;
		isTouchedorNot = true;
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(132, 223, 692, 350,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label(380f, 275,600, 150, "Insufficient Coins !", 26,Color.white);
		if(gui.Button(410f, 353f, 162, 79, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED,IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED))
		{
			store_popup_insufficient_coins = false;
			// The coroutine is started by its name string, so renaming waitForSomeTime_Touch would
			// break this call silently. WaitForSeconds uses scaled time and never finishes while
			// timeScale is 0, so the check below releases isTouchedorNot immediately in that case.
			StartCoroutine("waitForSomeTime_Touch");
			if(Time.timeScale<=0)
			{
				isTouchedorNot = false;
			}
			// A purchase attempted from the decision screen moves the game into the store after
			// OK.
			if(GameStates.currentState == GAME_STATE.GAME_DECISION)
			{
				GameStates.SetCurrent_State_TO (GAME_STATE.STORE);
			}
		}
		gui.Label(410f+60, 353f+22, 520, 250, "OK", 26,Color.white);
	}

	/// <summary>
	/// YES closes the popup, runs Purchase_Items and then persists Bat0, Bat1 and Bat2 as strings.
	/// NO only closes the popup and starts the same touch-lock release.
	/// </summary>
	void PopUp_Confirmation()
	{
		isTouchedorNot = true;
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(132, 223, 692, 350,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label(139+81f, 265-57f, 520, 250, "Are You Sure You Want To Purchase ? ", 26,Color.white,TextAnchor.UpperCenter);
		if(gui.Button(312f, 385f, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED,IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED))
		{
			store_popup = false;
			StartCoroutine("waitForSomeTime_Touch");
			if(Time.timeScale<=0)
			{
				isTouchedorNot = false;
			}
			Purchase_Items();
			// Concatenating with "" stores each value's ToString form under its key.
			PlayerPrefs.SetString("Bat0", ""+Bat0);
			PlayerPrefs.SetString("Bat1", ""+Bat1);
			PlayerPrefs.SetString("Bat2", ""+Bat2);
		}
		gui.Label(312+18f, 385+10, 100, 50, "YES", 30,Color.white,TextAnchor.MiddleCenter);
		if(gui.Button(525f, 385f, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED,IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED))
		{
			store_popup = false;
			StartCoroutine("waitForSomeTime_Touch");
			if(Time.timeScale<=0)
			{
				isTouchedorNot = false;
			}
		}
		gui.Label(525+40f, 385+10, 50, 50, "NO", 30,Color.white,TextAnchor.MiddleCenter);
	}
	/// <summary>
	/// Clears the touch lock 0.5 seconds of scaled time after it is started.
	/// </summary>
	IEnumerator waitForSomeTime_Touch()
	{
		yield return new WaitForSeconds(0.5f);
		isTouchedorNot = false;
	
	}

	/// <summary>
	/// Clearing store_popup_success on OK is what hides this popup on the next pass.
	/// </summary>
	void PopUP_Success()
	{
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(132, 223, 692, 350,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label(350f, 275f, 520, 250, "Purchased Successfull.", 26,Color.white);
		if(gui.Button(410f, 353f, 162, 79, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED,IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED))
		{
			store_popup_success = false;
		}
		gui.Label(410f+60, 353f+22, 520, 250, "OK", 26,Color.white);
	}
	
	
	/// <summary>
	/// Same layout as the success popup; OK clears store_popup_Not_Succesfull.
	/// </summary>
	void PopUP_Not_SuccessFull()
	{
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(132, 223, 692, 350,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label(350f, 275f, 520, 250, "Purchase Not Success.", 26,Color.white);
		if(gui.Button(410f, 353f, 162, 79, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED,IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED))
		{
			store_popup_Not_Succesfull = false;
		}
		gui.Label(410f+60, 353f+22, 520, 250, "OK", 26,Color.white);
	}


	/// <summary>
	/// Draws the frame, tabs and back button, then hands the list to DoWindow. It returns early
	/// while exactly one finger is down, so inertia only runs after release.
	/// </summary>
	void Achievements () 
	{
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(0, 0, 960, 41,IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture(0, 589, 960, 51,IMAGE_TYPE.FHC_MM_FOOTER_BG);
		gui.DrawTexture(58, 100, 842, 72,IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG_HEAD);
		gui.Label(120f+231f, 112, 274, 50, "ACHIEVEMENTS", 36,Color.white,TextAnchor.MiddleCenter);
		gui.DrawTexture(58, 170, 842, 424,IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG);
		if(gui.Button(14f, 591f, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL,IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE)
		   || gui.isBackKeyPressed)
		{
			gui.isBackKeyPressed = false;
			GameStates.SetCurrent_State_TO (GameStates.previousState);
		}

		// Only the textures swap with the active tab; the labels are drawn the same in both
		// branches.
		if (Achievement_Batting_Tab) {
			gui.DrawTexture (75, 185, 223, 60,IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE);
			gui.DrawTexture (317, 185, 223,60,IMAGE_TYPE.FHC_BTN_COMMON_NORMAL);
			gui.Label (118, 200, 125, 30, "BATTING",24,  Color.white, TextAnchor.MiddleCenter);
			gui.Label (366, 200, 125, 30, "BOWLING", 24,Color.white, TextAnchor.MiddleCenter);
		} else {
			gui.DrawTexture(75, 185, 223, 60,IMAGE_TYPE.FHC_BTN_COMMON_NORMAL);
			gui.DrawTexture(317, 185, 223,60,IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE);
			gui.Label(118,200, 125, 30, "BATTING",24,  Color.white, TextAnchor.MiddleCenter);
			gui.Label(366, 200, 125, 30, "BOWLING", 24,Color.white, TextAnchor.MiddleCenter);
		}

			
		// Invisible buttons cover the tab textures. Both tabs share scrollPosition, so switching
		// resets it to the top.
		if(gui.Button(75, 185, 223, 60,"", GUIStyle.none)) {
			Achievement_Batting_Tab = true;
			scrollPosition.y = 0;
		}
		if(gui.Button(317, 185, 223,60,"", GUIStyle.none)){
			Achievement_Batting_Tab = false;
			scrollPosition.y = 0;
		}


		windowRect =  new Rect(141, 237, 676, 266);
		GUI.Window(0,windowRect , DoWindow, "" ,GUIStyle.none);
		
		// Only a single touch is handled. Any other touch count falls through to clear the
		// selection and apply inertia.
		if (Input.touchCount == 1) {

			Touch touch = Input.touches [0];
			// Touch began, pick the touched row
			if (touch.phase == TouchPhase.Began) {
				selected = TouchToRowIndex (touch.position);
				scrollVelocity =0f;
			}
			// Touch canceled, clear the selection
			else if (touch.phase == TouchPhase.Canceled) {

				selected = -1;
			}
			// Otherwise, do some math to find distance/velocity
			else if (touch.phase == TouchPhase.Moved && touchZone.Contains (touch.position)) {
				selected = -1;
				// Dividing by 0.016 scales the finger's movement to a 60 fps frame. For example, a
				// delta of 8 over a 0.032-second frame adds 16. Screen y grows upward, so dragging
				// up scrolls the list down.
				scrollPosition.y += touch.deltaPosition.y * touch.deltaTime / 0.016f;
			}
			else if (touch.phase == TouchPhase.Ended) {
				// A row picked at touch start that no Moved phase cleared ends without starting a
				// fling.
				if (selected > -1) {
					return;
				}
				// Only a last-frame move of at least 10 pixels starts a fling. Velocity is in
				// units per second, truncated to an int; for example, 20 over 0.016 gives 1250.
				if(Mathf.Abs(touch.deltaPosition.y)>=10)
				{
					scrollVelocity = (int)(touch.deltaPosition.y / touch.deltaTime);
				}
				timeTouchPhaseEnded = Time.time;
			}
			return;
		}
		selected = -1;
		
		if (scrollVelocity != 0.0f) {
			// t is the elapsed fraction of inertiaDuration. Mathf.Lerp clamps t to 0 to 1, so a
			// velocity of 1000 at t 0.25 moves 750 units per second, and the frame velocity
			// reaches zero at t 1.
			float t = (Time.time - timeTouchPhaseEnded) / inertiaDuration;
			float frameVelocity = Mathf.Lerp (scrollVelocity, 0, t);
			scrollPosition.y += frameVelocity * Time.deltaTime;

			if (t >= inertiaDuration) {
				scrollVelocity = 0.0f;
			}
			
		}
		
		
	}

	/// <summary>
	/// Draws 13 rows for the current tab inside a scroll view: batting uses entries 0 to 12 and
	/// bowling uses entries 13 to 25. Rows are spaced 82 units apart.
	/// </summary>
	void DoWindow (int windowID) {
		//new achievements

		
		if (Achievement_Batting_Tab) {
			Rect scrollViewRect = new Rect (6f, 20f, 684f, 383f);
			// The scrollable content height comes from numRows, not from the 13 rows drawn, so it
			// sets how far the list can scroll.
			Rect scrollViewListRect = new Rect (0, 0, 80, (290+numRows*60));
			scrollPosition = GUI.BeginScrollView (scrollViewRect, scrollPosition, scrollViewListRect,false,false);
			Rect rowRect = new Rect(0, 0, 514, 53);
			int i = 0; 
			int iconCount = 0;
			while (i < 13) { 
				rowRect = new Rect(0, i * 82, 514, 53);
				// Rows outside the visible band are skipped. With scroll 100 and a height of 383,
				// the row at y 82 is drawn, but the row at y 492 is not, since 492 is greater than
				// 483.
				if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + scrollViewRect.height) {
					bool rowSelected = false;
					
					gui.DrawTexture(-10,i * 82, 678, 83, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					// Batting names show only the text before '#', while the full string is still
					// the PlayerPrefs key used below.
					gui.Label(11+62f, i * 82, 534, 53, " "+AchievementIcons[i].Split('#')[0],32 , Color.white);
					gui.Label(21f+54f, 40+i*82, 514, 53, " "+AchievementIconsDetail[i],23, Color.white);
					// The 53x55 group clips a 1378-wide strip shifted left by i*53, which shows
					// cell i. 1378 divided by 53 gives 26 cells, one per achievement.
					gui.BeginGroup(0,15+i * 82, 53, 55,"");
					gui.DrawTexture(-(i*(53)),0,1378,55, IMAGE_TYPE.FHC_TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup ();
					// PlayerPrefs.GetInt returns 0 for a missing key, so achievements never saved
					// show as locked.
					if(PlayerPrefs.GetInt(AchievementIcons[i])==0)
					{
						gui.DrawTexture(620,20 + i * 82, 33, 43, IMAGE_TYPE.FHC_TEX_LOCK);
					}
					else
					{
						gui.DrawTexture(30,0 + i * 82, 678, 81, IMAGE_TYPE.FHC_TEX_ACHIEVEMENT_UNLOCK_STRIP);
						gui.DrawTexture(610,10 + i *82, 50, 48, IMAGE_TYPE.FHC_TEX_ACHIEVEMENT_UNLOCK);
					}

					if (rowSelected  && Application.platform != RuntimePlatform.IPhonePlayer) {
					
					}
				}
				rowRect.y += rowSize.y;
				i++;
				iconCount++;
			}
			
			GUI.EndScrollView();
		
		}
		if (!Achievement_Batting_Tab) {
			Rect scrollViewRect = new Rect (6f, 20f, 684f, 383f);
			Rect scrollViewListRect = new Rect (0, 0, 80, (290+numRows*60));
			scrollPosition = GUI.BeginScrollView (scrollViewRect, scrollPosition, scrollViewListRect,false,false);
			Rect rowRect = new Rect(0, 0, 514, 53);
			// i indexes the bowling entries 13 to 25 and the icon cells, while iconCount places
			// rows from the top of the list.
			int i = 13; 
			int iconCount=0;
			while (i < 26) {     
				rowRect = new Rect(0, iconCount*82, 514, 53);
				if (rowRect.yMax >= scrollPosition.y && rowRect.yMin <= scrollPosition.y + scrollViewRect.height) {
					bool rowSelected =false;
					
					gui.DrawTexture(-10,iconCount * 82, 678, 83, IMAGE_TYPE.TEX_ICONS_PLATE_DESIGN);
					gui.Label(11+62, iconCount * 82, 534, 53, " "+AchievementIcons[i],32 , Color.white);
					gui.Label(21f+54, 40+iconCount * 82, 514, 53, " "+AchievementIconsDetail[i],23, Color.white);
					gui.BeginGroup(0, 15+iconCount*82, 53, 55, "");
					gui.DrawTexture(-(i*(53)),0,1378,55, IMAGE_TYPE.FHC_TEX_ACHIEVEMENT_ICONS);
					gui.EndGroup ();


					if(PlayerPrefs.GetInt(AchievementIcons[i])==0)
					{
						gui.DrawTexture(620,20+iconCount*82, 33, 43, IMAGE_TYPE.FHC_TEX_LOCK);
					}
					else
					{
						gui.DrawTexture(30,0 +iconCount*82, 678, 81, IMAGE_TYPE.FHC_TEX_ACHIEVEMENT_UNLOCK_STRIP);
						gui.DrawTexture(610,10 +iconCount *82, 50, 48, IMAGE_TYPE.FHC_TEX_ACHIEVEMENT_UNLOCK);
					}

					if (rowSelected  && Application.platform != RuntimePlatform.IPhonePlayer) {
						
					}
				}
				rowRect.y += rowSize.y;
				i++;
				iconCount++;
				
			}
			
			GUI.EndScrollView();
		}
	}

	/// <summary>
	/// Converts a touch into a list row index. Screen y counts from the bottom, so it is flipped,
	/// then the scroll offset is added and the margins are subtracted. For example, with a 640-high
	/// screen, touch y 400 and scroll 100, y is 340 before margins. The result is divided by the
	/// row height and capped at numRows.
	/// </summary>
	int TouchToRowIndex (Vector2 touchPos) {
		float y = Screen.height - touchPos.y;
		y += scrollPosition.y;
		y -= windowMargin.y;
		y -= listMargin.y;
		int index = (int)(y / rowSize.y);
		index = Mathf.Min(index, numRows);
		return index;
	}

	/// <summary>
	/// Unlike the store version, OK only clears showppopupflag and sets no touch lock.
	/// </summary>
	void PopUp_Insufficient_Coins_Quick_Challenges()
	{
		gui.isBackKeyPressed = false;
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(132, 223, 692, 350,IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
		gui.Label(380f, 275,600, 150, "Insufficient Coins !", 26,Color.white);
		if(gui.Button(410f, 353f, 162, 79, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_NOTSELECTED,IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CAMERA_SELECTED))
		{
			showppopupflag = false;
		}
		gui.Label(410f+60, 353f+22, 520, 250, "OK", 26,Color.white);
	}

	/// <summary>
	/// The back key, an invisible corner button and the back image button all return to the
	/// previous state.
	/// </summary>
	void AboutUs()
	{
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(0, 0, 960, 41,IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture(0, 589, 960, 51,IMAGE_TYPE.FHC_MM_FOOTER_BG);	
		gui.DrawTexture(58, 100, 842, 72,IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG_HEAD);
		gui.Label(416f, 112, 199, 50, "ABOUT US", 36,Color.white,TextAnchor.MiddleCenter);
		gui.DrawTexture(58, 170, 842, 424,IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG);
		gui.Label(200f, 205, 590, 280, "Free Hit Cricket an exciting cricket game, the likes of which the android store has yet to see! " +
		          "This game has cool and unique batsman touch swipe interface which guarantees the excitement on its top. " +
		          "Chase different challenges, hitting huge shots.", 33,Color.white,TextAnchor.MiddleCenter);
		
		// With short-circuit evaluation, a pending back key skips evaluating both buttons this
		// pass.
		if( gui.isBackKeyPressed || gui.Button(0f, 572f, 100, 65, "", GUIStyle.none) || gui.Button(14f, 591f, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL,IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE))
		{
			GameStates.SetCurrent_State_TO (GameStates.previousState);
			gui.isBackKeyPressed = false;
		}
	}

	/// <summary>
	/// Both tab textures are first drawn in the batting-active look, and the bowling branch redraws
	/// them swapped. Only the inactive tab carries a live button.
	/// </summary>
	public void help()
	{
		gui.DrawTexture( 0, 0, 960, 640,IMAGE_TYPE.FHC_TEX_COMMON_BG);
		gui.DrawTexture(0, 0, 960, 41,IMAGE_TYPE.FHC_MM_HEADER_BG);
		gui.DrawTexture(0, 589, 960, 51,IMAGE_TYPE.FHC_MM_FOOTER_BG);
		gui.DrawTexture(58, 60, 842, 72,IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG_HEAD);
		gui.DrawTexture(58, 130, 842, 539,IMAGE_TYPE.FHC_TEX_TOURNAMENT_SELECT_TEAM_BG);

		gui.DrawTexture(80, 68, 200, 55,IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE);
		gui.DrawTexture(294, 68, 200, 55,IMAGE_TYPE.FHC_BTN_COMMON_NORMAL);

		if (Help_batting_Tab) {
			if (gui.Button (294, 68, 200, 55, "", GUIStyle.none)) {
				Help_batting_Tab = false;
			}
			gui.DrawTexture (90, 142, 760, 420, IMAGE_TYPE.FHC_TEX_HELP_BATTING_DETAILS);

		} else {
			if (gui.Button (80, 68, 200, 55, "", GUIStyle.none)) {
				Help_batting_Tab = true;
			}
			gui.DrawTexture(80, 68, 200, 55,IMAGE_TYPE.FHC_BTN_COMMON_NORMAL);
			gui.DrawTexture(294, 68, 200, 55,IMAGE_TYPE.FHC_BTN_COMMON_ACTIVE);
			gui.DrawTexture(90, 142, 760, 420, IMAGE_TYPE.FHC_TEX_HELP_BOWLING_DETAILS);
		}
	

	
		
		
		// The labels are drawn after the tab textures so they stay visible over whichever texture
		// is on top.
		gui.Label(105,78, 155, 35, "BATTING",30,  Color.white, TextAnchor.MiddleCenter);
		gui.Label(315,78, 155, 35, "BOWLING", 30,Color.white, TextAnchor.MiddleCenter);

		
	
		
		if (gui.isBackKeyPressed || gui.Button(0f, 572f, 100, 65, "", GUIStyle.none) || gui.Button(14f, 591f, 48, 39, IMAGE_TYPE.FHC_BTN_COMMON_BACK_NORMAL,IMAGE_TYPE.FHC_BTN_COMMON_BACK_ACTIVE))
		{
			GameStates.SetCurrent_State_TO (GameStates.previousState);
			gui.isBackKeyPressed = false;
		}
		
		
	}
	/// <summary>
	/// The second if is the body of the first, so the back button exists only when
	/// InGamecontroller.SharedInstance is null. Pressing it destroys the scene object found by its
	/// clone name and resets helpCount.
	/// </summary>
	void bowlingTutorial () {
		
		gui.DrawTexture(735, 27, 80, 79, IMAGE_TYPE.TEX_HELP_BATTING_NORMAL);
		gui.DrawTexture(862, 27, 70, 81, IMAGE_TYPE.TEX_HELP_BOWLING_ACTIVE);
		gui.DrawTexture(0, 55, 960, 509, IMAGE_TYPE.TEX_GUIDE_2);
		if(InGamecontroller.SharedInstance==null)
		if (gui.Button( 18, 578, 130, 43, IMAGE_TYPE.BTN_BACK_HELP_NORMAL,IMAGE_TYPE.BTN_BACK_HELP_ACTIVE))
		{
			Destroy(GameObject.Find("ImageDisplay(Clone)"));
			helpCount =0;
		}
	}
	/// <summary>
	/// Same as bowlingTutorial except that the batting tab icon is drawn active. Both tutorials
	/// show TEX_GUIDE_2.
	/// </summary>
	void battingTutorial () {
		
		gui.DrawTexture(735, 27, 80, 79, IMAGE_TYPE.TEX_HELP_BATTING_ACTIVE);
		gui.DrawTexture(862, 27, 70, 81, IMAGE_TYPE.TEX_HELP_BOWLING_NORMAL);
		gui.DrawTexture(0, 55, 960, 509, IMAGE_TYPE.TEX_GUIDE_2);
		if(InGamecontroller.SharedInstance==null)
		if (gui.Button( 18, 578, 130, 43, IMAGE_TYPE.BTN_BACK_HELP_NORMAL,IMAGE_TYPE.BTN_BACK_HELP_ACTIVE))
		{
			Destroy(GameObject.Find("ImageDisplay(Clone)"));
			helpCount =0;
		}
		
	}
	/// <summary>
	/// Draws only the background and guide image; this screen has no input handling.
	/// </summary>
	void funModeTutorial () {
		
		gui.DrawTexture(74, 48, 814, 508, IMAGE_TYPE.TEXT_HITPLAY_BG);
		gui.DrawTexture(160, 95, 670, 386, IMAGE_TYPE.TEX_GUIDE_10);
	}
	/// <summary>
	/// Back goes straight to the main menu rather than to previousState.
	/// </summary>
	void GameCenter () {
		gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.TEX_COMMON_BG);
		if (gui.Button(113, 530, 163, 68, IMAGE_TYPE.BTN_BACK_NORMAL,IMAGE_TYPE.BTN_BACK_ACTIVE))
		{

			GameStates.SetCurrent_State_TO (GAME_STATE.MAIN_MENU);
		}
	}
}
