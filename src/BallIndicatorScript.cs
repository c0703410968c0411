/*
 * Runs the bowling setup for each delivery: the ball length from the cursor's position, the
 * bowling speed from an indicator value, and the spin direction. Each setter moves
 * InGamecontroller on to the next state: cursor, then speed, then spin, then START_BOWLING. When
 * the player is batting, the bowling side's choices are random; otherwise a full-screen invisible
 * gui.Button captures the player's tap. indicatorCurrentValue is shared by DisplayIndicator,
 * setBowlingSpeed, GetBowlingspeed and the no-ball check. Start must run before GetBowlingspeed,
 * which depends on the speed range it computes.
 */
using UnityEngine;

public class BallIndicatorScript : MonoBehaviour
{
	public float indicatorCurrentValue;

	public int indicatorLength = 1;

	public float indicatorSpeed = 0.5f;

	public int bowlingMaxSpeed;

	public int bowlingMinSpeed;

	private int bowlingSpeedConstant;

	public Transform[] BallLengthTypes;

	public Transform BallCursorTrans;

	public BALL_LENGTH_TYPES ballLenghtType;

	public Vector2 size;

	public Vector2 pos = new Vector2(0f, 248f);

	public Transform swipeIndicator;

	public bool isNoBall;

	public bool isWideBall;

	public Texture2D dialTex;

	public Texture2D needleTex;

	public Vector2 dialPos;

	public float topSpeed;

	public float stopAngle;

	public float topSpeedAngle;

	public float speed;

	public float xposNeedle;

	/// <summary>
	/// Spin value from -2 to 2, which also picks the arrow frame in DisplayIndicator.
	/// </summary>
	private int ballSpinDirection;

	public int Xpos;

	public int Ypos;

	public int WD;

	public int HT;

	public float maxValue;

	private static BallIndicatorScript _instance = null;

	public static BallIndicatorScript SharedInstance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType(typeof(BallIndicatorScript)) as BallIndicatorScript;
			}
			return _instance;
		}
	}

	private void Start()
	{
		size = new Vector2(40.5f, indicatorLength);
		bowlingSpeedConstant = bowlingMaxSpeed - bowlingMinSpeed;
		BallCursorTrans = GameObject.FindGameObjectWithTag("Ball_Cursor").transform;
		xposNeedle = 49.16f;
		topSpeed = 100f;
		stopAngle = -285f;
		topSpeedAngle = -430f;
	}

	private void OnGUI()
	{
	}

	public void DisplayIndicator()
	{
		if (InGamecontroller.SharedInstance.currentState == INGAME_STATES.SHOW_PITCH)
		{
			indicatorCurrentValue = 0f;
		}

		gui.BeginGroup(pos.x, pos.y, 123f, 205f, string.Empty);
		gui.DrawTexture(0f, 0f, 123f, 205f, IMAGE_TYPE.FHC_TEX_INGAME_HUD_BALL_INDICATOR_BG);
		// The group moves down by size.y times the value while the texture inside moves up by the
		// same amount, so the level stays in place and its top part is clipped off; at 0.5 the top
		// half is hidden.
		gui.BeginGroup(0.85f, 25.75f + size.y * indicatorCurrentValue, size.x, size.y, string.Empty);
		gui.DrawTexture(0f, (0f - size.y) * indicatorCurrentValue, size.x, size.y, IMAGE_TYPE.FHC_TEX_INGAME_HUD_BALL_INDICATOR_LEVEL);
		gui.EndGroup();
		gui.DrawTexture(3.25f, 39f, 31f, 7f, IMAGE_TYPE.FHC_TEX_INGAME_HUD_BALL_INDICATOR_RED_LINE);
		gui.BeginGroup(33f, 83f, 89f, 89f, string.Empty);
		// The strip holds five 89-wide frames; frame index is direction plus 2, so -2 shows x 0
		// and 2 shows x -356.
		gui.DrawTexture(-89 * Mathf.Abs(-2 - ballSpinDirection), 0f, 445f, 89f, IMAGE_TYPE.FHC_TEX_INGAME_HUD_BALL_SPIN_ARROWS);
		gui.EndGroup();
		gui.EndGroup();
	}

	/// <summary>
	/// Returns the index of the non-null marker closest to the cursor; with no usable marker the
	/// result is -1 cast to the enum.
	/// </summary>
	public BALL_LENGTH_TYPES GetBallLengthType()
	{
		float nearestDistance = float.PositiveInfinity;
		int result = -1;
		for (int i = 0; i < BallLengthTypes.Length; i++)
		{
			if (BallLengthTypes[i] == null)
			{
				continue;
			}

			float distance = Vector3.Distance(BallLengthTypes[i].transform.position, BallCursorTrans.position);
			if (distance < nearestDistance)
			{
				nearestDistance = distance;
				result = i;
			}
		}

		return (BALL_LENGTH_TYPES)result;
	}

	public void initCursorPos()
	{
		if (GameManager.SharedInstance.isButtonMode || GameManager.SharedInstance.isFunMode)
		{
			ballLenghtType = (BALL_LENGTH_TYPES)Random.Range(0, 3);
		}
		else
		{
			// Random.Range with int bounds excludes the maximum, so spin bowlers get 0 to 2 and
			// others get 0 to 3 (70% of the time) or 0 to 4.
			ballLenghtType = (BALL_LENGTH_TYPES)Random.Range(0, (BowlerScript.SharedInstance.bowlerType == BOWLER_TYPE.SPIN_BOWLER) ? 3 : (4 + ((Random.Range(0, 100) < 70) ? 0 : 1)));
		}

		// A yorker gets a smaller random spread (±2 in x, ±1 in z) than the other lengths (±3,
		// ±2).
		Vector3 position = ((ballLenghtType != BALL_LENGTH_TYPES.Yorker) ? new Vector3(BallLengthTypes[(int)ballLenghtType].position.x + Random.Range(-3f, 3f), 0f, BallLengthTypes[(int)ballLenghtType].position.z + Random.Range(-2f, 2f)) : new Vector3(BallLengthTypes[(int)ballLenghtType].position.x + Random.Range(-2f, 2f), 0f, BallLengthTypes[(int)ballLenghtType].position.z + Random.Range(-1f, 1f)));
		BallCursorTrans.position = position;
	}

	public void setBallCursor()
	{
		ballSpinDirection = 0;
		if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			initCursorPos();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}
		else
		{
			BallCursor.SharedInstance.BallCursorUpdate();
			// Outside the editor, waits until either of two gui.Button regions reports a tap; in
			// the editor it advances on the first call.
			if (!Application.isEditor && !gui.Button(0f, 275f, 795f, 90f, string.Empty, GUIStyle.none) && !gui.Button(0f, 365f, 960f, 270f, string.Empty, GUIStyle.none))
			{
				return;
			}

			ballLenghtType = GetBallLengthType();
			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_BOWLING_SPEED);
		}
	}

	public void setBowlingSpeed()
	{
		if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			// A target is picked only while the value is exactly 0, i.e. after DisplayIndicator
			// reset it during SHOW_PITCH. Range(1,100) yields 1 to 99, so about 95% of picks cap
			// at 0.84, and fun mode always does.
			if (indicatorCurrentValue == 0f)
			{
				if (Random.Range(1, 100) < 95 || GameManager.SharedInstance.isFunMode)
				{
					maxValue = Random.Range(0.4f, 0.84f);
				}
				else
				{
					maxValue = Random.Range(0.4f, 0.92f);
				}
			}

			// Time.time counts seconds since the game started, so t soon passes 1 (e.g. speed 0.5
			// at 3 s gives 3); Lerp clamps it and the value reaches maxValue.
			indicatorCurrentValue = Mathf.Lerp(indicatorCurrentValue, maxValue, 2f * indicatorSpeed * Time.time);
			if (indicatorCurrentValue >= maxValue)
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
		}
		else
		{
			// Sweeps from 0 to 1 and back every 2 seconds until the player taps.
			indicatorCurrentValue = Mathf.PingPong(Time.time, 1f);
			if (gui.Button(0f, 250f, 960f, 560f, string.Empty, GUIStyle.none))
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.SET_SPIN_DIR);
			}
		}

		// Updated on every call, so it reflects the value at the moment the state changes.
		isNoBall = indicatorCurrentValue < 0.14f;
	}

	public int GetBowlingspeed()
	{
		// With max 150 and min 100 the range is 50, so a value of 0.4 gives 150 - 20 = 130; a
		// higher meter value means a slower ball.
		return (int)(bowlingMaxSpeed - bowlingSpeedConstant * indicatorCurrentValue);
	}

	public void SetSpinDirection()
	{
		if (InGamecontroller.SharedInstance.isPlayerBatting)
		{
			if (ballLenghtType == BALL_LENGTH_TYPES.Yorker)
			{
				ballSpinDirection = 0;
			}
			else
			{
				ballSpinDirection = Random.Range(-2, 3);
			}

			InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
		}
		else
		{
			// Sweeps back and forth through -2 to 2 while the player waits to tap.
			ballSpinDirection = (int)Mathf.PingPong(Time.time * 2f, 5f) - 2;
			if (gui.Button(0f, 0f, 960f, 640f, string.Empty, GUIStyle.none))
			{
				InGamecontroller.SharedInstance.setCurrentInGameStateTo(INGAME_STATES.START_BOWLING);
			}
		}
	}

	public int getSpinDirection()
	{
		return ballSpinDirection;
	}
}
