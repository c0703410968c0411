using UnityEngine;

namespace UnityEngine {
public enum BALL_TYPE
{
	GOOD_BALL,
	NO_BALL,
	WIDE_BALL
};

}
