using UnityEngine;

namespace UnityEngine {
// The bowler's states; the state is the index of its clip in BowlerScript.animationClip.
public enum BOWLER_STATES
{
	IDLE = 0,
	IDLE_TO_RUN_POSE = 1,
	RUNCYCLE = 2,
	THROWBALL = 3,
	BODY_SETTLEMENT_1 = 4,
	// 5..9: the spin bowler's clips of the states above (state + 5)
	WALKCYCLE = 10,
	// 11..14: the run-up clips (fast left, spin left, fast right, spin right); 15: the spin bowler's WALKCYCLE
	BOWLER_RETURN_BACK = 16,
	FIELDER = 17
};

}
