/*
 * Holds scene names, tags, shader names, an asset folder path, game-over state and gameplay tuning
 * values as public static fields that any script can read or change.
 */
using UnityEngine;

public class Literals {

	public static string SCENE_MENU = "Menu";
	public static string SCENE_GAMEPLAY = "Gameplay";

	public static string TAG_PLAYER = "Player";
	public static string TAG_BUTTON = "Button";
	public static string TAG_EVENTLISTNER = "EventListner";

	public static string NAME_BUTTON_PARENT = "_parentButton";

	public static string NAME_SHADER_DRATEVEX_DIFFUSE = "Dratevex/Diffuse";
	public static string NAME_SHADER_DRATEVEX_TRANSPARENT_DIFFUSE = "Dratevex/TransparentDiffuse";

	public static string DIR_BUTTONS = "Assets/__GameStuff/_Materials/Resources/_Buttons/";

	/// <summary>
	/// Static fields are not reset by scene loads, so these values persist until code assigns them
	/// again.
	/// </summary>
	public static bool IS_GAME_OVER = false;
	public static int GAME_OVER_COUNT = 0;

	/* Game Props */
	public static float SPEED_SCROLL = 4.0f;
	public static float SPEED_JUMP = 5.0f;
	public static float SPEED_INIT = 0.3f;
	public static int SPEED_RUN = 10;
	public static float SPEED_RUN_WAIT = 25.0f;
	public static float SPEED_INCREASE = 0.2f;

	/* Text */
	public static string TEXT_INTERNET_PROBLEM = "Please check internet connection!";
}
