/*
 * Five stages valued 0 to 4: three knock-out rounds, then SEMI_FINAL and FINAL.
 */
using UnityEngine;

namespace UnityEngine {
public enum TOURNAMENT  {

	KNOCK_OUT_ROUND1,
	KNOCK_OUT_ROUND2,
	KNOCK_OUT_ROUND3,
	SEMI_FINAL,
	FINAL

};

}
