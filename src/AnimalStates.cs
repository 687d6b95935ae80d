/*
 * An enum of three animal states with explicit values 0, 1 and 2.
 */
using UnityEngine;

enum AnimalStates {
	IDLE = 0,
	RUNNING = 1,
	RAN = 2
}
