/*
 * Twelve umpire signals, with IDLE first at 0 and FREE_HIT last at 11.
 */
using UnityEngine;

namespace UnityEngine {
public enum UMPIRE_DECISION
{
	
	IDLE,
	SIX,
	OUT,
	NO_BALL,
	WIDE,
	BYE,
	FOUR,
	NODDING,
	LEG_BYE,
	THIRD_UMPIRE,
	POWER_PLAY,
	FREE_HIT
	
};

}
