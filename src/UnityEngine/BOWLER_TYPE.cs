using UnityEngine;

namespace UnityEngine {
public enum BOWLER_TYPE
{
	FAST_BOWLER,
	MEDIUM_FAST_BOWLER,
	SPIN_BOWLER,
	NONE
};

}
