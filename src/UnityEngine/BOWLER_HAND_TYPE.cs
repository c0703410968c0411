using UnityEngine;

namespace UnityEngine {
public enum BOWLER_HAND_TYPE
{
	RH_BOWLER,
	LH_BOWLER,

	RHB = RH_BOWLER,
	LHB = LH_BOWLER
};

}
