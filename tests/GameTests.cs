/*
 * Drives the game's scripts through the stub engine: each test loads a scene that Program builds,
 * sets input on Engine or calls Program.Hit and Program.Wait, then checks object state or the
 * console output captured in log. The constructor resets the static flags the scripts share and
 * sends Console, where Debug.Log writes, into log. Scenes are loaded inside each test, after that
 * reset. PlayerPrefs persists to a file, so a test that reads a saved value sets it first.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One class: the engine's state is static, so the tests run one at a time, each in the scene that example/ builds.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects everything written to Console during one test; xUnit makes a new instance, and so a
	/// new log, for each test.
	/// </summary>
	private readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		Program.Register();
		Literals.IS_GAME_OVER = false;
		Literals.GAME_OVER_COUNT = 0;
		// SPEED_JUMP is static and shared, so it is set back to 5 here; TapFlips expects a
		// downward flip to move 0.1 in one frame, which is 5 times the FRAME of 0.02.
		Literals.SPEED_JUMP = 5;
		// A new user is not authenticated, so Social.ReportScore fails until a test calls
		// Authenticate.
		Social.localUser = new LocalUser();
		Console.SetOut(log);
	}

	private static GameObject Tagged(string tag) { return GameObject.FindGameObjectWithTag(tag); }

	/// <summary>
	/// Counts whole lines equal to the text, allowing a trailing carriage return so either newline
	/// convention matches.
	/// </summary>
	private int Logged(string line) { return Regex.Matches(log.ToString(), "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count; }

	[Fact]
	public void SpriteAnimPicksTheTileOfTheTimeAndRunPref()
	{
		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
		Material material = Object.FindObjectOfType<SpriteAnim>().renderer.material;
		// The frame below runs at Time.time 0.72 + 0.03 = 0.75; with run at 10 the expected tile
		// offset is 0.75, 0, and with run at 5 after a 0.1 frame (time 0.85) it is 0, 0.
		PlayerPrefs.SetInt("run", 10);
		Time.time = 0.72f;
		Engine.Frame(0.03f);
		Assert.Equal(new Vector2(0.75f, 0), material.mainTextureOffset);
		Assert.Equal(new Vector2(0.25f, 0.5f), material.mainTextureScale);

		PlayerPrefs.SetInt("run", 5);
		Engine.Frame(0.1f);
		Assert.Equal(new Vector2(0, 0), material.mainTextureOffset);
	}

	[Fact]
	public void TapFlipsAtMostFourTimesBetweenCollisions()
	{
		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
		MyPlayer player = Object.FindObjectOfType<MyPlayer>();
		// One second, 50 frames, from the start carries the player up to a y between 2 and 2.1.
		Program.Wait(1);
		Assert.InRange(player.transform.position.y, 2, 2.1f);
		Assert.True(player.meshUp.activeSelf);

		// Five taps in a row: the first four flip the mesh and the fifth changes nothing, since at
		// most four flips are allowed between collisions; a downward flip drops y by 0.1 in the
		// same frame.
		foreach (bool up in new[] { false, true, false, true, true })
		{
			float y = player.transform.position.y;
			Engine.tap = true;
			Engine.Frame(Program.FRAME);
			Assert.Equal(up, player.meshUp.activeSelf);
			Assert.Equal(!up, player.meshDown.activeSelf);
			if (!up) Assert.Equal(y - 0.1f, player.transform.position.y, 4);
		}
		// The wall hit resets the flip allowance, so the pending tap flips the player down again
		// and the second of waiting carries it to y between -2.1 and -2.
		Program.Hit("Wall");
		Engine.tap = true;
		Program.Wait(1);
		Assert.False(player.meshUp.activeSelf);
		Assert.InRange(player.transform.position.y, -2.1f, -2);
	}

	[Fact]
	public void OnlyADeathHitEndsTheGame()
	{
		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
		Program.Hit("Wall");
		Program.Wait(1);
		Assert.False(Literals.IS_GAME_OVER);
		Assert.NotNull(Tagged("Score"));
		Assert.Equal(-20, Tagged("GameOver").transform.position.x);

		Program.Hit("Death");
		// Two death hits before any frame still count as a single game over.
		Program.Hit("Death");
		Program.Wait(1.1f);
		Assert.True(Literals.IS_GAME_OVER);
		Assert.Equal(1, Literals.GAME_OVER_COUNT);
		Assert.Null(Tagged("Score"));
		Assert.Equal(Vector3.zero, Tagged("GameOver").transform.position);
	}

	[Fact]
	public void GameOverPanelShowsSavesReportsAndSlidesOff()
	{
		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
		GameOver panel = Object.FindObjectOfType<GameOver>();
		// With Best 3 and Score 7 saved, the panel shows 7 for both and raises Best to 7; a later
		// score of 5 shows 5 and leaves Best at 7.
		PlayerPrefs.SetInt("Best", 3);
		PlayerPrefs.SetInt("Score", 7);
		Program.Wait(0.1f);
		Assert.Equal(("7", "7", 7), (panel.score.text, panel.best.text, PlayerPrefs.GetInt("Best")));
		PlayerPrefs.SetInt("Score", 5);
		Literals.IS_GAME_OVER = true;
		Program.Wait(0.1f);
		Assert.Equal(("5", "7", 7), (panel.score.text, panel.best.text, PlayerPrefs.GetInt("Best")));
		// The first report fails because the user is not authenticated; after Authenticate the
		// next game over reports successfully.
		Assert.Equal(1, Logged("score success is False"));

		Literals.IS_GAME_OVER = false;
		Engine.Frame(Program.FRAME);
		Social.localUser.Authenticate(success => { });
		Literals.IS_GAME_OVER = true;
		Program.Wait(0.1f);
		Assert.Equal(1, Logged("score success is True"));

		// Moving the quit panel to x 0 makes the game-over panel slide off to x 20 within 1.1
		// seconds.
		Tagged("Quit").transform.position = Vector3.zero;
		Program.Wait(1.1f);
		Assert.Equal(Vector3.right * 20, panel.transform.position);
	}

	[Fact]
	public void OneAdAGameOver()
	{
		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
		Program.Wait(0.1f);
		Literals.IS_GAME_OVER = true;
		Program.Wait(0.1f);
		// Staying over for 0.1 seconds shows the video ad once; only after a stretch with the flag
		// cleared does the next game over show another.
		Assert.Equal(1, Logged("HZVideoAd default"));
		Literals.IS_GAME_OVER = false;
		Program.Wait(0.1f);
		Literals.IS_GAME_OVER = true;
		Program.Wait(0.1f);
		Assert.Equal(2, Logged("HZVideoAd default"));
	}

	[Fact]
	public void EscapeReloadsWhilePlaying()
	{
		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
		MyPlayer player = Object.FindObjectOfType<MyPlayer>();
		Engine.key = KeyCode.Escape;
		Engine.Frame(Program.FRAME);
		// Escape during play reloads the gameplay scene within the frame, so a different player
		// object is found.
		Assert.NotSame(player, Object.FindObjectOfType<MyPlayer>());
		Assert.Equal(Literals.SCENE_GAMEPLAY, Application.loadedLevelName);
	}

	[Fact]
	public void EscapeInMenuOpensTheQuitPanel()
	{
		Application.LoadLevel(Literals.SCENE_MENU);
		GameObject text = Tagged("TapToPlay");
		Engine.key = KeyCode.Escape;
		// In the menu, escape brings the quit panel to x 0 and stops the TapToPlay blink with its
		// text hidden.
		Program.Wait(1.1f);
		Assert.Equal(0, Tagged("Quit").transform.position.x);
		Assert.False(text.GetComponent<Blink>().enabled);
		Assert.False(text.GetComponent<MeshRenderer>().enabled);
	}

	[Fact]
	public void MoreGamesShowsTheMoreAppsPage()
	{
		Application.LoadLevel(Literals.SCENE_MENU);
		Object.FindObjectOfType<Quit_MoreGames>().MoreGames();
		Assert.Equal(1, Logged("Chartboost More Apps: Default"));
	}

	[Fact]
	public void BlinkTogglesEveryFifthOfASecond()
	{
		Application.LoadLevel(Literals.SCENE_MENU);
		MeshRenderer text = Tagged("TapToPlay").GetComponent<MeshRenderer>();
		// Checks fall at 0.1, 0.3, 0.5 and 0.7 seconds, between toggles every 0.2 seconds,
		// starting from on.
		foreach (bool on in new[] { true, false, true, false })
		{
			Program.Wait(0.1f);
			Assert.Equal(on, text.enabled);
			Program.Wait(0.1f);
		}
	}

	[Fact]
	public void AdsObjectSurvivesALoadAndTheRestIsNew()
	{
		Application.LoadLevel(Literals.SCENE_GAMEPLAY);
		Engine.Frame(Program.FRAME);
		MyDemo ads = Object.FindObjectOfType<MyDemo>();
		MyPlayer player = Object.FindObjectOfType<MyPlayer>();
		Application.LoadLevel(Literals.SCENE_MENU);
		Assert.Same(ads, Object.FindObjectOfType<MyDemo>());
		Assert.NotSame(player, Object.FindObjectOfType<MyPlayer>());
	}

	/// <summary>
	/// Each row clicks one screen point in the menu and expects that button's log line; 600, 600 is
	/// on no button, so nothing is logged.
	/// </summary>
	[Theory]
	[InlineData(230, 20, "Heyzap mediation test suite")]
	[InlineData(230, 210, "Leaderboard YOUR_LEADERBOARD_ID: 42")]
	[InlineData(20, 80, "HZInterstitialAd default")]
	[InlineData(180, 80, "HZVideoAd default")]
	[InlineData(340, 80, "HZIncentivizedAd default")]
	[InlineData(20, 140, "HZBannerAd top")]
	[InlineData(600, 600, "")]
	public void DebugScreenButtonsDoTheirAction(float x, float y, string action)
	{
		Application.LoadLevel(Literals.SCENE_MENU);
		// Authenticating and reporting 42 first gives the leaderboard button a score to print.
		Social.localUser.Authenticate(success => { });
		Social.ReportScore(42, "YOUR_LEADERBOARD_ID", success => { });
		// The first frame's output is cleared before the click, so only what the click causes is
		// checked.
		Engine.Frame(Program.FRAME);
		log.GetStringBuilder().Clear();
		Engine.click = new Vector2(x, y);
		Engine.Frame(Program.FRAME);
		Assert.Contains(action, log.ToString());
		// An empty action needs its own check, since every string contains the empty one: the log
		// must then be empty.
		Assert.Equal(action == "", log.ToString() == "");
	}
}
