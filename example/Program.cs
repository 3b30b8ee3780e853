// The host's part that Unity plays: builds the game's scene, reads typed commands and runs the frames.
using System;
using System.Globalization;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Length of one simulated frame in seconds; Wait turns a span into a whole number of these, so
	/// wait 0.1 runs 5 frames.
	/// </summary>
	public const float FRAME = 0.02f;
	const string COMMANDS = "commands: tap | click X Y | escape | hit TAG | moregames | wait SECONDS";

	/// <summary>
	/// Loads the scene named by the first argument, else gameplay, then for each input line runs
	/// one command and prints the status line, or the command list when the command is unknown or a
	/// number fails to parse; it ends at end of input.
	/// </summary>
	public static void Main(string[] args)
	{
		Register();
		Application.LoadLevel(args.Length > 0 ? args[0] : Literals.SCENE_GAMEPLAY);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			bool known;
			// RemoveEmptyEntries lets repeated spaces pass; a blank line gives no words, which Run
			// rejects, so the command list is printed.
			try { known = Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (FormatException) { known = false; }
			Console.WriteLine(known ? Status() : COMMANDS);
		}
	}

	/// <summary>
	/// Both names map to the same builder, which tells them apart by Application.loadedLevelName,
	/// set by LoadLevel before it calls the builder; this must run before any LoadLevel, which
	/// looks the name up in scenes.
	/// </summary>
	public static void Register()
	{
		Application.scenes[Literals.SCENE_MENU] = Build;
		Application.scenes[Literals.SCENE_GAMEPLAY] = Build;
	}

	/// <summary>
	/// Builds what the scripts expect to find, with their inspector fields set.
	/// </summary>
	static void Build()
	{
		MyPlayer player = Make(Literals.TAG_PLAYER).AddComponent<MyPlayer>();
		player.meshUp = Make();
		player.meshDown = Make();
		player.boolTap = true;
		// Engine skips disabled behaviours, so the player runs its frame methods only in the
		// gameplay scene.
		player.enabled = Application.loadedLevelName == Literals.SCENE_GAMEPLAY;
		player.meshUp.AddComponent<MeshRenderer>();
		SpriteAnim anim = player.meshUp.AddComponent<SpriteAnim>();
		// A 4 by 2 grid of 8 tiles; the tests expect a texture scale of 0.25, 0.5 from it.
		anim.columnSize = 4;
		anim.rowSize = 2;
		anim.totalFrames = 8;

		// At x -20 the game-over and quit panels start away from x 0, where the tests look for
		// them once they are shown.
		GameOver gameOver = Make("GameOver", -20).AddComponent<GameOver>();
		gameOver.score = Make().AddComponent<TextMesh>();
		gameOver.best = Make().AddComponent<TextMesh>();
		Make("Score");
		Make("Quit", -20).AddComponent<Quit_MoreGames>();
		GameObject tapToPlay = Make("TapToPlay");
		tapToPlay.AddComponent<MeshRenderer>();
		tapToPlay.AddComponent<Blink>();

		// The ads object survives later loads, as a test shows, so this check keeps a reload from
		// adding a second one.
		if (Object.FindObjectOfType<MyDemo>() == null)
		{
			GameObject ads = Make();
			ads.AddComponent<MyDemo>().HeyzapID = "example";
			ads.AddComponent<DoNotDestroy>();
		}
		if (Application.loadedLevelName == Literals.SCENE_MENU)
			Make().AddComponent<ShowAds>().HeyzapID = "example";
	}

	/// <summary>
	/// Every object starts at y and z 0; x sets where a panel starts.
	/// </summary>
	static GameObject Make(string tag = "Untagged", float x = 0)
	{
		GameObject go = new GameObject { tag = tag };
		go.transform.position = new Vector3(x, 0, 0);
		return go;
	}

	/// <summary>
	/// Hands one command to the scene and runs its frames; false for an unknown command.
	/// </summary>
	static bool Run(string[] words)
	{
		float seconds = FRAME;
		// The case key joins the command word with the word count, so a wrong number of arguments
		// falls to default; for example 'click 10 20' gives click3 and 'wait 0.5' gives wait2.
		switch (words.Length == 0 ? "" : words[0] + words.Length)
		{
			case "tap1": Engine.tap = true; break;
			case "click3": Engine.click = new Vector2(Number(words[1]), Number(words[2])); break;
			case "escape1": Engine.key = KeyCode.Escape; break;
			case "hit2": Hit(words[1]); break;
			case "moregames1": Object.FindObjectOfType<Quit_MoreGames>().MoreGames(); break;
			// This replaces the single frame that every other command runs.
			case "wait2": seconds = Number(words[1]); break;
			default: return false;
		}
		Wait(seconds);
		return true;
	}

	/// <summary>
	/// Runs frames for that long.
	/// </summary>
	public static void Wait(float seconds)
	{
		// Rounding gives the frame count: 1 second is 50 frames, while 0.005 seconds rounds to 0
		// and runs none.
		for (int i = 0; i < Math.Round(seconds / FRAME); i++)
			Engine.Frame(FRAME);
	}

	/// <summary>
	/// The player collides with an object of that tag, as physics would tell it.
	/// </summary>
	public static void Hit(string tag)
	{
		Collider other = new GameObject { tag = tag }.AddComponent<Collider>();
		// SendMessage reaches every component on the player's object, so each one that has
		// OnCollisionEnter gets the collision.
		Object.FindObjectOfType<MyPlayer>().gameObject.SendMessage("OnCollisionEnter", new Collision { collider = other });
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Looks every object up afresh, so after an escape reload it reports the new scene's objects;
	/// the invariant culture makes decimals print with a point.
	/// </summary>
	static string Status()
	{
		MyPlayer player = Object.FindObjectOfType<MyPlayer>();
		GameOver gameOver = Object.FindObjectOfType<GameOver>();
		Vector2 offset = Object.FindObjectOfType<SpriteAnim>().renderer.material.mainTextureOffset;
		return string.Format(CultureInfo.InvariantCulture,
			"t={0:0.00} y={1:0.00} mesh={2} over={3} count={4} gameOverX={5:0.##} quitX={6:0.##} score={7} best={8} tapToPlay={9} offset={10:0.##},{11:0.##}",
			Time.time, player.transform.position.y, player.meshUp.activeSelf ? "up" : "down", Literals.IS_GAME_OVER, Literals.GAME_OVER_COUNT,
			gameOver.transform.position.x, Object.FindObjectOfType<Quit_MoreGames>().transform.position.x, gameOver.score.text, gameOver.best.text,
			Object.FindObjectOfType<Blink>().renderer.enabled ? "on" : "off", offset.x, offset.y);
	}
}
