// Story pages 01-03 (issue 6): taps, the shoe and carrot drops, the narrated text and the page navigation, run
// through the pages' own scripts as the scene stand-ins join them.
using UnityEngine;
using Xunit;

public class Pages13Tests
{
	[Fact]
	public void TappingTheCatPlaysItsTongueAndSound()
	{
		Host.Start("01_scene");
		Assert.True(Host.Find("CAT2").animation.IsPlaying("Idle"));
		Host.Tap("CAT2");
		Assert.True(Host.Find("CAT2").animation.IsPlaying("Tongue"));
		Assert.True(Logged("sound cat_tongue"));
	}

	[Fact]
	public void TheDroppedShoeFliesBackWhenLetGoElsewhereAndReturnsToGrandma()
	{
		Host.Start("01_scene");
		Scene01 page = Host.Find("SceneManager").GetComponent<Scene01>();
		GameObject shoe = Host.Find("ShoeDrop");
		// The loose shoe starts inactive. After the tap on SHOE and 2.3 s, it can be dragged,
		// Barefoot is logged and Kapec_gora_lewy1 is hidden.
		Assert.False(shoe.activeSelf);
		Host.Tap("SHOE");
		Player.Run(2.3f);
		Assert.True(page.CanMoveShoe && shoe.activeSelf);
		Assert.True(Logged("Achievement unlocked: Barefoot"));
		Assert.False(Host.Find("Kapec_gora_lewy1").activeSelf);

		Vector3 start = shoe.transform.position;
		Host.Drag("ShoeDrop", "-2,1");
		// Right after a drag that ends away from SHOE, the shoe is still where it was let go;
		// within 1 s it is back at its start.
		Assert.NotEqual(start, shoe.transform.position);
		Player.Run(1f);
		Assert.Equal(start, shoe.transform.position);

		// Dropped on SHOE, the loose shoe goes away, Kapec_gora_lewy1 shows again, and both
		// ShoeDropped and CanMoveShoe are cleared.
		Host.Drag("ShoeDrop", "SHOE");
		Assert.False(shoe.activeSelf);
		Assert.True(Host.Find("Kapec_gora_lewy1").activeSelf);
		Assert.False(page.ShoeDropped || page.CanMoveShoe);
	}

	[Fact]
	public void TheCarrotFliesBackOrFeedsTheRabbit()
	{
		Host.Start("03_scene");
		GameObject carrot = Host.Find("Carrot");
		Vector3 start = carrot.transform.position;
		Host.Drag("Carrot", "0,2");
		Player.Run(1f);
		Assert.Equal(start, carrot.transform.position);
		// A drop at 0,2 feeds nobody: the carrot returns to its start and HasCarrot stays false.
		Assert.False(Host.Find("RabbitBMAIN").GetComponent<Scene03_RabbitB>().HasCarrot);

		Host.Drag("Carrot", "RabbitBMAIN");
		Assert.True(Host.Find("RabbitBMAIN").GetComponent<Scene03_RabbitB>().HasCarrot);
		Assert.False(carrot.activeSelf);
		Assert.True(Logged("anim RabbitBMAIN Carrot") && Logged("sound rabbit_gray_carrot2"));
		// The Eat clip is playing 1.1 s after the rabbit takes the carrot.
		Player.Run(1.1f);
		Assert.True(Host.Find("RabbitBMAIN").animation.IsPlaying("Eat"));
	}

	[Fact]
	public void TheNarrationHighlightsTheWordsAndTheNextPageLoads()
	{
		Host.Start("01_scene");
		TextMesh hilight = Host.Find("Hilight").GetComponent<TextMesh>();
		// At 8.7 s the narration is on word 10, "grandmother". One second later Story01Present is
		// set and SMALL plays Present.
		Player.Run(8.7f);
		Assert.Equal(10, (int)Host.Find("parchment").GetComponent<parchment_anim>().WordIndex);
		Assert.Equal("grandmother", hilight.text);
		Assert.False(Host.Find("SceneManager").GetComponent<Scene01>().Story01Present);
		Player.Run(1f);
		Assert.True(Host.Find("SceneManager").GetComponent<Scene01>().Story01Present);
		Assert.True(Logged("anim SMALL Present"));
		// By 25.7 s the highlight is blank and the parchment rolls back, yet page 01 stays loaded
		// until 1.5 s later.
		Player.Run(16f);
		Assert.Equal("", hilight.text);
		Assert.True(Logged("anim parchment test_parchment (backwards)"));
		Assert.Equal("01_scene", Application.loadedLevelName);
		Player.Run(1.5f);
		Assert.Equal("02_scene", Application.loadedLevelName);
	}

	[Fact]
	public void PreviousFromPageOneGoesToTheTitle()
	{
		Host.Start("01_scene");
		Player.Run(1.1f);
		Host.Tap("UI_Prev");
		Assert.True(Logged("anim parchment test_parchment (backwards)"));
		Player.Run(1.1f);
		Assert.True(Logged("load level 00_title"));
	}

	[Fact]
	public void BackFromAGameGoesToItsPage()
	{
		Host.Start("05_scene_game");
		// UI_Scene leads from a game back to its page, here from 05_scene_game to 05_scene.
		Host.Tap("UI_Scene");
		Player.Run(1.1f);
		Assert.Equal("05_scene", Application.loadedLevelName);
	}

	[Fact]
	public void TheMolesTakeTurns()
	{
		Host.Start("02_scene");
		Scene02_Mole moles = Host.Find("MoleMain").GetComponent<Scene02_Mole>();
		GameObject mole2 = Host.Find("Mole2");
		Assert.False(mole2.activeSelf);
		Assert.True(Host.Find("Mole1").animation.IsPlaying("Enter"));
		// Mole1 turns active between 0.9 and 1.1 s into its Enter, and then idles.
		Player.Run(0.9f);
		Assert.False(moles.Mole1Active);
		Player.Run(0.2f);
		Assert.True(moles.Mole1Active && !moles.Mole2Active && Host.Find("Mole1").animation.IsPlaying("Idle"));
		Host.Tap("Mole1");
		Assert.False(moles.Mole1Active);
		Player.Run(1.1f);
		Assert.True(mole2.activeSelf && Host.Find("Mole1").animation.IsPlaying("Under"));
		Player.Run(1.1f);
		Assert.True(moles.Mole2Active && !moles.Mole1Active);
		// A tap on Mole1 while Mole2 has the turn changes nothing.
		Host.Tap("Mole1");
		Assert.True(moles.Mole2Active);
		Host.Tap("Mole2");
		Player.Run(2.2f);
		Assert.True(moles.Mole1Active && !moles.Mole2Active);
		Assert.True(Logged("anim Mole1 Enter2"));
		Assert.Equal(3, Count("sound mole_dig_up"));
	}

	[Fact]
	public void TheHedgehogSwapsPlanesAndRunsWhenTapped()
	{
		Host.Start("02_scene");
		GameObject hedgehog = Host.Find("Hedgehog");
		Scene02_Hedgehog main = Host.Find("HedgehogMain").GetComponent<Scene02_Hedgehog>();
		Assert.Equal(Host.Find("HGBackPlane").transform.position, hedgehog.transform.position);
		// After 4.1 s the hedgehog has moved from HGBackPlane to HGFirstPlane at unit scale.
		Player.Run(4.1f);
		Assert.True(main.FirstPlane);
		Assert.Equal(Host.Find("HGFirstPlane").transform.position, hedgehog.transform.position);
		Assert.Equal(Vector3.one, hedgehog.transform.localScale);

		Host.Tap("Hedgehog");
		Assert.Equal(Host.Find("HedgeScared").transform.position, hedgehog.transform.position);
		Assert.True(hedgehog.animation.IsPlaying("Run") && !main.HedgehogActive);
		Assert.True(Logged("sound hedge_jump"));
		Player.Run(0.5f);
		// A tap during the run does nothing, so there is still one hedge_jump. About 1.1 s later
		// the hedgehog is back on HGBackPlane and active again.
		Host.Tap("Hedgehog");
		Assert.Equal(1, Count("sound hedge_jump"));
		Player.Run(1.1f);
		Assert.False(main.FirstPlane);
		Assert.Equal(Host.Find("HGBackPlane").transform.position, hedgehog.transform.position);
		Assert.True(main.HedgehogActive);
	}

	[Fact]
	public void TheWolfLeansLaughsComesOutPointsAndLeavesWhenRedPicksFlowers()
	{
		Host.Start("03_scene");
		Scene03 page = Host.Find("SceneManager").GetComponent<Scene03>();
		GameObject wolf = Host.Find("WOLF");
		Host.Tap("WOLF");
		Assert.True(page.Story02WolfLean && wolf.animation.IsPlaying("Lean"));
		Host.Tap("WOLF");
		// A tap while Lean plays is ignored. After 2.1 s the wolf plays IdleBack, and only then
		// does a tap make it laugh.
		Assert.False(page.Story03WolfLaugh);
		Player.Run(2.1f);
		Assert.True(wolf.animation.IsPlaying("IdleBack"));
		Host.Tap("WOLF");
		Assert.True(page.Story03WolfLaugh && wolf.animation.IsPlaying("Laugh"));
		Player.Run(1.6f);
		Host.Tap("WOLF");
		Assert.True(page.Story04WolfComeOut && wolf.animation.IsPlaying("ComeOut"));
		// ComeOut also moves the wolf's box collider centre to (0.275, 0.15).
		Assert.Equal(new Vector2(0.275f, 0.15f), wolf.GetComponent<BoxCollider2D>().center);
		Player.Run(2.1f);
		Host.Tap("WOLF");
		Assert.True(wolf.animation.IsPlaying("Point"));

		// Runs until Time.time reaches 24.1 s, whatever time the taps above used.
		// Story06RedFlowers then swaps REDS for REDB, ComeOut plays with negative speed, and the
		// wolf is hidden within 3.5 s.
		Player.Run(24.1f - Time.time);
		Assert.True(page.Story06RedFlowers && Host.Find("REDB").activeSelf && !Host.Find("REDS").activeSelf);
		Assert.True(wolf.animation.IsPlaying("ComeOut") && wolf.animation["ComeOut"].speed < 0);
		Player.Run(3.5f);
		Assert.False(wolf.activeSelf);
	}
}
