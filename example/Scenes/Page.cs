// Parts every story page holds: "SceneManager" with the page's text clip, the parchment (text scroll), "SoundScript"
// (AllSounds) and the navigation buttons (UI_Prev, UI_Restart; UI_Scene for a minigame's way back).
using System.Reflection;
using UnityEngine;

public static class Page
{
	public static Texture2D Black { get { return new Texture2D(1, 1) { name = "fade_black" }; } }

	/// "SceneManager" playing the page's text clip (the resource at GetResourceAnimPath(id)): T's WordIndex runs over the
	/// words of text from readFrom to readTo seconds; events are (time, function name) pairs. The parchment shows text.
	public static GameObject Manager<T>(AnimIDs id, string text, float readFrom, float readTo, params object[] events) where T : MonoBehaviour
	{
		AnimationClip clip = Make.Clip(id.ToString(), readTo, WrapMode.Once, events);
		clip.SetCurve("", typeof(T), "WordIndex", AnimationCurve.Linear(readFrom, 0f, readTo, text.Split(new[] { ' ', '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Length));
		Player.RegisterResource(Toolbox.Instance.GetResourceAnimPath(id), clip);
		GameObject go = Make.Obj("SceneManager");
		Make.Anim(go, true, clip);
		Parchment(text);
		return go;
	}

	/// The text scroll "parchment": its TextMesh holds the page text, the child "Hilight" the word being read,
	/// "test_parchment" opens and closes it.
	public static void Parchment(string text)
	{
		GameObject scroll = Make.Obj("parchment", 0f, -3.2f, -1f);
		Make.Add<TextMesh>(scroll).text = text;
		Make.Add<TextMesh>(Make.Obj("Hilight", 0f, -3.2f, -1.1f, scroll));
		Make.Anim(scroll, false, Make.Clip("test_parchment", 1f));
		Make.Add<parchment_anim>(scroll);
	}

	/// "SoundScript": AllSounds with every sound it names set to a clip of that name, as the inspector sets them.
	public static AllSounds Sounds()
	{
		return Make.Add<AllSounds>(Make.Obj("SoundScript"), a =>
		{
			foreach (FieldInfo f in typeof(AllSounds).GetFields())
				if (f.FieldType == typeof(SoundAsset)) f.SetValue(a, Make.Sound(f.Name));
		});
	}

	/// A navigation button, in front of a summoned pay wall so that a locked game can still be left.
	static GameObject Button(string name, float x, float y)
	{
		GameObject go = Make.Obj(name, x, y, -9.2f);
		Make.Sprite(go, name, 0.8f, 0.8f, true);
		return go;
	}

	/// The page's buttons: UI_Prev (the previous page; from 01 the title) and UI_Restart (the page again).
	public static void Buttons()
	{
		Make.Add<UI_Prev>(Button("UI_Prev", -4.6f, -3.3f), b => { b.fadeTexture = Black; b.clickSound = Make.Sound("click"); });
		Restart();
	}

	public static UI_Restart Restart()
	{
		return Make.Add<UI_Restart>(Button("UI_Restart", 4.6f, 3.3f), b =>
		{
			b.normal = Make.Sprite("UI_Restart"); b.pressed = Make.Sprite("UI_Restart_pressed");
			b.fadeTexture = Black; b.clickSound = Make.Sound("click");
		});
	}

	/// A minigame's button back to its page (UI_Scene).
	public static UI_Scene Back()
	{
		return Make.Add<UI_Scene>(Button("UI_Scene", 3.7f, 3.3f), b =>
		{
			b.normal = Make.Sprite("UI_Scene"); b.pressed = Make.Sprite("UI_Scene_pressed");
			b.fadeTexture = Black; b.clickSound = Make.Sound("click");
		});
	}
}
