/*
 * Static layout values. The proportion fields scale between the 854x480 reference and the current
 * screen and are computed once, when the class is first used; e.g. a 1280-wide screen gives
 * WidthProportion 1.5.
 */
using UnityEngine;

public class GameGlobalInfor
{
	public static bool isTest = false;
	
	public static float DefaultWidth = 854f;
	public static float DefaultHeight = 480f;
	
	public static float WidthProportion = Screen.width/DefaultWidth;
	public static float HeightProportion = Screen.height/DefaultHeight;
	
	public static float unWidthProportion =  DefaultWidth/Screen.width;
	public static float unHeightProportion = DefaultHeight/Screen.height;
	
	public static float AnimProportion = 16.0f;
	
	public static  float UiHP_up = 0.895f;//106
	public static  float UiHP_down = 0.15f;//20
	public static  float UiHP = 0.745f;
	
	/// <summary>
	/// Width and height for RoleImage_0 to RoleImage_5, read by the row matching the random image
	/// index.
	/// </summary>
	public static int[,] RoleImageX_Y = {{320,416},{448,416},{416,416},{416,416},{256,416},{320,416}};		
}
