// 00_title: the title screen. Play (TitlePlay), Buy (TitleBuy), the title music (TitleMusicHandler), the contents
// panel (a Title_Contents_Button per page and game; the cake and the forest walk count free plays with a
// CounterNumber), the instruction panel (what the Buy button asks for) and the pay wall.
using UnityEngine;

public static partial class Scenes
{
	[Scene("00_title")]
	static void Title()
	{
		Make.Camera();
		Make.Sprite(Make.Obj("Background", 0f, 0f, 0f), "title_background", 10.24f, 7.68f);
		Make.Add<TitleMusicHandler>(Make.Obj("TitleMusic"), m => m.clip = new AudioClip("title_music", 60f));

		GameObject play = Make.Obj("Play", 0f, -0.5f, -1f);
		Make.Sprite(play, "title_play", 3f, 1.5f, true);
		Texture2D fade = new Texture2D(1, 1) { name = "fade_black" };
		fade.SetPixel(0, 0, Color.black);
		Make.Add<TitlePlay>(play, p => { p.imageID = ImageIDs.title_play; p.imagePressedID = ImageIDs.title_play_pressed; p.clickSound = Make.Sound("click"); p.fadeTexture = fade; });

		GameObject buy = Make.Obj("Buy", 4f, -3.2f, -1f);
		Make.Sprite(buy, "title_buy", 1.5f, 0.8f, true);
		Make.Add<TitleBuy>(buy, b => { b.imageID = ImageIDs.title_buy; b.imagePressedID = ImageIDs.title_buy_pressed; b.clickSound = Make.Sound("click"); });

		// The contents: the story pages on top, the games below, in front of a summoned pay wall. The number sprites the counters show.
		GameObject contents = Make.Obj("GamesButtons", 0f, 0f, -1f);
		Sprite[] numbers = new Sprite[10];
		for (int i = 0; i < numbers.Length; i++) numbers[i] = Make.Sprite("number_" + i, 0.3f, 0.3f);
		Make.Add<GameButtons>(contents, g => g.counterNumbers = numbers);
		for (int i = 1; i <= 7; i++) ContentsButton(contents, "Page" + i, "0" + i + "_scene", -3.6f + (i - 1) * 1.2f, 2.6f);
		for (int i = 1; i <= 6; i++)
		{
			GameObject button = ContentsButton(contents, "Game" + i, "0" + i + "_scene_game", -3.5f + (i - 1) * 1.2f, -3.2f);
			if (i != 2 && i != 3) continue;
			// a game sold by free plays: locked while none is left (its counter says how many)
			button.GetComponent<Title_Contents_Button>().freeAccess = false;
			GameObject counter = Make.Obj("Counter" + i, button.transform.position.x + 0.35f, -2.85f, -9.3f, button);
			Make.Sprite(counter, "counter_bubble", 0.4f, 0.4f);
			GameObject number = Make.Obj("CounterNumber" + i, counter.transform.position.x, -2.85f, -9.4f, counter);
			Make.Sprite(number, "number_0", 0.3f, 0.3f);
			Make.Add<CounterNumber>(number, c => c.goodID = i == 2 ? GoodIDs.Cake : GoodIDs.ForestWalk);
		}

		Common.Instruction(StringIDs.title_buy, SoundIDs.title_buy, false);
		Common.PayWall();
	}

	static GameObject ContentsButton(GameObject contents, string name, string scene, float x, float y)
	{
		GameObject go = Make.Obj(name, x, y, -9.2f, contents);
		Make.Sprite(go, "contents_" + scene, 0.9f, 0.7f, true);
		Make.Add<Title_Contents_Button>(go, b => b.sceneName = scene);
		return go;
	}
}
