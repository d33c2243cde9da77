/*
 * Defines the precision mode and the horizontal and vertical anchor choices used for screen
 * placement.
 */
using UnityEngine;

public enum MUIPrecision
{
	Percentage = 0,
	Pixel
}

public enum MUIxAnchor
{
	Left = 0,
	Right,
	Center
}

public enum MUIyAnchor
{
	Top = 0,
	Bottom,
	Center
}
