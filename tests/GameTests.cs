/*
 * Drives the game through Program.Command just as console input would, then reads objects back
 * through GameObject.Find, so only active objects count as shown. A load or tap runs one 0.02 s
 * frame, and wait advances whole frames, so the timings in asserts count frames.
 * TriggerScript.val, PlayerPrefs and the engine's objects, timers and clock are all static, so
 * tests that count steps reset val first, and parallel runs are turned off.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes as a person does, through the example's command method.
public class GameTests
{
	static void Play(params string[] lines)
	{
		foreach (string line in lines)
		{
			Program.Command(line);
		}
	}

	/// <summary>
	/// Both ends are inclusive, so Tap("item", 0, 8) sends nine taps, item0 to item8, each running
	/// one frame.
	/// </summary>
	static void Tap(string list, int from, int to)
	{
		for (int i = from; i <= to; i++)
		{
			Play("tap " + list + i);
		}
	}

	/// <summary>
	/// Gives false both for an object that does not exist and for one that is inactive, since Find
	/// skips inactive objects.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// Throws NullReferenceException when the object is missing or inactive, which fails the test
	/// at that line.
	/// </summary>
	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static float X(string name)
	{
		return GameObject.Find(name).transform.localPosition.x;
	}

	[Fact]
	public void Scene1ShowsTheOrderedCakeAndOneCharacter()
	{
		Play("load Scene1");
		// char_value and cake_value are statics of Scene1 read after loading, so the asserts
		// follow whatever values they hold.
		Assert.True(Shown("listofchar" + Scene1.char_value));
		Assert.False(Shown("listofchar" + (1 - Scene1.char_value)));
		Assert.Equal("cake" + Scene1.cake_value, Get<SpriteRenderer>("listofthings0").sprite.name);
		Assert.True(Shown("listofthings1"));
	}

	[Fact]
	public void PoppingTheBubbleLoadsScene2WithTheSameCharacter()
	{
		Play("load Scene1", "tap listofthings3");
		Assert.True(Get<ParticleSystem>("listofthings4").isPlaying && Get<ParticleSystem>("listofthings6").isPlaying);
		Assert.True(Get<AudioSource>("listofthings5").isPlaying && Get<AudioSource>("listofthings7").isPlaying);
		// The tap's frame plus 45 frames makes 0.92 s, and the scene is still Scene1. Five more
		// frames reach 1.02 s, by which time Scene2 has loaded.
		Play("wait 0.9");
		Assert.True(Shown("Scene1"));
		Play("wait 0.1");
		Assert.True(Shown("Scene2"));
		Assert.True(Shown("listofchar" + Scene1.char_value));
		Assert.False(Shown("listofchar" + (1 - Scene1.char_value)));
	}

	[Fact]
	public void Scene2MachineCountsEachItemOnceAndHandsOffToScene4()
	{
		TriggerScript.val = 0;
		Play("load Scene2");
		Tap("item", 0, 8);
		Assert.True(Get<AudioSource>("listofthing11").isPlaying);
		// item0's collider went off on its first tap, so this tap sends nothing, and val must
		// still read 10.
		Play("tap item0");
		Assert.Equal(10, TriggerScript.val);
		Play("wait 6");
		Assert.True(Shown("listofthing5") && Shown("listofthing1"));
		// Exact float compares work because the tween stub ends by setting x to its target
		// exactly.
		Assert.Equal(3.95f, X("listofthing4"));
		Assert.Equal(-3.95f, X("listofthing16"));
		Assert.Equal(2.3f, X("listofthing17"));
		Assert.False(Shown("listofbtn0"));
		Assert.True(Get<SpriteRenderer>("listofthing8").enabled);

		Tap("item", 9, 12);
		Assert.True(Get<SpriteRenderer>("listofthing13").enabled);
		Play("tap listofbtn1");
		Assert.True(Shown("listofthing0") && Shown("listofthing3"));
		Assert.True(Get<SpriteRenderer>("listofthing9").enabled);

		Play("tap item13");
		Assert.Equal(0, TriggerScript.val);
		Assert.Equal(1, PlayerPrefs.GetInt("s2btn"));
		Assert.False(Shown("listofthing18"));
		Play("wait 2");
		Assert.True(Shown("Scene4"));

		// PlayerPrefs keeps s2btn across the reload, so this run of Scene2 sees the 1 stored
		// above.
		Play("load Scene2");
		Vector2 position = GameObject.Find("listofthing10").transform.localPosition;
		Assert.Equal((508f, -257f), (position.x, position.y));
	}

	[Fact]
	public void Scene4TrayBringsTheFruitAndTheChosenFruitIsShown()
	{
		TriggerScript.val = 0;
		Play("load Scene4");
		Tap("listofbc_false", 0, 5);
		Play("wait 3");
		Assert.Equal(3.38f, X("fruitesObj"));
		Assert.True(Get<AudioSource>("listofthing2").isPlaying);

		Play("tap fruitebtn");
		Assert.False(Shown("fruitebtn"));
		Assert.True(Shown("fruiteObj"));
		Assert.Equal(9, TriggerScript.val);
		Play("wait 3.5");
		Assert.Equal(12.43f, X("fruitesObj"));

		Play("tap fruit1");
		Assert.False(Shown("fruiteObj"));
		Assert.True(Get<ParticleSystem>("listoffruite_par1").isPlaying);
		Assert.Equal("fruit1", Get<SpriteRenderer>("listofbc_true2").sprite.name);
		Assert.Equal("sp2fruit1", Get<SpriteRenderer>("listofthings2").sprite.name);
		Play("wait 2.7");
		Assert.True(Get<SpriteRenderer>("listofbc_true2").enabled);
		Assert.True(Get<BoxCollider>("listofbc_true2").enabled);
		Assert.True(Get<Scale_script>("listofbc_true2").enabled);
		Vector2 scale = GameObject.Find("listofbc_true2").transform.localScale;
		Play("wait 0.1");
		// 0.1 s is five frames, which moves the sine in Scale_script by 0.6 radians, so the pulsed
		// scale must differ.
		Assert.NotEqual(scale.x, GameObject.Find("listofbc_true2").transform.localScale.x);
	}

	[Fact]
	public void Scene4FruitButtonFreezesTheSlidingTray()
	{
		TriggerScript.val = 0;
		Play("load Scene4");
		Tap("listofbc_false", 0, 5);
		// The button is tapped 2.5 s into the tray's slide. A stopped tween no longer updates, so
		// x must hold still short of the target.
		Play("wait 2.5", "tap fruitebtn");
		float x = X("fruitesObj");
		Play("wait 1");
		Assert.True(x < 3.38f);
		Assert.Equal(x, X("fruitesObj"));
	}

	[Fact]
	public void Scene4NextButtonLoadsScene3()
	{
		// nxt_fun runs during the tap, and that single frame ends by loading Scene3, so no wait is
		// needed.
		Play("load Scene4", "tap listofthing3");
		Assert.True(Shown("Scene3"));
	}

	[Fact]
	public void Scene3MixerStartsOnlyOnceTheTrayArrives()
	{
		Play("load Scene3");
		Assert.Equal("base" + Scene1.cake_value, Get<SpriteRenderer>("listofthings5").sprite.name);
		Assert.Equal("shape" + Scene1.cake_value, Get<SpriteRenderer>("listofthings6").sprite.name);
		Play("tap listofthings0");
		Assert.False(Get<ParticleSystem>("listofthings8").isPlaying);

		Play("wait 3");
		Assert.Equal(7.92f, X("listofthings4"));
		Assert.True(Get<SpriteRenderer>("listofthings7").enabled);
		Assert.False(Get<AudioSource>("listofthings10").isPlaying);
		Assert.False(Get<Animator>("listofwheel0").enabled);

		Play("tap listofthings0");
		Assert.True(Get<ParticleSystem>("listofthings8").isPlaying && Get<ParticleSystem>("listofthings9").isPlaying);
		Assert.True(Shown("listofthings1"));
		Assert.True(Get<Animator>("listofthings2").enabled && Get<Animator>("listofthings3").enabled);

		Play("tap listofthings1", "wait 4");
		Assert.False(Get<ParticleSystem>("listofthings8").isPlaying);
		Assert.Equal(15.85f, X("listofthings4"));
		Assert.Equal(1, PlayerPrefs.GetInt("s3btn"));
		Play("wait 0.5");
		Assert.True(Shown("Scene5"));
	}

	[Fact]
	public void Scene5DoorAndMachineTakeTurns()
	{
		Play("load Scene5");
		Assert.Equal("body" + Scene1.cake_value, Get<SpriteRenderer>("listofthings14").sprite.name);
		Assert.Equal("mix2_" + Scene1.cake_value, Get<SpriteRenderer>("listofthings17").sprite.name);

		Play("tap listofthings1");
		Assert.True(Shown("listofthings2") && !Shown("listofthings3"));
		Play("tap listofthings0");
		Assert.True(Shown("listofthings3") && !Shown("listofthings2"));
		Assert.True(Get<SpriteRenderer>("listofthings11").enabled);
		Assert.True(Get<BoxCollider>("listofthings4").enabled);
		Assert.False(Get<Animator>("listofthings5").enabled);

		Play("tap listofthings6");
		Assert.True(Shown("listofthings9") && !Shown("listofthings8"));
		Assert.True(Get<Animator>("listofthings5").enabled);
		Play("tap listofthings7");
		Assert.True(Shown("listofthings8") && !Shown("listofthings9"));
		Assert.False(Get<Animator>("listofthings5").enabled);
		Assert.True(Get<SpriteRenderer>("listofthings13").enabled);
	}
}
