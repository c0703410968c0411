/*
 * Sets up a game manager that survives scene loads and holds the state that the rest of the class
 * shares: coin, bet, over, store and achievement tables, and team, match and UI values. Awake
 * keeps the first instance and drops any later copy. It then asks a remote status endpoint which
 * screen to open and reads the daily-bonus end time from PlayerPrefs. Start registers game states,
 * Firebase messaging handlers and SDK setup, and goes straight to the main menu when Awake found
 * no network. When Firebase delivers a token, device details are posted and two SDK calls follow
 * half a second later. The bonus end time is saved on pause and quit, and CheckTimeDuration turns
 * it into a streak that moves on or starts over.
 */
using UnityEngine;
using System.Timers;
using Firebase.Messaging;

using System.Collections.Generic;
using System.Collections;
using System.Text;
using System;
using SimpleJSON;
using UnityEngine.Networking;

public partial class GameManager : MonoBehaviour
{
	
	public string faceBookPostMsg = string.Empty;

	public Transform myTransform;
	/// <summary>
	/// apk_version and app_name are sent with the device details in PostRequest_Ellevio under the
	/// form fields apk_ver and appname.
	/// </summary>
	public string apk_version = "1.6";
	public string app_name = "Free Hit Cricket";
	public Color newGameFontColor = new Color ();
	public bool showSplash = false;


    public static bool issavedata = false;
    /// <summary>
    /// Days and DailyCoins are parallel by index with seven entries each, and entry n (counting
    /// from 1) pays 200 × n coins, so DAY 3 pays 600.
    /// </summary>
    public string[] Days = new string[7]{
		"DAY 1",
		"DAY 2",
		"DAY 3",
		"DAY 4",
		"DAY 5",
		"DAY 6",
		"DAY 7"
	};
	public int[] DailyCoins = new int[7] {
		200,
		400,
		600,
		800,
		1000,
		1200,
		1400
	};
	/// <summary>
	/// Start fills these only when running on Android, so on other platforms they stay null.
	/// </summary>
	AndroidJavaClass jc = null;
	AndroidJavaObject jo = null;

    public int Total_level = 0;

    string postscore;

    public bool isTouchedorNot;
    public int gameInstallCount;
    /// <summary>
    /// End of the current bonus period, measured with UnbiasedTime rather than the raw device
    /// clock. Awake and the resume branch of OnApplicationPause read it, pause and quit write it,
    /// and CheckTimeDuration compares it with the present.
    /// </summary>
    private DateTime unbiasedTimerEndTimestamp;
    /// <summary>
    /// Number of seconds used twice: the default bonus period set from now when nothing is stored,
    /// and the grace period after the end in CheckTimeDuration.
    /// </summary>
    public int timerValue;

	/// <summary>
	/// Stays unset until OnTokenRecieved runs, and is posted as the fcmid field.
	/// </summary>
	public string Token;
    private string ElleVioResponseString;
	private string ResponseString;
	/// <summary>
	/// A value of 1 selects the main-menu route. MenuCheck sets it when offline, PostRequest sets
	/// it on a network error, and Menu_CallBack copies it from the server's isGameAnalytics value.
	/// </summary>
	private int isMenuCount = 0;
	private string Status;


    public bool ResetDataBase = false;
    public float StartTime;

	/// <summary>
	/// Firebase raises this when a registration token arrives; it is wired up in
	/// InitialiseFirebase, which Start calls. The token is kept for the device-details POST, which
	/// runs only when some network is reachable, and the delayed SDK calls are then scheduled.
	/// </summary>
	public void OnTokenRecieved (object sender, TokenReceivedEventArgs token)
	{
		Debug.Log ("Recieved Registeration Token " + token.Token);
		Token = token.Token.ToString ();
		Debug.Log ("FCM Token " + Token);
        if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                StartCoroutine(PostRequest_Ellevio());
            }


		// WaitForSeconds in CallDelayforUserID counts scaled time, so a timeScale of 0 would keep
		// it waiting for good; setting it to 1 lets the delay end.
		Time.timeScale = 1;
		StartCoroutine (CallDelayforUserID (0.5f));


	}

	/// <summary>
	/// Incoming messages are only logged; their content is not read here.
	/// </summary>
	public void OnMessageRecieved (object sender, MessageReceivedEventArgs e)
	{
		Debug.Log ("Recieved a new message from : " + e.Message.From);

	}

	/// <summary>
	/// Waits waitTime seconds of scaled time, then makes two SDK calls: first the user ID, then the
	/// token.
	/// </summary>
	private IEnumerator CallDelayforUserID (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);

		Debug.Log ("UNITY :: ENTER HERE");

		AdgydeDemo.SharedInstance.getUserID ();
		AdgydeDemo.SharedInstance.AdgydeToken ();

	}


	public void Awake ()
	{

        // The loading state stays current until Start or Menu_CallBack moves it on.
        GameStates.SetCurrent_State_TO(GAME_STATE.FHC_MAIN_GAME_LOAD);

        MenuCheck();
        Input.multiTouchEnabled = false;

        textStyle = new GUIStyle();
        // A second GameManager, for example one from a reloaded scene, destroys its whole
        // GameObject and returns. Only the first instance, held in current, survives scene loads
        // and gets a GUIManager component added once.
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            current = this;
            myTransform = transform;
            if (myTransform.gameObject.GetComponent<GUIManager>() == null)
            {
                myTransform.gameObject.AddComponent<GUIManager>();
            }
        }

        // Keeps the screen from dimming or locking while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        Input.multiTouchEnabled = false;


        // On a first launch nothing is stored, so the end becomes now plus timerValue; for
        // example, with 86400 it is one day from now. ReadTimestamp also sets GameFirstStart to 1
        // in that case.
        unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now().AddSeconds(timerValue));

        FlurryManager.SharedInstance.Flurry_Init();

        AdgydeDemo.SharedInstance.Adgyde_Init();
    }


    /// <summary>
    /// When offline, isMenuCount is set to 1 right away, so Start in the same startup already sees
    /// it. When online, the request runs as a coroutine and its answer arrives later through
    /// Menu_CallBack.
    /// </summary>
    public void MenuCheck()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            isMenuCount = 1;

        }
        else
        {
            StartCoroutine(PostRequest());
        }
    }

    /// <summary>
    /// Reads the Android ID through JNI: UnityPlayer.currentActivity, then its content resolver,
    /// then Settings.Secure.getString(resolver, "android_id"). It posts that ID together with the
    /// FCM token and device, OS and app details.
    /// </summary>
    private IEnumerator PostRequest_Ellevio()
    {

        AndroidJavaClass UP = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UP.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
        string android_id = secure.CallStatic<string>("getString", contentResolver, "android_id");
        Debug.Log("UNITY : android_id " + android_id);


        string  URL = "https://devices.example/";
        WWWForm Device_Details = new WWWForm();

        Device_Details.AddField("androidid", android_id);
        Device_Details.AddField("fcmid", Token);
        Device_Details.AddField("model", SystemInfo.deviceModel);
        Device_Details.AddField("manufacturer", SystemInfo.deviceModel);
        Device_Details.AddField("android_ver", SystemInfo.operatingSystem);
        Device_Details.AddField("apk_ver", apk_version);
        Device_Details.AddField("appname", app_name);
        
        // The request is disposed when the using block ends. A network error is dropped without a
        // log or a retry, and a reply is only stored and parsed.
        using (UnityWebRequest www = UnityWebRequest.Post(URL, Device_Details))
        {
            yield return www.Send();
            if (www.isNetworkError)
            {
            }
            else
            {
                ElleVioResponseString = www.downloadHandler.text.ToString();
                ElleVio_HandleCallback();
            }
        }
    }


    void ElleVio_HandleCallback()
    {
        var J_object = JSON.Parse(ElleVioResponseString);
    }



    /// <summary>
    /// Posts an empty form to the status endpoint. On a network error it sets isMenuCount to 1 but
    /// leaves the game state unchanged, and on a reply it hands the text to Menu_CallBack.
    /// </summary>
    private IEnumerator PostRequest()
	{
		string GameAnalytics_URL = "http://appstatus.example/app_installer/mobile_api.php?function=getAppStatus&app_key=YOUR_APP_KEY";
		WWWForm form = new WWWForm();
		using (UnityWebRequest www = UnityWebRequest.Post(GameAnalytics_URL, form))
		{
			yield return www.Send();
			if (www.isNetworkError)
			{
				Debug.Log("Is Network ON " + www.isNetworkError);
				isMenuCount = 1;
			}
			else
			{
				ResponseString = www.downloadHandler.text.ToString();
				Menu_CallBack();
			}
		}
	}

	void Menu_CallBack()
	{

		// The reply's isGameAnalytics value decides the route. A value of 1 opens the daily bonus
		// when GameFirstStart is 1 and the main menu otherwise, and any other value keeps the
		// loading state. ReadTimestamp sets GameFirstStart during the same Awake, before this
		// coroutine can resume, so a first launch sees the flag here.
		var J_object = JSON.Parse(ResponseString);
		isMenuCount = (int)J_object["isGameAnalytics"];
		Status = (string)J_object["status"];

		if (isMenuCount == 1)
		{
			if(PlayerPrefs.GetInt("GameFirstStart") == 1)
			{
                Debug.Log("Daily Bonus Start");
                // Resets the streak counter that CheckTimeDuration advances, so the first bonus
                // starts from 0.
                PlayerPrefs.SetInt("TempCurrentDate", 0);

				GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);

			}
			else
			GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
		else
		{
            GameStates.SetCurrent_State_TO(GAME_STATE.FHC_MAIN_GAME_LOAD);

        }
	}

	private static GameManager _instance;
	/// <summary>
	/// Finds the first GameManager in the scene the first time it is read and caches it after that.
	/// This is separate from current, which Awake sets.
	/// </summary>
	public static GameManager SharedInstance{
		get{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}

			return _instance;
		}
	}

    public static GameManager current;

	float tempDate = 0;
	bool isBonusAvailable = false;
	public int currentDatetemp = 0;
	[HideInInspector]
	public int Today;






	public bool stopAllCoroutine = false;

    public int TotalCoinsEarned = 0;


    public int playerTournamentRoundIndex;
    public int playerTournamentWinCount = 0;
    public int TourGroundIndex = 0;
    public bool isPlayingTournament =false;
    public bool isPlayerInGroupA;
    public bool isFunMode = false;
    public bool isButtonMode = false;
    public bool isJoyStickMode = false;
    public bool isBackview = false;
    /// <summary>
    /// overs and OversLimit have six entries each, and they pair up by position: 3 with 1, 20 with
    /// 4, 3000 with 500.
    /// </summary>
    private int[] overs = new int[6] {
        3,
        5,
        10,
        20,
        50,
        3000
    };

    private int[] OversLimit = new int[6] {
        1,
        2,
        3,
        4,
        10,
        500
    };

    /// <summary>
    /// Each BetLimit_QuickMatch entry is twice the bet_QuickMatch entry at the same index; for
    /// example, 300 pairs with 600.
    /// </summary>
    private int[] bet_QuickMatch = new int[] {
        100,
        200,
        300,
        400,
        500,
        600,
        700,
        800,
        900,
        1000
    };

    private int[] BetLimit_QuickMatch = new int[10] {
        200,
        400,
        600,
        800,
        1000,
        1200,
        1400,
        1600,
        1800,
        2000
    };




    private string[] _playmodes = new string[3] {
        "Bat Only",
        "Ball Only",
        "Both Bat & Ball"
    };
	/// <summary>
	/// The tournament tables follow the same doubling at ten times the quick-match amounts, for
	/// example 1000 with 2000.
	/// </summary>
	public int[] bet_Tournament = new int[] {
		1000,
		2000,
		3000,
		4000,
		5000,
		6000,
		7000,
		8000,
		9000,
		10000
	};
	private int[] BetLimit_Tournament = new int[10] {
		2000,
		4000,
		6000,
		8000,
		10000,
		12000,
		14000,
		16000,
		18000,
		20000
	};


	private Rect touchZone;

    private Dictionary<string, string> Team = new Dictionary<string, string>();
    
 

    private Dictionary<string,string> BatsMan_Type = new Dictionary<string, string>();
    private Dictionary<string, string> BatsMan_StrikeRate = new Dictionary<string, string>();
    private Dictionary<string, string> Run_Rate = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Type = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Average = new Dictionary<string, string>();
    private Dictionary<string, string> Bowler_Bowling_Type = new Dictionary<string, string>();
    private Dictionary<string, string> Matches = new Dictionary<string, string>();
    public ArrayList TEAMS = new ArrayList();

    public ArrayList GROUND = new ArrayList();
    public string DataPrefix = string.Empty;

    /// <summary>
    /// DeductCoins, ballCount and rewardList each hold six entries.
    /// </summary>
    private int[] DeductCoins = new int[] {
        500,
        1000,
        1500,
        2000,
        2500,
        3000
    };

    private int[] ballCount = new int[] {
        5,
        12,
        20,
        28,
        36,
        50
    };

    private int[] rewardList = new int[] {
        100,
        100,
        100,
        150,
        150,
        200
    };

    private bool isSettingPanelOn = true;

    public ToggleAction[] buttonList;
	private ToggleAction toggleBtn;

    public bool isInsufficientBal = false;

    public bool isInsufficientBal1 = false;
    public bool isInsufficientBal2 = false;

    public bool isNotAllowToPlay_IPL = false;
    public bool isShow_Ipl_LiveScore = false;

    public bool isInsufficientBal_New = false;

    public bool reverse = false;



    private float PlateMovement = 62.0f;
    private float PlateOffset = 0.0f;

    public bool isLoading = false;
    public bool isDisplayMessage = false;

    public GameObject GroundObject;

    public int A = 0;
    public int B = 0;
    public int C = 0;
    public int D = 0;
    public int E = 0;
    public int F = 0;
    public int G = 0;
    public int H = 0;
    public int I = 0;
    public int J = 0;
    public int K = 0;
    public int L = 0;
    public int M = 0;
    public int N = 0;
    public int O = 0;
    public int P = 0;
    public int Q = 0;
    public int R = 0;
    public int S = 0;


    private int purchasedBalls = 0;






    private int currentIndex = 0;



    public bool isgatchGame = false;

    public bool isAllowContinue = false;

    public GameObject Cheergirls;
    public GameObject stadium;
    public GameObject YouWin_Plane; 

    public GameObject FadeOut;
    public GameObject LoseGround_Camera;
    public GameObject LoseTexture_Camera;
    public GameObject WinTexture_Camera;
    public GameObject YouWin_CheerGirl_Camera;
    public GameObject TieTexture_Camera;

    public GameObject QuickChallengesTargetCamera;

    public bool CallWinOnce = false;
    public bool showWinScreen = false;

    public bool isWinSound = false;
    public bool isLoseSound = false;

    public int count = 0;
    public bool isCoinsAdded = false;

    public int isFlagTrue = 0;
    public bool ispostFb = false;
    public bool isQuickChallengeWin = false;

    public int gemsRoundCount = 0;

    public bool isGemsEarned = false;


	public int playerTeamIndex = 0;
	public bool isonce = false;



    int TempMode = 0;
	public int GroundIndex = 0;
	public int OverIndex = 0;
	public int DifficultyIndex = 0;
	public int BetIndex = 0;
	public int DotPos = 0;
	public bool isSelected = false;

	public int Total_Coins = 0;
	public int Total_PowerUp = 0;
    public int Total_Runs = 0;
    public int Match_Runs = 0;
    public int _Weekly_Tournament_TotalRuns = 0;
    public int Weekly_Total_PowerUp = 0;
    public int IPL_Total_PowerUp=0;
	public int IPL_TotalRuns=0;

	public int QC_Total_PowerUp=0;

    public int RewardCoins = 0;

	public int isTapToHit = 0;

    public bool ispauseClicked = false;

    private bool Tournament_PopUp_Flag = false;

    public int TournamentplayerTeamIndex = 0;
    public int Group_A_Index = 0;
    public int Group_B_Index = 0;

    private int TournamentOppenentTeamIndex = 0;

    public int playerTeamGroupIndex = 0;
    public int opponentTeamGroupindex = 0;


	public int[] Astrix;
	/// <summary>
	/// TempTeamName and TempFullTeamName list the same eight teams in the same order.
	/// </summary>
	private string[] TempTeamName = new string[] {

		"INDIA",
		"PAKISTAN",
		"SOUTH AFRICA",
		"SRI LANKA",
		"NEW ZEALAND",
		"ENGLAND",
		"AUSTRALIA",
		"BANGLADESH"
	};



    private string[] TempGroundName = new string[]{
		"Eden Garden",
		"Brabourne Stadium",
		"VCA Stadium"

	};

	//Player Standings
	private float xPosTeam = 0.0f;
	private float yPosTeam = 0.0f;
	public int TempX = 0;
	public int TempY = 0;
	public int TempW = 0;
	public int TempH = 0;
	public int fontSize = 0;

    public Color EnableColor = Color.white;
	public Color DisableColor = new Color (0.5f, 0.6f, 0.5f, 1);
	public int tempIndex = 0;
	public int teamMember = 0;







    string[] TempFullTeamName = new string[]{
		"INDIA",
		"PAKISTAN",
		"SOUTH AFRICA",
		"SRI LANKA",
		"NEW ZEALAND",
		"ENGLAND",
		"AUSTRALIA",
		"BANGLADESH"
	};

	public ArrayList Group_A = new ArrayList ();
	public ArrayList Group_B = new ArrayList ();


	public List<Player_Details> PlayerTeam = new List<Player_Details> ();
	public List<Player_Details> OpponentTeam = new List<Player_Details> ();

	int y1 = 68;
	int Country_Name_Diff = 33;
	int CountryNameDiff = 302;


	public int opponentTeamIndex = 1;

    public int PlayerCurrentIndex = 0;



    Player_Details[] TempBattingTeam;
	Player_Details[] TempBowlingTeam;

    /// <summary>
    /// A 4 × 4 integer table that OnApplicationQuit saves through saveGroupTable.
    /// </summary>
    public int[,] GroupTable = new int[4, 4];
    int y = 147;
	bool battingScoreBoard = true;
	bool Store_Batting_Tab = true;
	bool Store_Bowling_Tab;
	bool Store_Buy_Coins_Tab;
	public STORE currentSelectedStore;
	public bool store_popup = false;
	public  int InApp_CoinsPack_Index = 0;


	public float TimeScale = 1.0f;

	public bool isNetworkCheck = false;


	string currencySymbol = "$";

	/// <summary>
	/// StoreProducts, StoreProductDetails, StoreCoinsDetails and StoreCoinsBuyValue have seven
	/// entries each and match by index. The two coin arrays currently hold the same numbers.
	/// </summary>
	public string[] StoreProducts = new string[7]{
		"SPRING BAT",
		"VAMPIRE BATSMAN",
		"BAT MAD UMPIRE",
		"JUMP TO SEMIFINAL",
		"FIRE BALL",
		"SPEED BALL",
		"BALL MAD UMPIRE"
	};
	private string[] StoreProductDetails = new string[7]{
		"Batsman Must Hit a six",
		"Batsman must Hit the ball for a Four",
		"Umpire gives decision in Batsman favour",
		"Direct jump to Semifinal of a Tournament",
		"Bowler must get a wicket",
		"Bowler should bowl with maximum speed",
		"Umpire gives decision in Bowler favour"
	};
	public int[] StoreCoinsDetails = new int[7]{
		1500,
		3500,
		5000,
		10000,
		1500,
		3500,
		5000
	};
	public int[] StoreCoinsBuyValue = new int[7]{
		1500,
		3500,
		5000,
		10000,
		1500,
		3500,
		5000
	};

    /// <summary>
    /// There are four product ids, and the amounts in them are the first four StoreCoinsBuyValue
    /// entries. StoreBuyProducts has the same four slots, each starting at "0.0".
    /// </summary>
    private string[] IN_App_Ids = new string[] {
		"coins_1500",
		"coins_3500",
		"coins_5000",
		"coins_10000"
	};

	public bool PuchaseByCoins = false;

	public string[] StoreBuyProducts = new string[]{
		"0.0",
		"0.0",
		"0.0",
		"0.0"
	};

    public bool store_popup_success = false;
	public bool store_popup_insufficient_coins = false;
	public bool store_popup_Not_Succesfull = false;
	public GUISkin V_Slider_skin;
	float vSliderValue1 = 0.0f;

    private float scrollVelocity;
    private float timeTouchPhaseEnded;
    private const float inertiaDuration = 0.5f;
    public Vector2 scrollPosition;
    public Vector2 playerScrollPosition;
    private Rect windowRect;
    private GameObject gameObject1;




	/// <summary>
	/// AchievementIcons, AchievementIconsDetail and AchievementIds have 26 entries each and match
	/// by index. The first 13 details are about batting or collecting, and the last 13 about taking
	/// wickets or bowling.
	/// </summary>
	public string[] AchievementIcons = new string[] {
		"HARD HITTER",
		"BOUNDARY BLASTER",
		"POWER HITTER",
		"SUPER SMASHER",
		"BALL BLASTER",
		"PINCH HITTER",
		"QUICK 50",
		"FASTEST 50",
		"QUICK CENTURY",
		"MASTER BLASTER",
		"LITTLE MASTER",
		"GRAND MASTER",
		"CRICKET GOD",
		"STRIKE 3",
		"HAT-TRICK",
		"DOUBLE HAT-TRICK",
		"STRIKE 4",
		"WICKET TAKER",
		"BATSMAN'S NIGHTMARE",
		"MASTER BOWLER",
		"BOWLER OF THE TOURNAMENT",
		"MAIDEN OVER",
		"DOUBLE MAIDEN",
		"TRIPLE MAIDEN",
		"HAT-TRICK MAIDEN",
		"OUTSTANDING BOWL OUT"
	};
	public string[] AchievementIconsDetail = new string[]{
		"Score 6 boundaries in an Over",
		"Score 3 boundaries in an Over",
		"Score 3 Sixes in an Over",
		"Score 6 Sixes in an Over",
		"Score more than 20 Runs in an Over",
		"Score more than 30 Runs in an Over",
		"Score a Half Century in 20 balls",
		"Score a Half Century in 10 balls",
		"Score a Century in 40 balls",
		"Score a Century in 25 balls",
		"Score a Total of 500 Runs",
		"Score a Total of 2000 Runs",
		"Collect all Gold Achievements",
		"Get 3 wickets in same over",
		"Get a Hat-Trick of wickets",
		"Get a double Hat-Trick",
		"Get 4 wickets in same over",
		"Get a total of 70 wickets in a Tournament",
		"Get a total of 100 wickets",
		"Get a total of 200 wickets",
		"Get a total of 500 wickets",
		"Bowl a maiden",
		"Bowl 2 maiden overs consecutively",
		"Bowl 3 maiden overs consecutively",
		"Bowled a maiden over with a Hat-Trick",
		"Get the opponents all out in 10-20 runs"
	};

	public string[] AchievementIds = new string[] {
        "boundaryblaster",
        "serialhitter",
		"powerhitter",
        "thunderblade",
        "ballblaster",
		"goldenover",
		"quickhitter",
		"raisethebat",
		"runmachine",
		"masterblaster",
		"littlemaster",
        "blademaster",
        "godofcricket",
        "thedesolator",
		"batsmensdilemma",
		"batsmensnightmare",
		"thewreckingball",
		"masteroftheball",
		"wicketslayer",
		"wicketmaster",
		"thegoldenhand",
		"raisetheball",
		"thebowlonator",
		"dotking",
		"bowlgoldenover",
		"nuker"
	};

	bool Achievement_Batting_Tab = true;
	int selected = -1;
	public bool Achievement_Btn_Flag = true;
	public float Yposition = 500;



    //Help Popup

    bool Help_batting_Tab = true;
	public int battingScreenCount = 1;
	public int bowlingScreenCount = 7;

    public ArrayList Player_Available = new ArrayList ();

	public int BatsMan_Selected_plate_y = 148;
	public int Bowler_Selected_plate_y = 147;

	public int Runner_Selected_plate_y = 0;

	public int RunnerIndex = 0;

	public int BatsManIndex = 2;

    public bool OverChange = false;

    public int BowlerIndex = 0;

    public bool selectBatsman = true;
	public bool selectOpener = true;
	public bool selectBowler = true;


    public int OverLimit = 2;

	private bool updatePlayerTournamentRoundIndex = true;

	/// <summary>
	/// This list has West Indies where the upper-case lists have Bangladesh, and its order differs,
	/// so an index into this list does not name the same team as the same index in TempTeamName.
	/// </summary>
	private string[] Teams_lowerCase = new string[] {
		"India",
		"Pakistan",
		"South Africa",
		"West Indies",
		"Australia",
		"England",
		"New Zealand",
		"Sri Lanka"
	};
	private float fadeVolume = 1;
	public int controlCount = 1;
	public int soundCount = 1;
	public int commentraryCount = 1;


	public List<Player_Details> playerSortedBattingTeamList = new List<Player_Details> ();
	public List<Player_Details> playerSortedBowlingTeamList = new List<Player_Details> ();


	private float setX = -723;

	public int moveOut = -1;

	private GUIStyle textStyle = new GUIStyle();
	public float diff = 40.00f;
	public bool showppopupflag = false;


	public int Xpos = 0;
	public int Ypos = 0;
	public int WidhtTEX = 0;
	public int HieghtTEX = 0;



	/// <summary>
	/// This field hides UnityEngine.Object.name, so inside this class, name means this string and
	/// not the GameObject's name.
	/// </summary>
	public string name = string.Empty;
    public int numRows;
    public Vector2 rowSize;
    public Vector2 windowMargin;
    public Vector2 listMargin;
    public int helpCount = 0;

	private Player_Details playerObject;

	public bool isYouWin = false;


    public string Bat0 = string.Empty;
	public string Bat1 = string.Empty;
	public string Bat2 = string.Empty;

	public int BatPowerMultiplier=0;
	public int BatNo = 0;

    
    public bool isMatchDraw = false;
    public bool isPlayerTeamWin = false;
    public bool isPlayerBatting = false;
    public bool isBattingOnly = false, isBowlingOnly = false, isBattingBowling = false;
    public int CurrentMatchRuns = 0;
    public int TargetRuns = 0;
    public int WicketCount=0;
    public int CurrentCoinsEarned=0;

	public static bool isUserAllowToLogOut = false;
	bool TournamentLoseFlag = false;

	public int otherGroupTeam_1 = 0;
	public int otherGroupTeam_2 = 0;

    public int cameraCount=0;

    public int LiveScoreCount = 0;

    public int StarCount;
    public float x1;
    public float x2;
    public float x3;
    public float x4;
    private float scroll_velocity;
    public int InGameGroundIndex;
    public bool SaveGamedataFlag;
    public bool IngameFlag;
    public bool isSureFlag;
    public string lastPlayedString;
    public bool ResetIpl;
    public int ballsRemaining;

    private Vector2 scrollPosition_leaderboard = default(Vector2);
    private Vector2 RewardscrollPosition_leaderboard = default(Vector2);

    void Start()
    {
        // setGameData runs before StartTime is taken, and RegisterGameStates runs before the state
        // changes that follow in Start.
        setGameData();
        StartTime = Time.time;
        RegisterGameStates();

        if (Application.platform == RuntimePlatform.Android)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }

        InitialiseFirebase();

        // Usually only the offline branch of MenuCheck has set isMenuCount to 1 by this point, so
        // an online start stays on the loading state until Menu_CallBack answers.
        GameStates.SetCurrent_State_TO(GAME_STATE.FHC_MAIN_GAME_LOAD);

        if (isMenuCount == 1)
        {
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
        }

        // SDK setup runs last, after the first screen has been chosen.
        UnityAds.SharedInstance.UnityAds_Init();
        InAppIntegration.SharedInstance.Google_InApp_Init();
    }

    void InitialiseFirebase()
    {
        // Sends Firebase token and message events to the two handlers above; the token handler
        // starts the device-details POST.
        FirebaseMessaging.TokenReceived += OnTokenRecieved;
        FirebaseMessaging.MessageReceived += OnMessageRecieved;
    }

    /// <summary>
    /// Does nothing while the period is still running. Within timerValue seconds after the end, the
    /// streak moves on by one if the last bonus was claimed. Past that grace period, the streak
    /// starts over at 0. For example, with timerValue 86400: one hour late gives −3600, which is at
    /// least −86400, so the streak continues; 90000 seconds late gives −90000, so it resets. Either
    /// way the bonus is marked unclaimed and the bonus screen opens, and this method does not move
    /// the end time itself.
    /// </summary>
    public void CheckTimeDuration()
    {
        TimeSpan remaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();

        if (remaining.TotalSeconds <= 0)
        {
            if (remaining.TotalSeconds >= -timerValue)
            {
                if (PlayerPrefs.GetInt("BonusClaimed") == 1)
                {
                    PlayerPrefs.SetInt("TempCurrentDate", PlayerPrefs.GetInt("TempCurrentDate") + 1);
                }
                PlayerPrefs.SetInt("BonusClaimed", 0);
                GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);
            }
            else
            {
                PlayerPrefs.SetInt("BonusClaimed", 0);
                PlayerPrefs.SetInt("TempCurrentDate", 0);
                GameStates.SetCurrent_State_TO(GAME_STATE.DAILY_BONUS);
            }
        }
    }

    /// <summary>
    /// Saves the end time when the app goes to the background and reads it back on resume. The
    /// default value is used only if nothing was saved.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
        }
        else
        {
            unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer", UnbiasedTime.Instance.Now().AddSeconds(timerValue));
        }
    }

    /// <summary>
    /// Saves the timer and the group table, then flushes PlayerPrefs to disk with Save.
    /// </summary>
    void OnApplicationQuit()
    {
        WriteTimestamp("unbiasedTimer", unbiasedTimerEndTimestamp);
        saveGroupTable();
        PlayerPrefs.Save();
        SetGameLevel();
    }

    //a level is about to load: end what this object still runs (it outlives the level), as the other level changes do before Application.LoadLevel
    void OnApplicationKill()
    {
        stopAllCoroutine = true;
        StopAllCoroutines();
    }

    /// <summary>
    /// A stored value of 0, which is also what a missing key gives, counts as a first start: it
    /// sets GameFirstStart to 1 and returns defaultValue. Any other value must be a number written
    /// by WriteTimestamp; Convert.ToInt64 throws a FormatException on anything that is not numeric.
    /// </summary>
    private DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        long binaryTime = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        if (binaryTime == 0)
        {
            Debug.Log("Show Bonus Screen");
            PlayerPrefs.SetInt("GameFirstStart", 1);
            return defaultValue;
        }
        return DateTime.FromBinary(binaryTime);
    }

    /// <summary>
    /// ToBinary keeps the DateTimeKind, so FromBinary in ReadTimestamp gives back the same instant
    /// and kind.
    /// </summary>
    private void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
}
