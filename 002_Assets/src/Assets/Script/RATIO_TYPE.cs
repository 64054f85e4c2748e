/*
 * Serializable enum choosing between width and height, with WIDTH as the zero default.
 */
using System;
using UnityEngine;

[Serializable]
public enum RATIO_TYPE
{
	WIDTH,
	HEIGHT
}
