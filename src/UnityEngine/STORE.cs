/*
 * Seven purchasable items, numbered 0 to 6 in declaration order.
 */
using UnityEngine;

namespace UnityEngine {
public enum STORE {
	
	SPRING_BAT,
	VAMPIRE_BATSMAN,
	BAT_MAD_UMPIRE,
	JUMP_TO_SEMIFINAL,
	FIRE_BALL,
	SPEED_BALL,
	BALL_MAD_UMPIRE
};

}
