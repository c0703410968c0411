using UnityEngine;

namespace UnityEngine {
// Ordered from the fullest to the shortest ball (BallIndicatorScript.BallLengthTypes is indexed by it)
public enum BALL_LENGTH_TYPES
{
	YORKER,
	FULL_PITCHED,
	GOOD_LENGTH,
	SHORT_PITCHED,
	BOUNCER,

	Yorker = YORKER
};

}
