// The title screen (00_title): music, Play, Buy and the instruction panel, run as the scene joins them.
using UnityEngine;
using Xunit;

public class TitleTests
{
	[Fact]
	public void MusicIsNotRestartedWhenItsClipAlreadyPlays()
	{
		Host.Start("00_title");
		Player.Run(0.5f);
		Application.LoadLevel("00_title");
		Player.Run(0.5f);
		Assert.Equal(2, Count("scene loaded 00_title"));
		// Both loads ran, yet the looping music was logged once.
		Assert.Equal(1, Count("sound title_music (loop)"));
		Assert.True(Toolbox.Instance.musicAudioSource.isPlaying);
	}

	[Fact]
	public void PlayShowsThePressedImageClicksAndLoadsTheFirstPage()
	{
		Host.Start("00_title");
		Player.Press(Host.Point("Play"));
		Player.Frame();
		Assert.Equal("title_play_pressed", GameObject.Find("Play").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, Count("sound click"));
		Assert.Equal(0, Count("load level 01_scene"));
		// the fade begun on the press is seen to its end before the page loads
		Player.Release();
		Player.Frame();
		Assert.Equal(0, Count("load level 01_scene"));
		Player.Run(1f);
		Assert.Equal(1, Count("load level 01_scene"));
	}

	[Fact]
	public void BuySummonsTheInstructionInFrontOfThePayWallWhichCatchesTheTapsAfterIt()
	{
		Host.Start("00_title");
		Host.Tap("Buy");
		Player.Run(1f);
		InstructionPanel panel = GameObject.Find("InstructionPanel").GetComponent<InstructionPanel>();
		Assert.True(panel.isActive);
		Assert.Equal(1, Count("sound title_buy"));
		// The first tap only dismisses the panel, and the pay wall then takes the taps meant for
		// Play.
		Host.Tap("Play");
		Player.Run(1f);
		Assert.False(panel.isActive);
		Assert.Equal(GameObject.Find("PayWall").collider2D, Player.HitTest(Host.Point("Play")));
		Host.Tap("Play");
		Player.Run(0.5f);
		Assert.Equal(0, Count("load level 01_scene"));
	}

	[Fact]
	public void InstructionPanelBlocksUntilATapDismissesItAndItsButtonSummonsItAgain()
	{
		Host.Start("00_title");
		InstructionPanel panel = GameObject.Find("InstructionPanel").GetComponent<InstructionPanel>();
		// the title's panel waits for its button: nothing is blocked before
		Assert.False(InstructionPanel.isBlocked());
		Host.Tap("uiButtonInstruction");
		Player.Run(1f);
		Assert.True(panel.isActive);
		Assert.True(InstructionPanel.isBlocked());
		Host.Tap("InstructionPanel");
		Player.Run(1f);
		Assert.False(panel.isActive);
		Assert.False(InstructionPanel.isBlocked());
		Assert.False(GameObject.Find("BlackScreen"));
		Host.Tap("uiButtonInstruction");
		Player.Run(1f);
		Assert.True(panel.isActive);
		// Summoning the panel again replays its sound.
		Assert.Equal(2, Count("sound title_buy"));

		// a new instruction for a panel that is down comes up with its text and its sound
		Host.Tap("InstructionPanel");
		Player.Run(1f);
		panel.SetInstruction(new InstructionSet { stringID = StringIDs.minigame6_instruction, soundID = SoundIDs.minigame6_instruction });
		Player.Run(1f);
		Assert.True(panel.isActive);
		Assert.Equal(1, Count("sound minigame6_instruction"));
		Assert.Equal(Toolbox.Instance.GetResourceString(StringIDs.minigame6_instruction), GameObject.Find("InstructionText").GetComponent<TextMesh>().text);
	}
}
