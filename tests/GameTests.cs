/*
 * Plays the game through Example.Step as a player would. The constructor sends console output to
 * log and boots at the main menu. The helpers tap the centres of drawn buttons, or tap balls at
 * their screen points. The tests then check the loaded scene, GUIText strings, drawn labels and
 * buttons, Global_script fields and the logged lines.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static. Each test boots the example's scenes at the main menu.
public class GameTests
{
	/// <summary>
	/// Catches the LogScreen and OpenURL lines, which are only printed to the console.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		Console.SetOut(log);
		// The engine is static, so the previous test's scene is cleared on Boot's first frame,
		// while the kept Global_object and PlayerPrefs carry over.
		Example.Boot();
	}

	static Global_script Global => GameObject.Find("Global_object").GetComponent<Global_script>();

	static string Text(string name) => GameObject.Find(name).guiText.text;

	static string[] Drawn(string kind) => GUI.drawn.Where(d => d.kind == kind).Select(d => d.text + " " + d.style.name).ToArray();

	/// <summary>
	/// Invariant formatting keeps the decimal point that Step's parser expects, and the assert
	/// fails if Step rejects the line.
	/// </summary>
	static void Tap(float x, float y) => Assert.True(Example.Step(FormattableString.Invariant($"tap {x} {y}")));

	static void Press(string button)
	{
		// Single fails unless the last frame drew exactly one button with this text; its rect is
		// top-left based, as Tap expects.
		Rect r = GUI.drawn.Single(d => d.kind == "button" && d.text == button).rect;
		Tap(r.x + r.width / 2, r.y + r.height / 2);
	}

	static void PopBalls(int count)
	{
		for (int i = 0; i < count; i++)
		{
			// Each pass pops whichever ball is found first; a popped ball is gone and a new one
			// exists by the next pass.
			Vector2 p = Example.ScreenPoint(GameObject.FindGameObjectsWithTag("Ball")[0].transform.position);
			Tap(p.x, p.y);
		}
	}

	[Fact]
	public void MainMenuButtonsOpenTheirScenes()
	{
		Vector3 start = GameObject.Find("MenuBall1_object").transform.position;
		Example.Step("wait 1.5");
		GameObject ball = GameObject.Find("MenuBall1_object");
		Assert.NotEqual(start, ball.transform.position);
		Assert.InRange(ball.transform.position.x, -2, 2);
		Assert.InRange(ball.transform.position.y, -4, 4);
		Assert.NotEqual(Color.white, ball.GetComponent<SpriteRenderer>().color);
		foreach (var (button, scene) in new[] { ("Play", "Game_scene"), ("Top", "Score_scene"), ("Info", "Info_scene") })
		{
			// Cleared first so that the assert below proves this press set it.
			Global.previousScene = null;
			Press(button);
			Assert.Equal(scene, Application.loadedLevelName);
			Assert.Equal("Main_scene", Global.previousScene);
			// Returns to the main menu for the next button.
			Example.Boot();
		}
		Press("Rate");
		Assert.Equal("Main_scene", Application.loadedLevelName);
		Assert.Contains("LogScreen Main Menu", log.ToString());
		Assert.Contains("OpenURL market://details?id=com.privovex.popdontstop", log.ToString());
	}

	[Fact]
	public void PoppingABallScoresAndSpawnsAnother()
	{
		Press("Play");
		GameObject[] first = GameObject.FindGameObjectsWithTag("Ball");
		PopBalls(3);
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		Assert.Equal("3", Text("ScoreGUI_object"));
		Assert.Equal(3, balls.Length);
		// No ball of the first three remains, so each was replaced by a new one.
		Assert.Empty(balls.Intersect(first));
		foreach (GameObject ball in balls)
		{
			Assert.InRange(ball.transform.position.x, -2, 2);
			Assert.InRange(ball.transform.position.y, -4, 4);
			Assert.NotEqual(Color.white, ball.GetComponent<SpriteRenderer>().color);
		}
		Assert.Contains("LogScreen Game", log.ToString());
	}

	[Fact]
	public void CountdownStartsAtTheFirstPopAndRunsOutToTime()
	{
		Press("Play");
		Example.Step("wait 1");
		// The countdown is still full after a second, so it starts only at the first pop.
		Assert.Equal("5.000", Text("MainGUI_object"));
		PopBalls(1);
		Example.Step("wait 4.5");
		Assert.NotEqual("5.000", Text("MainGUI_object"));
		// This brings the time since the pop to 5 seconds.
		Example.Step("wait 0.5");
		Assert.Equal("TIME!", Text("MainGUI_object"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
	}

	[Fact]
	public void BackgroundTapStopsTheGameAndTheNextTapStoresTheScore()
	{
		Press("Play");
		PopBalls(2);
		// Screen (5, 5) is world (-2.94, 4.94), 5.75 units from the centre, so it falls inside the
		// background's radius of 6 and clear of every ball.
		Tap(5, 5);
		Assert.Equal("STOP!", Text("MainGUI_object"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
		Assert.Equal(new Vector2(5, 5), Example.ScreenPoint(GameObject.Find("Mark_object").transform.position));
		// Waits past the half-second after losing, during which taps are ignored.
		Example.Step("wait 0.6");
		Tap(200, 300);
		Assert.Equal("Score_scene", Application.loadedLevelName);
		Assert.Equal(2, Global.currentScore);
		Assert.Equal("Game_scene", Global.previousScene);
	}

	[Fact]
	public void TapWithinHalfASecondOfLosingDoesNothing()
	{
		Press("Play");
		Tap(5, 5);
		// Two waits of 0.3 s fall on either side of the half-second after losing.
		Example.Step("wait 0.3");
		Tap(200, 300);
		Assert.Equal("Game_scene", Application.loadedLevelName);
		Example.Step("wait 0.3");
		Tap(200, 300);
		Assert.Equal("Score_scene", Application.loadedLevelName);
	}

	[Fact]
	public void FortiethPopAddsTenSeconds()
	{
		Press("Play");
		PopBalls(39);
		float left = float.Parse(Text("MainGUI_object"));
		// PlusTime_object is a prefab in the game scene, so Find sees it only once a copy has been
		// made.
		Assert.Null(GameObject.Find("PlusTime_object"));
		PopBalls(1);
		// The 40th pop adds 10 seconds, and the tap frame and the frame after it each take 1/30 s
		// off.
		Assert.Equal(left + 10 - 2 / 30F, float.Parse(Text("MainGUI_object")), 0.01);
		Assert.NotNull(GameObject.Find("PlusTime_object"));
	}

	// A score between stored ones takes its place, the lower ones move down one and the tenth drops off;
	// Top afterwards shows the same table, enters nothing and labels its button Play.
	[Fact]
	public void TopTenEntersTheScoreOfAGameOnce()
	{
		// Stores 20, 18, ... 2 at places 1 to 10, so a score of 5 lands ninth and the 2 drops off.
		for (int i = 1; i <= 10; i++)
			PlayerPrefs.SetInt("highscorePos" + i, 22 - 2 * i);
		Press("Play");
		PopBalls(5);
		Tap(5, 5);
		Example.Step("wait 0.6");
		Tap(200, 300);
		string[] table = { "1. 20 plain", "2. 18 plain", "3. 16 plain", "4. 14 plain", "5. 12 plain", "6. 10 plain", "7. 8 plain", "8. 6 plain", "9. 5 new", "10. 4 plain" };
		Assert.Equal(table, Drawn("label"));
		Assert.Equal(new[] { "Again plain", "Main plain" }, Drawn("button"));
		Assert.Contains("LogScreen Scores", log.ToString());
		Press("Main");
		Assert.Equal("Main_scene", Application.loadedLevelName);
		Press("Top");
		// Opened from the menu, the table shows the same scores with no entry marked new.
		Assert.Equal(table.Select(l => l.Replace("new", "plain")), Drawn("label"));
		Assert.Equal(new[] { "Play plain", "Main plain" }, Drawn("button"));
		Press("Play");
		Assert.Equal("Game_scene", Application.loadedLevelName);
	}

	[Fact]
	public void InfoPageScrollsToItsFootAndLeadsOn()
	{
		Press("Info");
		Assert.Contains("LogScreen Information", log.ToString());
		Example.Step("wait 3");
		Assert.NotEqual("0 plain", Drawn("label").Single());
		Transform ball = GameObject.Find("MenuBall1_object").transform, sample = GameObject.Find("PlusTime_object").transform;
		float ballY = ball.position.y, sampleY = sample.position.y;
		// Each drag is one Moved touch at the screen centre, followed by one empty frame.
		Example.Step("drag -50");
		Assert.Equal(1554, GUI.drawn.Single(d => d.text == "Play").rect.y, 0.5);
		Example.Step("drag 300");
		Assert.Equal(354, GUI.drawn.Single(d => d.text == "Play").rect.y, 0.5);
		Assert.Equal(ballY + 15, ball.position.y, 0.01);
		Assert.Equal(sampleY + 15, sample.position.y, 0.01);
		Press("Main");
		Assert.Equal("Main_scene", Application.loadedLevelName);
		Assert.Equal("Info_scene", Global.previousScene);
		Press("Info");
		Example.Step("drag 300");
		Press("Play");
		Assert.Equal("Game_scene", Application.loadedLevelName);
		Assert.Equal("Info_scene", Global.previousScene);
	}
}
