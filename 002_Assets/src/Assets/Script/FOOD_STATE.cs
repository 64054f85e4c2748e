/*
 * Serializable enum of four food states, with NONE as the zero default value.
 */
using System;
using UnityEngine;

[Serializable]
public enum FOOD_STATE
{
	NONE,
	CHARGE,
	ENABLE,
	DOWN,
}
