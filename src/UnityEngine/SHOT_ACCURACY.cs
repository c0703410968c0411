/*
 * Seven timing grades ordered from very early to very late, then NONE.
 */
using UnityEngine;

namespace UnityEngine {
public enum SHOT_ACCURACY{
	VERY_EARLY,
	EARLY,
	GOOD_LEFT,
	PERFECT,
	GOOD_RIGHT,
	LATE,
	VERY_LATE,
	NONE
	
};

}
