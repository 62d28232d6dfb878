/*
 * Lists the AI's possible states, numbered from zero upward.
 */
using UnityEngine;

public enum AIState
{
	Idle = 0,
	Patrol = 1,
	Attacking = 2,
	TurnPosition = 3,
}
