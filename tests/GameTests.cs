/*
 * Plays the three levels through Program.Command and direct Engine calls, then checks what the
 * engine records: GUI.drawn for the last frame's text and buttons, Engine.objects for what exists
 * and where, PlayerPrefs for saved values and captured console text for sounds. Engine, Input,
 * Time and PlayerPrefs are static, so each test's constructor resets what the tests rely on and
 * the assembly attribute stops tests from running in parallel. Time moves only through wait
 * commands or Engine.Frame, 0.02 s a frame, and Click works only on a button some earlier frame
 * has drawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the levels that the player builds, by the player's own commands.
public class GameTests {
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// Every Console line lands in this writer, including the sound lines AudioSource prints;
		// Sounded searches it, and tests clear it to check only what comes after.
		Console.SetOut(output);
		// PlayerPrefs.Load is never called here, so prefs have no file and live only in memory;
		// DeleteAll gives each test no stored scores.
		PlayerPrefs.DeleteAll();
		Program.Platform("Linux");
		Program.Register();
		Input.axes.Clear();
		// A test that exits leaves quit set, and Run stops early while it is set.
		Engine.quit = false;
	}

	static void Do(string command) {
		Program.Command(command);
	}

	static void Click(string text) {
		// Last takes the latest draw of that text from the previous frame; a rect of 200 by 100 at
		// (300, 200) gives click 400 250, and Invariant keeps the dot that Number parses.
		Rect r = GUI.drawn.Last(d => d.text == text).rect;
		Do(FormattableString.Invariant($"click {r.x + r.width / 2} {r.y + r.height / 2}"));
	}

	static bool Shows(string text) {
		// Only draws whose rect overlaps both the current group and the screen count, so a panel
		// slid off-screen is drawn but not shown.
		return GUI.drawn.Any(d => d.text == text && d.shown);
	}

	static float X(string text) {
		return GUI.drawn.Last(d => d.text == text).rect.x;
	}

	static string Picture() {
		// Single throws unless exactly one Box was drawn, so this also checks that Help shows one
		// picture at a time.
		return GUI.drawn.Single(d => d.kind == "Box").background.name;
	}

	static Vector3 At(string name) {
		// Clones end in (Clone), so they never match a placed object's name.
		return GameObject.Find(name).transform.position;
	}

	static int Count(string name) {
		return Engine.objects.Count(o => o.name == name);
	}

	static cubeOn Obstacles() {
		return GameObject.Find("cubeOn").components.OfType<cubeOn>().First();
	}

	// Puts a prefab of the level just in front of the flyer.
	static void Meet(GameObject prefab) {
		// With the flyer still at (0, 3, 5), z 6 is exactly one unit off, which the strict test
		// with unit colliders does not count as overlap, so a touch needs movement within the five
		// frames of wait 0.1.
		UnityEngine.Object.Instantiate(prefab, new Vector3(0, 3, 6), Quaternion.identity);
		Do("wait 0.1");
	}

	void Sounded(string line) {
		Assert.Contains(line, output.ToString());
	}

	static void StartRound() {
		// Each step waits five frames so the new level's Start runs and its OnGUI draws the next
		// button before Click looks for it.
		Engine.Load("Menu");
		Do("wait 0.1");
		Click("EASY PLAY");
		Do("wait 0.1");
		Click("PUSH START");
		Do("wait 0.1");
	}

	[Fact]
	public void MenuStoresZeroScoresAndShowsPanelsBadgesAndLocks() {
		Engine.Load("Menu");
		Do("wait 0.5");
		// With no stored scores, the Menu is expected to write a zero best for each of the five
		// levels.
		Assert.Equal("0/0/0/0/0", PlayerPrefs.GetString("flymanHighscore"));
		Assert.Equal(4, GUI.drawn.Count(d => d.text == "LOCK until ..."));
		float title = X("Flying Cube Racing (3D)");
		Do("wait 0.5");
		Assert.NotEqual(title, X("Flying Cube Racing (3D)"));

		Program.Platform("Android");
		PlayerPrefs.SetString("flymanHighscore", "7000/3000/0/0/0");
		PlayerPrefs.SetInt("flymanNowpart", 3);
		Engine.Load("Menu");
		Do("wait 2");
		foreach (string panel in new[] { "EASY PLAY", "NORMAL PLAY", "HARD PLAY", "HARDEST PLAY", "IMPOSSIBLE PLAY" })
			Assert.Contains(GUI.drawn, d => d.text == panel);
		Assert.Contains(GUI.drawn, d => d.text == "HighScore : 7000");
		Assert.Contains(GUI.drawn, d => d.text == "HighScore : 3000");
		// 7000 on level 1 unlocks level 2 and 3000 on level 2 unlocks level 3, leaving two of the
		// four locks.
		Assert.Equal(2, GUI.drawn.Count(d => d.text == "LOCK until ..."));
		Assert.Equal(2, GUI.drawn.Count(d => d.text == "×"));
		Assert.Equal(3, GUI.drawn.Count(d => d.kind == "Box" && d.rect.height == 60));
		Assert.InRange(X("HARD PLAY"), 280, 320);
	}

	[Fact]
	public void EasyPlayStartsMainAtItsSpeed() {
		Engine.Load("Menu");
		Do("wait 0.1");
		Click("EASY PLAY");
		Do("wait 0.1");
		Assert.Equal("Main", Engine.level);
		Assert.Equal(1, PlayerPrefs.GetInt("flymanNowpart"));
		Assert.Equal(15, gameController.speed);
		Assert.Equal(50, gameController.timing);
	}

	[Fact]
	public void SwipesMoveThePanelsOnAPhoneOnly() {
		Program.Platform("Android");
		Engine.Load("Menu");
		// Five swipes from x 600 to 200 step onto the last panel; three seconds let the slide
		// finish.
		for (int i = 0; i < 5; i++) Do("swipe 600 200");
		Do("wait 3");
		Assert.InRange(X("IMPOSSIBLE PLAY"), 280, 320);
		// The 400-pixel swipe goes back one panel, and the 80-pixel one is expected to change
		// nothing.
		Do("swipe 200 600");
		Do("swipe 200 280");
		Do("wait 1");
		Assert.InRange(X("HARDEST PLAY"), 280, 320);

		Program.Platform("Linux");
		Engine.Load("Menu");
		Do("swipe 600 200");
		Do("wait 1");
		Assert.Equal(300, X("EASY PLAY"));
	}

	[Fact]
	public void MusicOnOffIsKeptForHelpAndMain() {
		Engine.Load("Menu");
		Do("wait 0.1");
		Sounded("sound backMusic play");
		Click("Music OnOff");
		Sounded("sound backMusic stop");
		// A stored 1 means music off, and Help and Main are expected to start with it stopped.
		Assert.Equal(1, PlayerPrefs.GetInt("flymanMusic"));
		Click("How To");
		output.GetStringBuilder().Clear();
		Do("wait 0.1");
		Sounded("sound backMusic stop");
		Engine.Load("Menu");
		Do("wait 0.1");
		Click("EASY PLAY");
		output.GetStringBuilder().Clear();
		Do("wait 0.1");
		Sounded("sound backMusic stop");
		Engine.Load("Menu");
		Do("wait 0.1");
		Click("Music OnOff");
		Assert.Equal(0, PlayerPrefs.GetInt("flymanMusic"));
		Sounded("sound backMusic play");
	}

	[Fact]
	public void ExitQuitsAndTheAndroidBackKeyAsksFirst() {
		Engine.Load("Menu");
		Do("wait 0.1");
		// On Linux Escape is expected to show no dialog; on Android it asks before quitting.
		Do("key Escape");
		Assert.False(Shows("Really. Exit?"));
		Click("Exit");
		Assert.True(Engine.quit);

		Engine.quit = false;
		Program.Platform("Android");
		Engine.Load("Menu");
		Do("key Escape");
		Do("wait 0.1");
		Assert.True(Shows("Really. Exit?"));
		Click("NO");
		Do("wait 0.1");
		Assert.False(Shows("Really. Exit?"));
		Assert.False(Engine.quit);
		Do("key Escape");
		Click("YES");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void HowToPlaysItsTimelineAndDemo() {
		Engine.Load("Menu");
		Do("wait 0.1");
		Click("How To");
		// Each wait adds to the time since Help loaded, so moving one check shifts every later
		// one.
		Do("wait 3");
		Assert.Equal("Help", Engine.level);
		Assert.Equal("tex1", Picture());
		Do("wait 2.5");
		Assert.True(Shows("Move to Left and Right."));
		Assert.Equal("tex2", Picture());
		Do("wait 1");
		Assert.Equal("tex3", Picture());
		Do("axis Horizontal 1");
		Do("wait 1");
		Assert.Equal(4, At("flyingManD").x);
		Assert.Equal(4, At("flyingMan2D").x);
		Assert.Equal(4, At("flyingMan3D").x);
		Do("axis Horizontal -1");
		Do("wait 0.4");
		Do("axis Horizontal 0");
		Do("wait 8.1");
		Assert.Equal("tex1", Picture());
		Do("wait 2.5");
		Assert.True(Shows("Move to Up and Down."));
		Assert.Equal("tex4", Picture());
		Do("wait 12.5");
		Assert.True(Shows("Let's collect coins for a good thing!"));
		Assert.Equal("tex6", Picture());
		Assert.Equal(3, Count("coinD(Clone)"));
		float ground = At("jimenD").z;
		output.GetStringBuilder().Clear();
		Do("wait 3");
		Sounded("sound SEcoinD play");
		// Three seconds are expected to take the ground 45 lower in z, with the two ground pieces
		// kept 100 apart.
		Assert.Equal(45, ground - At("jimenD").z, 2);
		Assert.Equal(100, Math.Abs(At("jimen2D").z - At("jimenD").z), 2);
		Do("wait 4");
		Assert.True(Shows("Will be strongly by Red Ball!"));
		Assert.Equal("tex7", Picture());
		Assert.Equal(3, Count("starD(Clone)"));
		Do("wait 5");
		Sounded("sound SEstarmanD play");
		Do("wait 2");
		Assert.True(Shows("Let's try to avoid other obstacles!!"));
		Click("BACK MENU");
		Assert.Equal("Menu", Engine.level);
	}

	[Fact]
	public void ARoundStartsScrollsSpawnsAndSteers() {
		Engine.Load("Menu");
		Do("wait 0.1");
		Click("EASY PLAY");
		Do("wait 0.5");
		Assert.True(GameObject.Find("sabCamera").camera.enabled);
		// Before PUSH START, the sub camera moves and nine dummy ground clones exist; starting
		// switches cameras and removes them.
		Assert.Equal(9, Count("jimenDamy(Clone)"));
		Vector3 orbit = At("sabCamera");
		Do("wait 0.5");
		Assert.NotEqual(orbit, At("sabCamera"));
		Click("PUSH START");
		Do("wait 0.1");
		Assert.True(GameObject.Find("mainCamera").camera.enabled);
		Assert.False(GameObject.Find("sabCamera").camera.enabled);
		Assert.Equal(0, Count("jimenDamy(Clone)"));
		Do("axis Horizontal 1");
		Do("axis Vertical 1");
		Do("wait 1.5");
		Assert.True(Shows("Score : 4"));
		Assert.True(GameObject.Find("flyingMan").transform.rotation.z < 0);
		// Full right and up for 1.5 s is expected to put the lead flyer at (4, 5.5, 5), with the
		// third flyer at the same x and y.
		Assert.Equal(new Vector3(4, 5.5f, 5), At("flyingMan"));
		Assert.Equal(4, At("flyingMan3").x);
		Assert.Equal(5.5f, At("flyingMan3").y);
		Assert.DoesNotContain(Engine.objects, o => o.name.EndsWith("(Clone)"));
		Do("wait 0.2");
		Assert.Contains(Engine.objects, o => o.name.EndsWith("(Clone)") && o.transform.position.z > 95);
	}

	[Fact]
	public void ACoinAddsFiftyAndTenBuyALifeBack() {
		StartRound();
		Meet(Obstacles().cube1Pf);
		Do("wait 1.5");
		Assert.Equal(2, gameController.flyNum);
		float count = gameController.count;
		Meet(Obstacles().coinPf);
		Sounded("sound SEcoin play");
		Assert.True(Shows("+50"));
		Assert.True(Shows("Coin : 1/10"));
		// The +50 adds 500 to count, and the range leaves up to 4 more for count's own change over
		// Meet's frames.
		Assert.InRange(gameController.count - count, 500, 504);
		for (int i = 0; i < 9; i++) Meet(Obstacles().coinPf);
		// The tenth coin turns ten coins into one more life, 2 to 3, and starts the coin count
		// over at 0.
		Assert.Equal(3, gameController.flyNum);
		Assert.Equal(0, gameController.coinGet);
		Assert.True(Shows("+1 Cube"));
		Sounded("sound SEflyup play");
	}

	[Fact]
	public void ACubeCostsALifeAndAStarMakesCubesHarmless() {
		StartRound();
		Meet(Obstacles().cube1Pf);
		Assert.Equal(2, gameController.flyNum);
		Assert.True(Shows("-1 Cube"));
		Sounded("sound SEflydown play");
		Assert.Equal(0, Count("cube1(Clone)"));
		UnityEngine.Object.Instantiate(Obstacles().starPf, new Vector3(0, 3, 6), Quaternion.identity);
		// Stops the frame the star is taken, so the countdown is read at its start: 10 shows and
		// 11 never does.
		for (int i = 0; i < 5 && gameController.flymanStar == 0; i++) Engine.Frame();
		Sounded("sound SEstarman play");
		Assert.True(Shows("10"));
		Assert.False(Shows("11"));
		Meet(Obstacles().cube1Pf);
		Assert.Equal(2, gameController.flyNum);
		Assert.Equal(0, Count("cube1(Clone)"));
		bool[] blinks = Enumerable.Range(0, 10).Select(i => { Engine.Frame(); return GameObject.Find("flyingMan").renderer.enabled; }).ToArray();
		Assert.Contains(true, blinks);
		Assert.Contains(false, blinks);
	}

	[Fact]
	public void GameOverBurstsSavesTheBestAndRetriesOrGoesBack() {
		StartRound();
		// Count 30000 is expected to be saved as a best of 3000 to 3010, a tenth of count plus its
		// growth before the end.
		gameController.count = 30000;
		for (int i = 0; i < 3; i++) Meet(Obstacles().cube1Pf);
		Assert.False(GameObject.Find("flyingMan").renderer.enabled);
		Do("wait 1.7");
		// 1.7 s after the last life, 77 burst pieces are expected, and ten seconds later some but
		// not all are gone.
		Assert.Equal(77, Count("baku(Clone)"));
		Do("wait 0.3");
		Assert.True(Shows("GAME OVER"));
		int score = int.Parse(PlayerPrefs.GetString("flymanHighscore").Split('/')[0]);
		Assert.InRange(score, 3000, 3010);
		Assert.True(Shows("Score : " + score));
		Assert.True(Shows("HighScore : " + score));
		Do("wait 10");
		Assert.InRange(Count("baku(Clone)"), 1, 76);
		Click("RETRY");
		Do("wait 0.1");
		Assert.Equal(0, Count("baku(Clone)"));
		Assert.True(Shows("PUSH START"));
		Assert.True(Shows("Score : 0"));
		Click("PUSH START");
		gameController.flyNum = 1;
		// Two cubes that touch the flyer in one frame take more than its last life.
		for (int i = 0; i < 2; i++) UnityEngine.Object.Instantiate(Obstacles().cube1Pf, new Vector3(0, 3, 6), Quaternion.identity);
		Do("wait 2.1");
		Click("BACK MENU");
		Do("wait 0.1");
		Assert.True(Shows("HighScore : " + score));
		// A best near 3000 on level 1 unlocks level 2, so three of the four locks remain.
		Assert.Equal(3, GUI.drawn.Count(d => d.text == "LOCK until ..."));
	}

	[Fact]
	public void ALevelUnlocksAtThreeThousandOnTheLevelBefore() {
		Program.Platform("Android");
		PlayerPrefs.SetString("flymanHighscore", "2999/0/0/0/0");
		Engine.Load("Menu");
		Do("swipe 600 200");
		Do("wait 1");
		Click("NORMAL PLAY");
		Do("wait 0.1");
		// 2999 on level 1 leaves NORMAL PLAY locked, so the click changes neither level nor stored
		// part.
		Assert.Equal("Menu", Engine.level);
		Assert.Equal(0, PlayerPrefs.GetInt("flymanNowpart"));

		PlayerPrefs.SetString("flymanHighscore", "3000/0/0/0/0");
		Engine.Load("Menu");
		Do("swipe 600 200");
		Do("wait 1");
		Click("NORMAL PLAY");
		Assert.Equal("Main", Engine.level);
		Assert.Equal(2, PlayerPrefs.GetInt("flymanNowpart"));
	}

	[Fact]
	public void AScoreReplacesOnlyItsOwnLevelsBestWhenBetter() {
		PlayerPrefs.SetString("flymanHighscore", "100/200/300/400/500");
		// Part 3 selects the third slash-separated best: 3500 is saved as 350 over 300, while a
		// later 2500 (250) is below 350 and changes nothing.
		PlayerPrefs.SetInt("flymanNowpart", 3);
		Engine.Load("Main");
		Do("wait 0.1");
		Click("PUSH START");
		gameController.count = 3500;
		gameController.flyNum = 0;
		Do("wait 2.1");
		Assert.Equal("100/200/350/400/500", PlayerPrefs.GetString("flymanHighscore"));
		Click("RETRY");
		Do("wait 0.1");
		Click("PUSH START");
		gameController.count = 2500;
		gameController.flyNum = 0;
		Do("wait 2.1");
		Assert.Equal("100/200/350/400/500", PlayerPrefs.GetString("flymanHighscore"));
		Assert.True(Shows("HighScore : 350"));
	}

	[Fact]
	public void CoinsPastTenGiveAHundredAndLivesStopAtThree() {
		StartRound();
		// With ten coins already held, a coin is expected to give +100 (1000 in count) and no
		// life, since lives stay at 3.
		gameController.coinGet = 10;
		float count = gameController.count;
		Meet(Obstacles().coinPf);
		Assert.InRange(gameController.count - count, 1000, 1004);
		Assert.True(Shows("+100"));
		Assert.Equal(10, gameController.coinGet);
		Assert.Equal(3, gameController.flyNum);
	}

	[Fact]
	public void AStarEndsAfterTenSeconds() {
		StartRound();
		gameController.timing = 1000;
		// The star taken during Meet is expected to still be on after 9.9 s and off by 10.2 s,
		// after which a cube costs a life again.
		Meet(Obstacles().starPf);
		Do("wait 9.8");
		Assert.Equal(1, gameController.flymanStar);
		Do("wait 0.3");
		Assert.Equal(0, gameController.flymanStar);
		Sounded("sound SEstarman stop");
		Meet(Obstacles().cube1Pf);
		Assert.Equal(2, gameController.flyNum);
	}

	[Fact]
	public void TheGroundWrapsFromBelowMinusFiftyTo150WithItsFollower() {
		StartRound();
		Do("wait 1.5");
		// The pieces are expected to stay 100 apart; once the first drops below -50 it jumps to
		// near 150, so the gap reads -100.
		Assert.Equal(100, At("jimen2").z - At("jimen").z, 3);
		Do("wait 0.2");
		Assert.InRange(At("jimen").z, 140, 150);
		Assert.Equal(-100, At("jimen2").z - At("jimen").z, 3);
	}

	// Plays 100 seconds with lives to spare and gives the names of all that was in the level.
	static HashSet<string> Watch() {
		HashSet<string> seen = new HashSet<string>();
		// A thousand lives keep the round going for all 5000 frames, 100 s at 0.02 s each.
		gameController.flyNum = 1000;
		for (int i = 0; i < 5000; i++) {
			Engine.Frame();
			seen.UnionWith(Engine.objects.Select(o => o.name));
		}
		return seen;
	}

	[Fact]
	public void EachLevelDrawsFromItsOwnNumberOfPatterns() {
		StartRound();
		HashSet<string> seen = Watch();
		// In 100 s, level 1 is expected to spawn up to cube5 but never cube6, and level 5 to reach
		// cube9.
		Assert.Contains("cube5(Clone)", seen);
		Assert.DoesNotContain("cube6(Clone)", seen);

		PlayerPrefs.SetInt("flymanNowpart", 5);
		Engine.Load("Main");
		Do("wait 0.1");
		Click("PUSH START");
		Assert.Contains("cube9(Clone)", Watch());
	}
}
