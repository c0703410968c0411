using UnityEngine;
using System.Collections;


public class GachaManager: MonoBehaviour 
{
	
	public Texture currentTexture;
	public Texture backBG;
	public GUIStyle SpinBtn;
	public GUIStyle BTN_BACK;
	public GUIStyle myFont;		
	private GUIStyle OkBtnStyle;
	public bool isSpinAgain;
	public bool isSpinning;
	public string gachaOutput = string.Empty ;
	private bool spinAgain;
	private int totalCoins;
	private int totlaRunsGains;
	public static float spinningTime;
	
	private static GachaManager _instance;
	public static int totalBalls = 0;
	private int rewardValue;

	public int XPOS;
	public int YPOS;
	public int WDTH;
	public int HGTH;
 
    public GameObject Fire_Work;
    public GameObject BGSound;

    private int getStartGachaSpin;
    private bool isPopUpEnable;
	private bool isGameEnd;
    public bool isBack;
    public float StartTime;

    public static GachaManager SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = (GachaManager)FindObjectOfType(typeof(GachaManager));
			}
			return _instance;
		}
		
	}
	
	
	void Awake() 
	{
		setScreenResolution (Screen.width);

        backBG = Resources.Load("TEXTURES/TEX_BLACK") as Texture2D;
		currentTexture = null;
		isSpinAgain = false;
        GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = true;
        GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = true;
        GameObject.Find("Mouth").GetComponent<Renderer>().enabled = true;
        GameObject.Find("SPRITE_REEL_L").GetComponent<Renderer>().enabled = false;
        GameObject.Find("SPRITE_REEL_R").GetComponent<Renderer>().enabled = false;
	}
    void setScreenResolution(int width)
    {
        switch (width)
        {
            case 800:
                GameObject.Find("TEX_BG").transform.localScale = new Vector3(12.15f, 1, 9.051362f);
                break;

            case 888:
                GameObject.Find("TEX_BG").transform.localScale = new Vector3(13f, 1,9.051362f);
                break;

            case 960:
                GameObject.Find("TEX_BG").transform.localScale = new Vector3(14.5f, 1, 9.051362f);
                break;

            case 1024:
                GameObject.Find("TEX_BG").transform.localScale = new Vector3(13.36f, 1, 9.051362f);
                break;

            case 1280:
                GameObject.Find("TEX_BG").transform.localScale = new Vector3(15f, 1, 9.051362f);
                break;

            case 1920:
                GameObject.Find("TEX_BG").transform.localScale = new Vector3(18f, 1, 9.051362f);
                break;

        }
    }

	void getReward(int currentBallCount)
	{
		switch(currentBallCount)
		{
            case 5:
			rewardValue = 100;
			break;

		case 12:
			rewardValue = 100;
			break;
			
		case 20:
			rewardValue = 100;
			break;
			
		case 28:
			rewardValue = 150;
			break;
			
		case 36:
			rewardValue = 150;
			break;
			
		case 50:
			rewardValue = 200;
			break;

		}
	}
	void Start () 
	{
     
        spinAgain = false;
		GameManager.SharedInstance.isLoading = false;
        getStartGachaSpin = 0;
		totalBalls = PlayerPrefs.GetInt ("totalBalls");
		getReward(totalBalls);

		GameManager.SharedInstance.setTimeScale (1.0f);
		Time.timeScale = 1;
	}

	
	void OnGUI()
	{
        gui.setGUIScale();
       gui.DrawTexture(0, 5, 251, 68, IMAGE_TYPE.TEX_COINS_EARNED_GACHA);
        gui.Label(142, 18, 88, 40, "" + (totlaRunsGains * rewardValue), 28, Color.white, TextAnchor.MiddleCenter);

        gui.DrawTexture(712, 5, 249, 72, IMAGE_TYPE.TEX_TOTAL_SCORE_BG_GACHA);
        gui.Label(849, 19, 88, 44, "" + totlaRunsGains, 28, Color.white, TextAnchor.MiddleCenter);
		
		GUI.enabled = (totalBalls > 0) ? true : false;
		if(!isPopUpEnable)
		{			
			if(GUI.Button(new Rect(403,530,180,56), string.Empty, SpinBtn) && !isBack)
			{
                gui.isBackKeyPressed = false;
                
				if(isSpinning == false )
				{
					if(spinAgain == false)
					{
						spinAgain = true;
					}
					
					
                    GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("Mouth").GetComponent<Renderer>().enabled = false;
                    GameObject.Find("SPRITE_REEL_L").GetComponent<Renderer>().enabled = true;
                    GameObject.Find("SPRITE_REEL_R").GetComponent<Renderer>().enabled = true;
					isSpinning  = true;
					
					totalBalls --;
					PlayerPrefs.SetInt("totalBalls",totalBalls);
					spinningTime = 0.0f;
                    getStartGachaSpin++;		
					isGameEnd = true;	
                    MySound.playSound(SOUND_CLIP.GACHA_BGMUSIC, GameManager.SharedInstance.myTransform, false);					
					InvokeRepeating("TextureChange",0.0f, 1.0f);

				}
				
			}
		}
		GUI.enabled = true;


		if(!isPopUpEnable)
		{
			if((GUI.Button(new Rect(14, 591, 48, 39), string.Empty, BTN_BACK) && !isBack) || gui.isBackKeyPressed )
			{
                gui.isBackKeyPressed = false;
                isBack = true;
				if (isSpinning == false) 
				{ 
				}
				MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
			}		
		}
		//GUI balls count
		GUI.Label(new Rect(372,128,100,100), totalBalls.ToString("0"), myFont);
		if(isSpinAgain == true)
		{
			EndPopUp();
		}

		else if(isSpinning == false && totalBalls == 0 && isGameEnd == true)
		{
			EndPopUp();
		}

        if (isBack)
        {
            BackPopUp();
        }
	}

	void EndPopUp()
	{
        isPopUpEnable = true;
		if(backBG != null)
		{
			GUI.DrawTexture(new Rect(0,0,960,640), backBG);
		}
		
		if(OkBtnStyle == null)
		{
			OkBtnStyle = new GUIStyle();
			OkBtnStyle.active.background = (Texture2D)Resources.Load("TEXTURES/BTN_OK_D");
			OkBtnStyle.normal.background = (Texture2D)Resources.Load("TEXTURES/BTN_OK");
			currentTexture = null;
		}
		
		if(currentTexture == null)
		{
			if(gachaOutput == "Wicket")
			{
				if(totlaRunsGains == 0)
				{
					currentTexture = (Texture2D)Resources.Load("TEXTURES/TEX_TRY_AGAIN");
				}
				else
				{
					currentTexture = (Texture2D)Resources.Load("TEXTURES/TEX_GACHA_LOSE");
				}
			}
			else
			{
				currentTexture = (Texture2D)Resources.Load("TEXTURES/TEX_GACHA_WIN");
			}
		}
		
		if(currentTexture != null)
		{
			GUI.DrawTexture(new Rect(200,177,580,288), currentTexture);
		}
		
		if(totlaRunsGains != 0)
		{
			gui.Label(460, 349, 107, 100, "" + totlaRunsGains,31,Color.white);
			gui.Label(460, 395, 327, 100, "" + totlaRunsGains + " x " + rewardValue + " = " + totlaRunsGains * rewardValue,31,Color.white);
		}
		if(GUI.Button(new Rect(420,495,132,75), string.Empty, OkBtnStyle))
		{
			gui.isBackKeyPressed = false;			
			GameManager.SharedInstance.isgatchGame = false;			
			currentTexture = null;
			isSpinAgain = false;
			isPopUpEnable = false;
            isGameEnd = false;
            totalCoins = totalCoins + (totlaRunsGains * rewardValue);

            Debug.Log(PlayerPrefs.GetInt("TotalCoinsEarned") + " Gacha Result " + totalCoins);

			GameManager.SharedInstance.TotalCoinsEarned = PlayerPrefs.GetInt("TotalCoinsEarned")+totalCoins;
			PlayerPrefs.SetInt("TotalCoinsEarned",GameManager.SharedInstance.TotalCoinsEarned);
			Application.LoadLevel("MainMenu");
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
		}
	}

	void TextureChange()
	{
        Debug.Log("In HERE");
		spinningTime ++;
		
		if(spinningTime >= 1.0f)
		{
            int rndValue;


            if (getStartGachaSpin <= 1)
            {
                rndValue = UnityEngine.Random.Range(20, 80);
            }
            else
            {
                 rndValue = UnityEngine.Random.Range(1, 100);
            }
            
			if(rndValue <= 90)
			{
                int rndValueTime;

                    if(getStartGachaSpin <= 1)
                    {
                        rndValueTime = UnityEngine.Random.Range(20, 80);

                    }
                    else
                    {
                        rndValueTime = UnityEngine.Random.Range(1, 100);
                    }
                              
				
				GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_YOU_WIN");
				GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_YOU_WIN");
				
				if(rndValueTime <= 5)
				{
					gachaOutput = "Wicket";
                    totalBalls = 0;
                    BGSound.GetComponent<AudioSource>().Stop();
                   
	                PlayerPrefs.SetInt("totalBalls",totalBalls);
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_YOU_LOSE");
                    GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_WICKET");
                    GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_WICKET");

				   
				}
				else if(rndValueTime > 5 && rndValueTime <= 30)
				{
					gachaOutput = "0Run";
					totlaRunsGains = totlaRunsGains + 0;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_0RUN");
				}
				else if(rndValueTime > 30 && rndValueTime <= 45)
				{
					gachaOutput= "1Run";
					totlaRunsGains = totlaRunsGains + 1;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_1RUN");
				}
				else if(rndValueTime > 45 && rndValueTime <= 60)
				{
					gachaOutput = "2Runs";
					totlaRunsGains = totlaRunsGains + 2;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_2RUNS");
				}
				else if(rndValueTime > 60 && rndValueTime <= 70)
				{
					gachaOutput = "3Runs";
					totlaRunsGains = totlaRunsGains + 3;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_3RUNS");
				}
				else if(rndValueTime > 70 && rndValueTime <= 75)
				{
					gachaOutput = "Four Runs";
					totlaRunsGains = totlaRunsGains + 4;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_4RUNS");
				}
				
				else if(rndValueTime > 75 && rndValueTime <= 85)
				{
                    gachaOutput = "TEX_NO_BALL";
                    totlaRunsGains = totlaRunsGains + 1;
                    totalBalls ++;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/" + gachaOutput);
                    GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_COIN");
                    GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_COIN");
				}
				else if(rndValueTime > 85 && rndValueTime <= 95)
				{
                    gachaOutput = "TEX_EXTRA_SPIN";
					totalBalls ++;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/" + gachaOutput);
                    GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_COIN");
                    GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_COIN");
				}
				else
				{
					gachaOutput = "Six Runs";
					totlaRunsGains = totlaRunsGains + 6;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_6RUNS");
				}		
			}
			else if(rndValue > 90 && rndValue <= 98)
			{
				int rndValueTime=UnityEngine.Random.Range(1, 100);
				GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_COIN");
				GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_COIN");
				
				if(rndValueTime <= 85)
				{
					gachaOutput = "TEX_NO_BALL_1_RUN";
					totlaRunsGains = totlaRunsGains + 2;
					totalBalls ++;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/" + gachaOutput);
				}
				else if(rndValueTime > 85 && rndValueTime <= 90)
				{
					gachaOutput = "TEX_NO_BALL_2_RUN";
					totlaRunsGains = totlaRunsGains + 3;
					totalBalls ++;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/" + gachaOutput);
				}
				else if(rndValueTime > 90 && rndValueTime <= 97)
				{
					gachaOutput = "TEX_NO_BALL_3_RUN";
					totlaRunsGains = totlaRunsGains + 4;
					totalBalls ++;
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/" + gachaOutput);
				}
				else
				{
					gachaOutput = "Wicket";
					totalBalls = 0;
                    BGSound.GetComponent<AudioSource>().Stop();
                    
	                PlayerPrefs.SetInt("totalBalls",totalBalls);
                    GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_WICKET");
                    GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_WICKET");
                    GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_YOU_LOSE");
				}				
			}
			else
			{
				gachaOutput = "Wicket";
				totalBalls = 0;
                BGSound.GetComponent<AudioSource>().Stop();
               
                PlayerPrefs.SetInt("totalBalls",totalBalls);
                GameObject.Find("left_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_WICKET");
                GameObject.Find("right_Eye").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_WICKET");
                GameObject.Find("Mouth").GetComponent<Renderer>().material.mainTexture = (Texture2D)Resources.Load("TEXTURES/TEX_YOU_LOSE");
			}
			StartCoroutine(WaitForTime(0.75f));

			CancelInvoke("TextureChange");
		}
	}


	void Close_Spinner()
	{
        GameObject.Find("left_Eye").GetComponent<Renderer>().enabled = true;
        GameObject.Find("right_Eye").GetComponent<Renderer>().enabled = true;
        GameObject.Find("Mouth").GetComponent<Renderer>().enabled = true;
        GameObject.Find("SPRITE_REEL_L").GetComponent<Renderer>().enabled = false;
        GameObject.Find("SPRITE_REEL_R").GetComponent<Renderer>().enabled = false;
	}


	IEnumerator TempTest(float holdTime)
	{
        Debug.Log("In HERE 11111");

		PlayerPrefs.SetInt("totlaRunsGains",totlaRunsGains);
		PlayerPrefs.SetInt("totalBalls",totalBalls);
		isSpinAgain = true;
		isSpinning = false;
		
		switch(gachaOutput)
		{
		case "0Run":
			currentTexture = null;
			isSpinAgain = false;
			break;
		default:
			currentTexture = null;
			isSpinAgain = false;
			break;
			
		}		
		
		yield return new WaitForSeconds(holdTime);

        Debug.Log("In HERE 2222");
	
	}




	IEnumerator WaitForTime(float onHold)
	{
        Debug.Log("In HERE 11111");

        PlayerPrefs.SetInt("totlaRunsGains", totlaRunsGains);
        PlayerPrefs.SetInt("totalBalls", totalBalls);
        yield return new WaitForSeconds(onHold);
        
        Close_Spinner();

		isSpinAgain = true;
		isSpinning = false;
		
		switch(gachaOutput)
		{
		case "0Run":
			currentTexture = null;
			isSpinAgain = false;
			break;
		default:
			currentTexture = null;
			isSpinAgain = false;
			break;
			
		}		

        Debug.Log("In HERE 2222");

	}
    private void BackPopUp()
    {
        gui.DrawTexture(0, 0, 960, 640, IMAGE_TYPE.FHC_TEX_COMMON_BG);
        gui.DrawTexture(132, 223, 692, 350, IMAGE_TYPE.FHC_TEX_SETTINGS_BG);
        gui.Label(220, 208, 530, 250, "Do you want to return to Main Menu ?", 36, Color.white, TextAnchor.MiddleCenter);


        if (gui.Button(312, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED, false, null))
        {
            MySound.StopSound(SOUND_CLIP.GACHA_REEL, transform);
            GameStates.SetCurrent_State_TO(GAME_STATE.MAIN_MENU);
            Application.LoadLevel("MainMenu");
            isBack = false;

        }
        gui.Label(330, 395, 100, 50, "YES", 30, Color.white, TextAnchor.MiddleCenter);

        if (gui.Button(525, 385, 134, 70, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_NOTSELECTED, IMAGE_TYPE.FHC_TEX_SELECTION_SCREEN_CONTROL_SELECTED, false, null) || gui.isBackKeyPressed)
        {
            gui.isBackKeyPressed = false;
            isBack = false;
        }
        gui.Label(565, 395, 50, 50, "NO", 30, Color.white, TextAnchor.MiddleCenter);
    }
}
