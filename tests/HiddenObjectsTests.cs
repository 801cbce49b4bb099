/*
 * Plays the hidden-objects game. Begin resets the static penalty timer, starts the scene, taps the
 * instructions away and returns the GameManager, whose AllObjects and ChosenSprite tell the tests
 * what is hidden and what is asked for. Taps are sent by object name or as "x,y" points. The
 * asserted sounds, sprites and log lines then show finds, wrong taps, the tap block and the reward
 * screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Hidden objects (01_scene_game) and the reward screen, played through the scene stand-in.
public class HiddenObjectsTests
{
	static Game01_GameManager Begin()
	{
		Game01_PenaltyText.blockTime = 0f;	// a static: as when the app starts, not left from another test
		Host.Start("01_scene_game");
		Player.Run(1f);
		Host.Tap("InstructionPanel");
		Player.Run(2.5f);
		return Host.Find("GameManager").GetComponent<Game01_GameManager>();
	}

	[Fact]
	public void FindingAllFiveShowsTheRewardAndATapRestarts()
	{
		Game01_GameManager manager = Begin();
		// The five hidden objects must sit on five different markers out of Place01 to Place16,
		// each with its own sprite.
		Vector3[] places = Enumerable.Range(1, 16).Select(i => GameObject.Find("Place" + i.ToString("00")).transform.position).ToArray();
		Assert.Equal(5, manager.AllObjects.Select(o => o.transform.Find("Sprite").GetComponent<SpriteRenderer>().sprite.name).Distinct().Count());
		Assert.Equal(5, manager.AllObjects.Select(o => o.transform.position).Distinct().Count());
		Assert.All(manager.AllObjects, o => Assert.Contains(o.transform.position, places));

		for (int found = 1; found <= 5; found++)
		{
			string asked = manager.ChosenSprite.name;
			Assert.Equal(asked, GameObject.Find("hintSprite").GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(1, Count("sound " + Game01_GameManager.getSoundIdByName(asked)));
			Host.Tap(asked);
			Player.Run(3f);
			Assert.Equal(5 - found, GameObject.FindGameObjectsWithTag("Grandma").Length);
			// Circles are ticked from the last down: the first find ticks Circle5 and the fifth
			// ticks Circle1.
			Assert.Equal("circle_ticked", GameObject.Find("Circle" + (6 - found)).GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(found, Count("sound g1_circle"));
		}
		Assert.Equal(0, Count("sound g1_bad_click"));
		Assert.Equal(1, Count("sound minigame1_bravo"));
		Assert.Equal(1, Count("sound fanfare"));
		GameObject reward = GameObject.Find("RewardTest(Clone)");
		Sprite congrats = GameObject.Find("Congrats").GetComponent<SpriteRenderer>().sprite;
		Assert.Equal(new[] { "congrats", "200" }, new[] { congrats.texture.name, congrats.pixelsPerUnit.ToString() });
		int stars = reward.transform.childCount;
		Player.Run(2f);
		// Stars keep being added to the reward after it appears, at least three more children
		// within 2 s.
		Assert.True(reward.transform.childCount >= stars + 3);
		System.Func<bool> celebrating = () => Toolbox.Instance.GetComponents<AudioSource>().Any(a => a.isPlaying && a.loop && a.clip.name == "celebration_loop");
		Assert.True(celebrating());

		// The point 0.3,0 counts as a wrong tap during play; on the reward screen it restarts the
		// game and ends the looping celebration.
		Host.Tap("0.3,0");
		Player.Run(1.5f);
		Assert.True(Logged("load level 01_scene_game"));
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("Grandma").Length);
		Assert.Null(GameObject.Find("RewardTest(Clone)"));
		Assert.False(celebrating());
	}

	[Fact]
	public void TenQuickWrongTapsBlockTapsForFiveSecondsWithACountdown()
	{
		Game01_GameManager manager = Begin();
		string asked = manager.ChosenSprite.name;
		for (int i = 0; i < 9; i++) Host.Tap("0.3,0");
		Assert.Equal(0, Count("log: BadClick - BLOCK"));
		Host.Tap("0.3,0");
		Assert.Equal(10, Count("sound g1_bad_click"));
		Assert.Equal(1, Count("log: BadClick - BLOCK"));
		Assert.True(GameObject.Find("PenaltySeconds").renderer.enabled);
		Assert.Equal(1, Count("sound minigame1_not_so_fast"));
		Assert.Equal(1, Count("sound g1_clock"));

		// While blocked, neither a wrong tap nor the asked object registers: the bad-click count
		// stays at 10 and nothing is found.
		Host.Tap("0.3,0");
		Host.Tap(asked);
		Assert.Equal(10, Count("sound g1_bad_click"));
		Assert.Equal(0, Count("sound g1_found"));
		Player.Run(4.5f);
		// The counter sprites set after the BLOCK log line run from penalty5 down to penalty1.
		// Half a second later the counter hides and taps count again.
		Assert.Equal(new[] { "penalty5", "penalty4", "penalty3", "penalty2", "penalty1" },
			Player.Lines.SkipWhile(l => !l.Contains("BLOCK")).Where(l => l.Contains("sprite PenaltySeconds = ")).Select(l => l.Split(' ').Last()).ToArray());
		Player.Run(0.5f);
		Assert.False(GameObject.Find("PenaltySeconds").renderer.enabled);
		Host.Tap(asked);
		Assert.Equal(1, Count("sound g1_found"));
	}

	[Fact]
	public void WrongTapsSpreadOverMoreThanTenSecondsDoNotBlock()
	{
		Begin();
		// The taps are 1.2 s apart, so any ten of them span 9 x 1.2 = 10.8 s, more than ten
		// seconds.
		for (int i = 0; i < 12; i++) { Host.Tap("0.3,0"); Player.Run(1.2f); }
		Assert.Equal(12, Count("sound g1_bad_click"));
		Assert.Equal(0, Count("log: BadClick - BLOCK"));
	}
}
