/*
 * Internal enum of river sizes, from SMALL up to MASSIVE.
 */
using UnityEngine;

enum RiverSizeEnum
{
	SMALL,
	NORMAL,
	LARGE,
	MASSIVE,
}
