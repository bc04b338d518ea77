/*
 * Nine positions numbered row by row: value/3 gives the row, value%3 the column.
 */
using UnityEngine;

public enum ScreenPosition
{
	UpperLeft	= 0,
	UpperMiddle	= 1,
	UpperRight	= 2,
	Left		= 3,
	Middle		= 4,
	Right		= 5,
	LowerLeft	= 6,
	LowerMiddle	= 7,
	LowerRight	= 8
}
