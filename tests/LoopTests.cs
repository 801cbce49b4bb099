using System.Linq;
using UnityEngine;
using Xunit;

// The player loop running the game's own scripts as the scenes join them.
public class LoopTests
{
	[Fact]
	public void AStoryAnimalIdlesThenReactsToATap()
	{
		Host.Start("02_scene");
		Animation bird = Host.Find("Bird1").animation;
		Assert.True(bird.IsPlaying("Idle"));
		Host.Tap("Bird1");
		Assert.True(bird.IsPlaying("Interactive"));
		Assert.Contains(Player.Lines, l => l.EndsWith("anim Bird1 Interactive"));
	}

	[Fact]
	public void OnceClipsStopAndRewindWhileClampForeverKeepsItsTimePastTheEnd()
	{
		Host.Start("02_scene");
		Scene02_Mole moles = Host.Find("MoleMain").GetComponent<Scene02_Mole>();
		Animation mole = Host.Find("Mole1").animation;
		Assert.True(mole.IsPlaying("Enter"));
		Player.Run(0.9f);
		Assert.False(moles.Mole1Active);
		Player.Run(0.3f);
		Assert.True(moles.Mole1Active);
		Player.Run(5f);
		Assert.True(mole.IsPlaying("Idle"));
		Assert.InRange(mole["Idle"].time, 0f, mole["Idle"].length);
	}

	[Fact]
	public void ARestartReloadsTheSceneOnceItsFadeIsDone()
	{
		Host.Start("01_scene");
		Host.Tap("UI_Restart");
		Player.Run(0.5f);
		Assert.DoesNotContain(Player.Lines, l => l.EndsWith("load level 01_scene"));
		Player.Run(1f);
		Assert.Contains(Player.Lines, l => l.EndsWith("load level 01_scene"));
		Assert.Equal(2, Player.Lines.Count(l => l.EndsWith("scene loaded 01_scene")));
		Assert.Equal("01_scene", Application.loadedLevelName);
	}
}
