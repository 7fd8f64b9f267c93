/*
 * Gives each battle drawing use a fixed integer: GUI is 0 and the others run 16 through 19.
 */
using UnityEngine;

internal enum BattleLayerUsage
{
	GUI = 0,
	Effect = 16,
	ForeBackground = 17,
	Character = 18,
	Background = 19
}
