using UnityEngine;

namespace UnityEngine {
public enum BATSMAN_TYPE
{
	RH_BATSMAN,
	LH_BATSMAN,

	RHB = RH_BATSMAN,
	LHB = LH_BATSMAN
};

}
