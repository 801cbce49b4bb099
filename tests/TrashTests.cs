/*
 * Drives the trash-sorting scene by dragging pieces onto cans and reading the player's log. Begin
 * starts the scene, taps its instruction panel away and returns the manager, whose TrashNumber
 * counts the pieces still to sort. Pieces finds the tagged pieces of one TrashType. Name gives the
 * sprite name that Host.Drag grabs, and Cans maps types 1 to 3 to their can. Type 4 pieces carry
 * the Trash tag but have no can.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Trash sorting (06_scene_game), played through the scene stand-in.
public class TrashTests
{
	/// <summary>
	/// Index 0 is unused so that a piece's TrashType indexes its can directly.
	/// </summary>
	static readonly string[] Cans = { null, "TrashcanPaper", "TrashcanPlastic", "TrashcanGlass" };

	static Game06_Game_Manager Begin()
	{
		Host.Start("06_scene_game");
		Player.Run(1f);
		Host.Tap("InstructionPanel");
		Player.Run(1f);
		return Host.Find("GameManager").GetComponent<Game06_Game_Manager>();
	}

	static Game06_Trash[] Pieces(int type)
	{
		// This searches anew on every call, so a sorted piece that has been destroyed drops out of
		// the result.
		return GameObject.FindGameObjectsWithTag("Trash").Select(g => g.GetComponent<Game06_Trash>()).Where(t => t.TrashType == type).ToArray();
	}

	static string Name(Game06_Trash t) { return t.transform.Find("Sprite").GetComponent<SpriteRenderer>().sprite.name; }

	[Fact]
	public void SortingEveryPieceIntoItsCanShowsTheRewardAndATapRestarts()
	{
		Game06_Game_Manager manager = Begin();
		int sortable = Pieces(1).Length + Pieces(2).Length + Pieces(3).Length;
		// Each of the four types has four or five pieces, yet only types 1 to 3 count toward
		// TrashNumber.
		Assert.All(new[] { 1, 2, 3, 4 }, k => Assert.InRange(Pieces(k).Length, 4, 5));
		Assert.Equal(sortable, manager.TrashNumber);
		for (int type = 1; type <= 3; type++)
			foreach (Game06_Trash piece in Pieces(type))
			{
				int left = manager.TrashNumber;
				Host.Drag(Name(piece), Cans[type]);
				// The wait lets the piece's disposal finish; Unity's overloaded == makes a
				// destroyed component compare equal to null.
				Player.Run(1.3f);
				Assert.True(piece == null);
				Assert.Equal(left - 1, manager.TrashNumber);
			}
		Assert.Equal(0, Pieces(1).Length + Pieces(2).Length + Pieces(3).Length);
		Assert.Equal(sortable, Count("anim Sprite Game06_TrashRotation"));
		Assert.Equal(sortable, Count("sound g6_paper") + Count("sound g6_plastic") + Count("sound g6_glass"));
		Assert.True(manager.GameEnded);
		Assert.Equal(1, Count("sound minigame6_bravo"));
		Assert.NotNull(GameObject.Find("RewardTest(Clone)"));

		// A tap after the reward reloads the scene.
		Host.Tap("0,0");
		Player.Run(1.5f);
		Assert.True(Logged("load level 06_scene_game"));
	}

	[Fact]
	public void AWrongCanShowsItsMessageReadsItsKindAndThePieceFliesBack()
	{
		Game06_Game_Manager manager = Begin();
		int left = manager.TrashNumber;
		string[] kinds = { null, "paper", "plastic", "glass" };
		foreach (int[] move in new[] { new[] { 2, 1 }, new[] { 1, 2 }, new[] { 1, 3 } })
		{
			Game06_Trash piece = Pieces(move[0])[0];
			Vector3 start = piece.transform.position;
			// The message object's name is built from the can's kind, so plastic gives
			// GUI_NotPlastic.
			GUIText message = GameObject.Find("GUI_Not" + char.ToUpper(kinds[move[1]][0]) + kinds[move[1]].Substring(1)).guiText;
			Host.Drag(Name(piece), Cans[move[1]]);
			Assert.True(message.enabled);
			Assert.Equal(1, Count("sound minigame6_" + kinds[move[1]]));
			Player.Run(1f);
			Assert.Equal(start, piece.transform.position);
			// The piece has flown back to where it started and is no longer flagged GoBack.
			Assert.False(piece.GoBack);
			Host.Tap("0,0");
			Assert.False(message.enabled);
		}
		Game06_Trash glass = Pieces(3)[0];
		Vector3 from = glass.transform.position;
		// A drop that misses every can: the piece returns, nothing is counted and no message is
		// shown.
		Host.Drag(Name(glass), "0,-1");
		Player.Run(1f);
		Assert.Equal(from, glass.transform.position);
		Assert.Equal(left, manager.TrashNumber);
		Assert.DoesNotContain(Player.Lines, l => l.Contains("shown GUI_NotTrash"));
	}

	[Fact]
	public void ASecondWrongCanIsReadInsteadOfTheFirst()
	{
		Begin();
		Host.Drag(Name(Pieces(2)[0]), Cans[1]);
		Host.Drag(Name(Pieces(1)[0]), Cans[2]);
		Player.Run(0.3f);
		// Each wrong-can sound was started once, but 0.3 seconds later only the second one is
		// still playing.
		string[] heard = Toolbox.Instance.GetComponents<AudioSource>().Where(s => s.isPlaying).Select(s => s.clip.name).ToArray();
		Assert.Equal(new[] { 1, 1 }, new[] { Count("sound minigame6_paper"), Count("sound minigame6_plastic") });
		Assert.Contains("minigame6_plastic", heard);
		Assert.DoesNotContain("minigame6_paper", heard);
	}

	[Fact]
	public void NonTrashCannotBeDragged()
	{
		Game06_Game_Manager manager = Begin();
		int left = manager.TrashNumber;
		Game06_Trash thing = Pieces(4)[0];
		Vector3 start = thing.transform.position;
		Host.Drag(Name(thing), "TrashcanPaper");
		Player.Run(1f);
		Assert.Equal(start, thing.transform.position);
		Assert.Equal(left, manager.TrashNumber);
		Assert.DoesNotContain(Player.Lines, l => l.Contains("shown GUI_"));
		// No kind's sound is played either.
		Assert.Equal(0, new[] { "paper", "plastic", "glass", "trash" }.Sum(k => Count("sound minigame6_" + k)));
	}
}
