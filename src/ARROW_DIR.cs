/*
 * Four diagonal arrow directions; Warning passes one when it places the tutorial arrow.
 */
using UnityEngine;

public enum ARROW_DIR
{
	LEFT_UP,
	RIGHT_UP,
	LEFT_DWON,
	RIGHT_DWON
}
