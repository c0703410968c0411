/*
 * Three strength levels, LOW through HIGH, with underlying values 0 to 2.
 */
using UnityEngine;

namespace UnityEngine {
public enum LAFT_POWER
{
	LOW,
	MEDIUM,
	HIGH,
	
};

}
