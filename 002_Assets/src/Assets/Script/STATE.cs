/*
 * Serializable enum of two states, where NONE is the zero default value.
 */
using System;

[Serializable]
public enum STATE
{
	NONE,
	GAME_MAIN
}
