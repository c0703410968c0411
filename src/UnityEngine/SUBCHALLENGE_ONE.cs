/*
 * Fifteen rounds numbered from 0, so ROUND_01 is 0 and ROUND_15 is 14; NONE is 15.
 */
using UnityEngine;

namespace UnityEngine {
public enum SUBCHALLENGE_ONE {
 
	ROUND_01,
	ROUND_02,
	ROUND_03,
	ROUND_04,
	ROUND_05,
	ROUND_06,
	ROUND_07,
	ROUND_08,
	ROUND_09,
	ROUND_10,
	ROUND_11,
	ROUND_12,
	ROUND_13,
	ROUND_14,
	ROUND_15,
	NONE,
	
};

}
