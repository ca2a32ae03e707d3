/*
 * Each test opens a scene with Program.Open, feeds typed commands through Run and checks the
 * printed text: "scene", "sound" and "animation" lines from the engine, plus what "look" lists.
 * The constructor resets the saved control mode and speed before each test, because PlayerPrefs
 * live in a file that outlasts a test. Drop puts copies of the scene's own prefabs 1.5 units above
 * the basket, so a catch comes within a short wait.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Drives the game through Play's scenes and command language, as its user does. The engine's
// state is shared, so all tests stand in this one class and run one after another.
public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.SetInt("play", 0);
		PlayerPrefs.SetFloat("speed", 15);
	}

	/// <summary>
	/// Console stays redirected after Run returns, so what Program.Open prints goes to the previous
	/// writer and never shows in a later result.
	/// </summary>
	static string Run(params string[] commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		foreach(var command in commands)
			Program.Command(command);
		return output.ToString();
	}

	// Drops one of the scene's own prefabs right above the basket, as the spawner would.
	static void Drop(int prefab, int count = 1)
	{
		// A negative index drops the bomb; 0 to 10 are fruits and 11 the fruit basket. Unlike the
		// prefab, each copy joins Engine.objects through the GameObject constructor.
		var spawner = (SpawnerScript)GameObject.Find("Spawner").GetComponent(typeof(SpawnerScript));
		for(int i = 0; i < count; i++)
			UnityEngine.Object.Instantiate(prefab < 0 ? spawner.bomb : spawner.eggPrefab[prefab], new Vector3(0, -1.5f, 0), Quaternion.identity);
	}

	[Fact]
	public void MainMenuShowsInstructionsAndStartsTheGame()
	{
		Program.Open("MainMenu");
		var menu = Run("look");
		Assert.Contains("button play 280,380 145x145", menu);
		Assert.Contains("button exit 635,380 145x145", menu);
		Assert.Contains("label \"Missing 3 fruits will finish the game\"", Run("click 500 450", "look"));
		Assert.Contains("button help", Run("click 100 700", "look"));
		var game = Run("click 350 450", "look");
		Assert.Contains("scene CollectFruits", game);
		Assert.Contains("object Bucket 0,-3,0", game);
	}

	[Fact]
	public void SettingsDoneSavesTiltAndSpeedThatMoveTheBasket()
	{
		Program.Open("Settings");
		// The two clicks at 730 570 each add 1, taking speed from 15 to 17.
		Assert.Contains("scene MainMenu", Run("click 200 380", "click 730 570", "click 730 570", "click 980 50"));
		Assert.Equal(1, PlayerPrefs.GetInt("play", 0));
		Assert.Equal(17, PlayerPrefs.GetFloat("speed", 0));

		Program.Open("CollectFruits");
		// Tilt 0.1 at speed 17 moves 0.1 × 17 × 0.02 = 0.034 a frame, and 50 frames give 1.7. The
		// touch that follows leaves the bucket there, since tilt control is on.
		Assert.Contains("object Bucket 1.7,-3,0", Run("tilt 0.1", "wait 1", "tilt 0", "touch 100 100", "look"));
		// Tilt 1 for 50 frames would carry it 17 units, so it stops at the 2.3 clamp, and the
		// trigger follows its parent.
		Assert.Contains("object EggCollider 2.3,-3,0", Run("tilt 1", "wait 1", "look"));
	}

	[Fact]
	public void SettingsBackKeepsTheSavedChoice()
	{
		Program.Open("Settings");
		Run("click 200 380", "click 730 570", "click 50 50");
		Assert.Equal(0, PlayerPrefs.GetInt("play", 1));
		Assert.Equal(15, PlayerPrefs.GetFloat("speed", 0));
	}

	[Fact]
	public void TouchMovesTheBasketAndTiltDoesNot()
	{
		Program.Open("CollectFruits");
		var moved = Run("tilt 1", "wait 0.5", "touch 640 100", "look");
		// 1.67 is the world x the stub camera gives for screen x 640: (640 / 1024 − 0.5) × 10 ×
		// 1024 / 768; 384 mirrors it at −1.67.
		Assert.Contains("object Bucket 1.67,-3,0", moved);
		Assert.Contains("object EggCollider 1.67,-3,0", moved);
		Assert.Contains("object Bucket -1.67,-3,0", Run("touch 384 100", "tilt 0", "look"));
	}

	[Fact]
	public void CatchesScoreOneForAFruitAndTenForAFruitBasket()
	{
		Program.Open("CollectFruits");
		// A reach of 0.75 between the fruit and the trigger means the catch registers once the
		// fruit is below y −2.25.
		Drop(0);
		var fruit = Run("wait 0.5", "look");
		Assert.Contains("sound normal_fruit", fruit);
		Assert.Contains("label \"Score: 1\"", fruit);
		Assert.Contains("label \"+1\"", fruit);
		Drop(11);
		var basket = Run("wait 0.5", "look");
		Assert.Contains("sound fruit_basket", basket);
		Assert.Contains("label \"Score: 11\"", basket);
		Assert.Contains("label \"+10\"", basket);
		// Each popup lasts one second, so none is left 1.5 s later.
		Assert.DoesNotContain("\"+", Run("wait 1.5", "look"));
	}

	[Fact]
	public void FruitsFallFasterAsTheLevelRises()
	{
		Program.Open("CollectFruits");
		SpawnerScript.speed = 5;
		Drop(0);
		// From rest, gravity alone moves a body only about 0.22 units in these 10 frames, short of
		// the 0.75 it needs to reach the trigger.
		Assert.Contains("sound normal_fruit", Run("wait 0.2"));
	}

	[Fact]
	public void BonusFiresOnlyOnceTheScoreIsOverFifty()
	{
		Program.Open("CollectFruits");
		// Five baskets make exactly 50, which must not fire the bonus; the next fruit makes 51.
		Drop(11, 5);
		Assert.DoesNotContain("sound excel", Run("wait 0.5"));
		Drop(0);
		var bonus = Run("wait 0.5", "look");
		Assert.Contains("sound excel", bonus);
		Assert.Contains("label \"Excellent!\"", bonus);
		Assert.DoesNotContain("Excellent!", Run("wait 1.5", "look"));
	}

	[Fact]
	public void BombBreaksTheBasketAndAgainStartsANewGame()
	{
		Program.Open("CollectFruits");
		Drop(-1);
		var hit = Run("wait 1.5");
		Assert.Contains("animation Bucket_Ani", hit);
		Assert.DoesNotContain("scene Loser", hit);
		Assert.Contains("scene Loser", Run("wait 1"));
		var again = Run("click 500 40", "wait 0.1", "look");
		Assert.Contains("label \"Score: 0\"", again);
		Assert.Equal(6, again.Split('\n').Count(l => l.StartsWith("object ")));
	}

	[Fact]
	public void ThreeMissedFruitsEndTheGame()
	{
		Program.Open("CollectFruits");
		// 8 s is 400 frames. No "animation" line means the game ended on misses, not on a bomb.
		var missed = Run("wait 8");
		Assert.Contains("scene Loser", missed);
		Assert.DoesNotContain("animation", missed);
	}
}
