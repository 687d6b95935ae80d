/*
 * Internal enum of boulder layouts: none, few, lots, left or right.
 */
using UnityEngine;

enum RiverBouldersEnum
{
	NONE,
	FEW,
	LOTS,
	LEFT,
	RIGHT,
}
