/*
 * Drives story pages 04 to 07 by loading a scene with Host.Start, tapping or dragging its objects
 * and running time. It then checks which clips play, which objects are shown, the SceneManager's
 * story flags and which scene ends up loaded. Get and Playing look objects up by name throughout.
 * Host.Do sends a named message to SceneManager where a test needs that step at once.
 */
using UnityEngine;
using Xunit;

// Story pages 04-07, loaded as the game loads them, played through taps, drags and the narration's clip.
public class Pages47Tests
{
	static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
	static bool Playing(string name, string clip) { return Host.Find(name).animation.IsPlaying(clip); }

	[Fact]
	public void TappedCharactersReact()
	{
		Host.Start("07_scene");
		Host.Tap("CAKE");
		Assert.True(Playing("HUNTER", "Eat"));
		Host.Tap("GRAND");
		Assert.True(Playing("GRAND", "Tea"));
		Host.Tap("SHOES");
		Assert.True(Playing("MOM", "Shoes"));
		Host.Tap("MouseMAIN");
		Assert.True(Playing("MouseMAIN", "Eat"));
		Player.Run(1.5f);
		Assert.True(Index("sound for_eat") > 0 && Index("sound grandma_tea") > 0);

		Host.Start("05_scene");
		Host.Tap("BED");
		Assert.True(Playing("WOLFB", "Cover"));
		Host.Tap("Bees");
		Assert.True(Playing("Bees", "Interactive"));
		Assert.True(Index("sound wolf_angry_big") > 0 && Index("sound bees_buzz_big") > 0);
	}

	[Fact]
	public void CheeseFliesBackWhenDroppedElsewhereAndFeedsTheMouse()
	{
		Host.Start("05_scene");
		Host.Tap("RabbitA");
		// After RabbitA is tapped and 8.5 s pass, the draggable CheeseInt exists and no object
		// named "cheese" does.
		Player.Run(8.5f);
		GameObject cheese = GameObject.Find("CheeseInt");
		Assert.NotNull(cheese);
		Assert.Null(GameObject.Find("cheese"));
		Vector3 start = cheese.transform.position;

		Host.Drag("CheeseInt", "0,0");
		Assert.True(cheese.GetComponent<Scene05_Cheese>().GoBack);
		// Just after the drop, the cheese is still more than 3 units from its start with GoBack
		// set. Within 1 s it is back and GoBack is cleared.
		Assert.True(Vector3.Distance(cheese.transform.position, start) > 3f);
		Player.Run(1f);
		Assert.Equal(start, cheese.transform.position);
		Assert.False(cheese.GetComponent<Scene05_Cheese>().GoBack);

		Host.Drag("CheeseInt", "MouseMAIN");
		Assert.False(cheese.activeSelf);
		// Dropped on the mouse, the cheese goes away, the mouse plays Cheese and gift1 appears.
		// 5.5 s later HasCheese is set and gift1 is gone.
		Assert.True(Playing("MouseMAIN", "Cheese"));
		Assert.True(Host.Find("gift1").activeSelf);
		Player.Run(5.5f);
		Assert.True(Get<Scene05_Mouse>("MouseMAIN").HasCheese);
		Assert.False(Host.Find("gift1").activeSelf);
	}

	[Fact]
	public void NarrationHighlightsTheWordReadAndTurnsThePage()
	{
		Host.Start("04_scene");
		parchment_anim parchment = Get<parchment_anim>("parchment");
		string[] words = Get<TextMesh>("parchment").text.Split(new[] { ' ', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		Player.Run(6f);
		int word = (int)Get<Scene04>("SceneManager").WordIndex;
		// After 6 s the reading is past the first two words and short of the last. The page, the
		// parchment and the highlight all agree on the word.
		Assert.InRange(word, 2, words.Length - 2);
		Assert.Equal(word, parchment.WordIndex);
		Assert.Equal(words[word], Get<TextMesh>("Hilight").text);
		Player.Run(8.5f);
		Assert.True((int)parchment.WordIndex > word);

		Player.Run(8f);
		// The wolf's Knock, Enter and Close clips play in that order during the narration; then
		// dir is 1 and 05_scene loads 0.6 s later.
		Assert.True(0 < Index("anim WOLF Knock") && Index("anim WOLF Knock") < Index("anim WOLF Enter") && Index("anim WOLF Enter") < Index("anim WOLF Close"));
		Assert.Equal("", Get<TextMesh>("Hilight").text);
		Assert.Equal(1, Get<Scene04>("SceneManager").dir);
		Player.Run(0.6f);
		Assert.Equal("05_scene", Application.loadedLevelName);
	}

	[Fact]
	public void PreviousPageAndRestartButtons()
	{
		Host.Start("05_scene");
		Player.Run(1.1f);
		Host.Tap("UI_Prev");
		Assert.True(Index("anim parchment test_parchment (backwards)") > 0);
		Player.Run(1.2f);
		Assert.Equal("04_scene", Application.loadedLevelName);
		Host.Tap("UI_Restart");
		// The first load of 04_scene came from UI_Prev. Restart reloads it once more, between 0.5
		// s and 1.2 s after the tap.
		Player.Run(0.5f);
		Assert.Equal(1, Count("scene loaded 04_scene"));
		Player.Run(0.7f);
		Assert.Equal(2, Count("scene loaded 04_scene"));
	}

	[Fact]
	public void WolfKnocksEntersAndClosesTheWindowOnlyInThatOrder()
	{
		Host.Start("04_scene");
		Scene04 page = Get<Scene04>("SceneManager");
		Host.Tap("WOLF");
		Host.Tap("GRANDB");
		// Before 2.6 s the wolf ignores taps, and GRANDB only plays Glasses.
		Assert.False(page.Story01 || page.Story03);
		Assert.True(Playing("GRANDB", "Glasses"));

		Player.Run(2.6f);
		Host.Tap("WOLF");
		Assert.True(page.Story01 && Playing("WOLF", "Knock"));
		// A second tap straight after Knock is ignored. After 1.6 s the wolf enters, Door_Close
		// plays and WolfGlow goes out.
		Host.Tap("WOLF");
		Assert.False(page.Story02);
		Player.Run(1.6f);
		Host.Tap("WOLF");
		Assert.True(page.Story02 && Playing("WOLF", "Enter") && Playing("Door_Close", "Scene03_Door"));
		Assert.False(Host.Find("WolfGlow").activeSelf);

		// Once the wolf is in, tapping GRANDB closes the window and leaves the wolf at x 7.25.
		Host.Tap("GRANDB");
		Assert.True(page.Story03 && Playing("WOLF", "Close") && Playing("Windows", "Scene03_Window"));
		Assert.Equal(7.25f, Host.Find("WOLF").transform.position.x);
	}

	[Fact]
	public void DoorsOpenAndTheRoarSceneLeadsToPage06()
	{
		Host.Start("05_scene");
		Host.Tap("DOORS");
		Assert.True(Host.Find("DoorOpen").activeSelf && Playing("REDS", "Walk04"));
		Assert.False(Host.Find("DOORS").activeSelf);
		Player.Run(3.2f);
		Assert.True(Host.Find("RED").activeSelf && Host.Find("CAT").activeSelf && Host.Find("DoorClosed").activeSelf);
		Assert.False(Host.Find("REDS").activeSelf);

		// Story05_RoarBig is sent to SceneManager by name. RoarBig is playing at 0.6 s and the
		// roar scene is set by 1.3 s.
		Host.Do("send", new[] { "SceneManager", "Story05_RoarBig" });
		Player.Run(0.6f);
		Assert.True(Playing("WOLFB", "RoarBig"));
		Player.Run(0.7f);
		Assert.True(Get<Scene05>("SceneManager").WolfRoarScene && Playing("CATS", "Run") && Playing("RED", "Scared"));
		Player.Run(3f);
		Assert.Equal(1, Get<Scene05>("SceneManager").dir);
		Player.Run(1.5f);
		Assert.Equal("06_scene", Application.loadedLevelName);
	}

	[Fact]
	public void HunterComesAndTheWolfIsGoneOnlyOnceTheFadeHasCovered()
	{
		Host.Start("06_scene");
		Scene06 page = Get<Scene06>("SceneManager");
		Host.Tap("HUNTER2");
		// Before the hunter has come, tapping HUNTER2 does not set Story03, while MOM plays
		// Scared.
		Assert.False(page.Story03);
		Host.Tap("MOM");
		Assert.True(Playing("MOM", "Scared"));

		Host.Tap("FORESTER");
		Assert.True(Host.Find("HUNTER").activeSelf && Playing("HUNTER", "Walk1"));
		Player.Run(4.5f);
		// The second FORESTER tap, 4.5 s after the first, closes iWindow. By 10 s Story02 is set
		// and the hunter stands at HUNTER2's place.
		Host.Tap("FORESTER");
		Assert.False(Host.Find("iWindow").activeSelf);
		Player.Run(5.5f);
		Assert.True(page.Story02);
		Assert.Equal(Host.Find("HUNTER2").transform.position, Host.Find("HUNTER").transform.position);

		Host.Tap("HUNTER2");
		Assert.True(Playing("HUNTER", "Angry"));
		Player.Run(2f);
		// The wolf is removed between 2 s and 2.8 s after HUNTER2's tap. 1.5 s later the fade is
		// clear and MOM waves instead.
		Assert.False(page.WolfIsGone);
		Player.Run(0.8f);
		Assert.True(page.WolfIsGone && page.Story05);
		Assert.False(Host.Find("WOLFB").activeSelf || Host.Find("CATR").activeSelf);
		Assert.True(Host.Find("RED").activeSelf && Host.Find("GRANDB").activeSelf);
		Player.Run(1.5f);
		Assert.Equal(0f, Get<SpriteRenderer>("fade_panel").color.a);
		Host.Tap("MOM");
		Assert.True(Playing("MOM", "Wave"));
		Host.Tap("GRANDBB");
		Assert.True(Playing("GRANDB", "Glasses"));
	}

	[Fact]
	public void RabbitGivesCheeseOnPage05AndHidesFromTheWolfOnPage06()
	{
		Host.Start("05_scene");
		Host.Tap("RabbitA");
		Assert.True(Playing("RabbitA", "Cheese"));
		Player.Run(5.2f);
		Assert.True(Playing("MouseMAIN", "Happy"));
		Player.Run(3.3f);
		// By 8.5 s CheeseOnFloor is set, and a second RabbitA tap waves.
		Assert.True(Get<Scene05>("SceneManager").CheeseOnFloor);
		Host.Tap("RabbitA");
		Assert.True(Playing("RabbitA", "Wave"));

		Host.Start("06_scene");
		Host.Tap("RabbitA");
		Assert.True(Playing("RabbitA", "Scared"));
		Player.Run(4.1f);
		// On page 06 the rabbit is scared until Story05_A is sent; after that, a tap makes it
		// wave.
		Host.Do("send", new[] { "SceneManager", "Story05_A" });
		Host.Tap("RabbitA");
		Assert.True(Playing("RabbitA", "Wave"));
	}
}
