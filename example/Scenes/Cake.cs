// The cake game's scene stand-in (02_scene_game): the kitchen (form window, products, bowl, spoon and stirring
// arrows, pouring bowl, the six forms, oven with its button and pointer, table, cupboard), then the decorating corner
// (jars with their colour and decoration menus, the six table cakes with mask and bites, the decoration buttons and
// the places the buttons, panels and camera move to when the cake is eaten).
using System;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] Shapes = { "Box", "Circle", "Triangle", "Star", "Heart", "Diamond" };

	/// A clip whose curve moves a field or a transform's value from v0 to v1, or switches a bool at t0 when step is set.
	static AnimationClip Curve(AnimationClip c, Type type, string field, float t0, float v0, float t1, float v1, bool step = false)
	{
		c.SetCurve("", type, field, step ? new AnimationCurve(new Keyframe(0f, v0), new Keyframe(t0, v0), new Keyframe(t0, v1)) : AnimationCurve.Linear(t0, v0, t1, v1));
		return c;
	}

	[Scene("02_scene_game")]
	static void CakeScene()
	{
		Make.Camera();
		Common.Instruction(StringIDs.minigame2_instruction, SoundIDs.minigame2_instruction, true);
		Common.PayWall();
		Common.RewardPrefabs();

		Make.Add<CakeManager>(Make.Obj("CakeManager"), m =>
		{
			m.productAddSound = SoundIDs.minigame2_add_products; m.productEggSound = SoundIDs.minigame2_add_egg;
			m.spoonPlacedSound = SoundIDs.minigame2_spoon_placed; m.stiringFinishedSound = SoundIDs.minigame2_stiring_finished;
			m.pouringFinishedSound = SoundIDs.minigame2_pouring_finished; m.bakingStartSound = SoundIDs.minigame2_baking_start;
			m.bakingTooEarlySound = SoundIDs.minigame2_baking_too_early; m.bakingTooLateSound = SoundIDs.minigame2_baking_too_late;
			m.bakingDoneSound = SoundIDs.minigame2_baking_done; m.cakeLayedOnCupboardSound = SoundIDs.minigame2_cake_on_cupboard;
			m.startDecoSound = SoundIDs.minigame2_start_deco; m.startEatingSound = SoundIDs.minigame2_start_eating;
			m.g2_oil = Make.Sound("g2_oil"); m.g2_sugar = Make.Sound("g2_sugar"); m.g2_flour = Make.Sound("g2_flour");
			m.g2_egg = Make.Sound("g2_egg"); m.g2_fast = Make.Sound("g2_fast", 0.5f); m.g2_stiring = Make.Sound("g2_stiring", 3f);
			m.g2_cake_pour = Make.Sound("g2_cake_pour", 2f); m.g2_oven_open = Make.Sound("g2_oven_open");
			m.g2_oven_close = Make.Sound("g2_oven_close"); m.g2_oven_bad = Make.Sound("g2_oven_bad");
			m.g2_land_cake = Make.Sound("g2_land_cake"); m.g2_cupBoard_Open = Make.Sound("g2_cupBoard_Open");
			m.g2_cupBoard_Close = Make.Sound("g2_cupBoard_Close");
			m.g2_game02_cake_eat = new[] { Make.Sound("g2_cake_eat1"), Make.Sound("g2_cake_eat2"), Make.Sound("g2_cake_eat3") };
		});

		// the background: its clip opens the cupboard, the second one shows the decoration buttons
		GameObject back = Make.Part("Background", 0f, 0f, 5f, 10.24f, 7.68f);
		Make.Add<BckgndAnimEvents>(back);
		Make.Anim(back, false, Make.Clip("CakeBackground", 2f, WrapMode.Once, 1f, "OnBkgndDoorOpen"));
		GameObject backDeco = Make.Part("BackgroundDeco", 0f, 0f, 4.9f, 10.24f, 7.68f);
		Make.Add<BckgndAnimEvents>(backDeco);
		Make.Anim(backDeco, false, Make.Clip("CakeBackground2", 2.5f, WrapMode.Once, 2.5f, "OnBkgndShowButtons"));

		// the form window: a tap on a form chooses it; the window then slides up and out
		GameObject window = Make.Part("FormWindow", 0f, 0.5f, -3f, 8f, 2f);
		Make.Add<FormWindowBehaviour>(window, f => f.instructionSound = SoundIDs.minigame2_add_products);
		Make.Anim(window, false, Curve(Make.Clip("Game02_Form", 1f, WrapMode.Once, 1f, "OnAnimEnd"), typeof(Transform), "localPosition.y", 0f, 0.5f, 1f, 9f));
		for (int i = 0; i < 6; i++)
		{
			FormShape shape = (FormShape)(i + 1);
			GameObject b = Make.Part("FormButton" + Shapes[i], -3f + i * 1.2f, 0.5f, -3.1f, 1f, 1f, true, parent: window);
			Make.Add<FormButton>(b, f => { f.Normal = b.GetComponent<SpriteRenderer>().sprite; f.Pressed = Make.Sprite("form_pressed"); f.ChosenForm = shape; });
		}

		// products (two eggs: CakeManager stirs at Products == 6): dragged over the bowl they settle above it; a tap pours
		// them (an egg breaks); the ones waiting are kept clear of the stirring arrows, which count whatever moves through
		Make.Obj("RightPos", -0.9f, 0.6f, -1.75f); Make.Obj("SugarPos", -1.5f, 0.7f, -1.75f); Make.Obj("FlourPos", -1.3f, 0.7f, -1.75f);
		Make.Obj("LeftPos", -2.1f, 0.6f, -1.75f); Make.Obj("CenterPos", -1.5f, 0.5f, -1.75f);
		Make.Obj("OutScreenRight", 7f, 0.8f, -1.75f); Make.Obj("OutScreenLeft", -7f, 0.8f, -1.75f);
		GameObject products = Make.Obj("Products");
		string[] names = { "Milk", "Sugar", "Flour", "Oil", "Egg", "Egg2" };
		float[] xs = { -4.7f, -4.1f, -3.5f, 0.4f, 1f, 1.6f };
		for (int i = 0; i < 6; i++)
		{
			int type = Math.Min(i + 1, 5);
			GameObject p = Make.Part(names[i], xs[i], -0.5f, -1f, 0.6f, 0.8f, true, parent: products);
			Make.Add<Rigidbody2D>(p).isKinematic = true;
			string oil = type == 4 ? "Oil" : "";
			if (type == 5) Make.Anim(p, false, Make.Clip("CakeEgg", 1.5f, WrapMode.ClampForever, 0.8f, "OnEgg_escape"));
			else Make.Anim(p, false, Make.Clip("CakeProductShow" + oil, 1.5f), Make.Clip("CakeProductAdding" + oil, 3f));
			Make.Add<Product>(p, x => { x.ProductType = type; x.instruction = new InstructionSet { stringID = StringIDs.minigame2_instruction, soundID = SoundIDs.minigame2_add_products }; });
		}
		Make.Anim(Make.Part("EggBowl", 0.3f, -2.2f, -0.5f, 0.8f, 0.5f), false, Make.Clip("CakeEggBowl", 1f));

		// the mixing bowl, its content (pouring clips) and the stirring: the spoon round the five arrows
		GameObject bowl = Make.Part("Bowl", -1.5f, -1.4f, 0f, 3f, 2.8f, true);
		bowl.GetComponent<BoxCollider2D>().isTrigger = true;
		Make.Add<Bowl>(bowl);
		GameObject mix = Make.Obj("PouringAndStiring", -1.5f, -1.8f, -0.2f);
		Make.Add<ProductsAdded>(mix);
		Make.Anim(mix, false, Make.Clip("PouringStiring", 15f, WrapMode.Once, 15f, "OnStiringFinished"));
		foreach (string n in new[] { "Liquids", "MilkBowl", "OilBowl", "MilkLiquid", "OilLiquid", "Solids", "FlourPouringChild", "SugarPouringChild" })
			Make.Anim(Make.Part(n, -1.5f, -1.8f, -0.25f, 1.6f, 0.6f, parent: mix), false);
		GameObject stiring = Make.Obj("Stiring", -1.5f, -1.8f, -0.3f, mix);
		for (int i = 1; i <= 5; i++)
		{
			float a = Mathf.PI / 2f + (i - 1) * 2f * Mathf.PI / 5f;
			GameObject arrow = Make.Obj("Arrow" + i, -1.5f + 0.9f * Mathf.Cos(a), -1.8f + 0.55f * Mathf.Sin(a), -0.3f, stiring);
			Make.Box(arrow, 0.3f, 0.3f, true);
			int number = i;
			Make.Add<StirArrow>(arrow, s => s.MyNumber = number);
			Make.Anim(Make.Part("ArrowAnim", arrow.transform.position.x, arrow.transform.position.y, -0.35f, 0.4f, 0.4f, parent: arrow), false, Make.Clip("CakeArrowLeftOn", 0.5f));
		}
		GameObject bowlTrigger = Make.Obj("BowlTrigger", -1.5f, -1.8f, -0.3f, mix);
		Make.Box(bowlTrigger, 0.6f, 0.4f, true);
		Make.Add<StirBowlTrigger>(bowlTrigger);
		GameObject spoonStart = Make.Part("SpoonStart", 0.6f, -2f, -1.1f, 0.5f, 1.2f);
		Make.Anim(spoonStart, false, Make.Clip("CakeSpoonStart", 1f, WrapMode.ClampForever));
		GameObject spoon = Make.Part("Spoon", 0.6f, -2f, -1f, 0.5f, 1.2f, true);
		spoon.GetComponent<SpriteRenderer>().enabled = false;
		spoon.GetComponent<BoxCollider2D>().enabled = false;
		Make.Anim(spoon, false, Make.Clip("CakeSpoonStart", 1f), Make.Clip("CakeSpoonStir", 1f, WrapMode.Loop));
		GameObject spoonman = Make.Obj("Spoonman", 0.6f, -2f, -0.99f, spoon);
		Make.Box(spoonman, 0.3f, 0.3f).enabled = false;
		Make.Add<Rigidbody2D>(spoonman).isKinematic = true;
		Make.Add<Spoon>(spoon, s => s.BowlColliderObject = bowlTrigger);

		// the pouring bowl: over the forms it settles above them (CakePourShow), a tap pours (CakePour), then it leaves
		Make.Obj("AboveForm", 1.5f, -1.1f, -1.75f); Make.Obj("OutScreen", -7f, 2f, -1.75f);
		GameObject pour = Make.Part("BowlPour", -1.5f, -0.4f, -1f, 1.6f, 1f, true);
		Make.Add<Rigidbody2D>(pour).isKinematic = true;
		Make.Anim(pour, false, Curve(Make.Clip("CakePourShow", 1f), typeof(BowlPour), "IsAboveBowl", 0.9f, 0f, 0f, 1f, true), Curve(Make.Clip("CakePour", 2f, WrapMode.Once, 0.1f, "PlayCakePourSound", 0.5f, "PlayFillAnimation", 1.8f, "OnPouringFinished"), typeof(BowlPour), "Out", 1.9f, 0f, 0f, 1f, true));
		Make.Add<BowlPour>(pour);

		// the forms slide in for the pouring; the chosen one is baked, taken to the table and leaves to the left
		Make.Obj("InsideOven", 3.3f, -1.2f, -0.5f); Make.Obj("OnTheTable", -2.5f, 0.9f, -0.5f); Make.Obj("EndFormLoc", -7f, 0.9f, -0.5f);
		GameObject forms = Make.Obj("Forms", 9f, -2.2f, 0f);
		Make.Box(forms, 1.4f, 1f, true);
		Make.Add<FormParent>(forms);
		Make.Anim(forms, false, Curve(Make.Clip("CakeFormStart", 1f), typeof(Transform), "localPosition.x", 0f, 9f, 1f, 1.5f));
		for (int i = 0; i < 6; i++)
		{
			FormShape shape = (FormShape)(i + 1);
			GameObject f = Make.Part(Shapes[i], 9f, -2.2f, -0.5f, 1.2f, 0.9f, parent: forms);
			Make.Add<PolygonCollider2D>(f).points = new[] { new Vector2(-0.6f, -0.45f), new Vector2(0.6f, -0.45f), new Vector2(0.6f, 0.45f), new Vector2(-0.6f, 0.45f) };
			Make.Add<Rigidbody2D>(f).isKinematic = true;
			Make.Anim(f, false, Make.Clip("CakePour" + Shapes[i], 1.5f));
			Make.Add<Form>(f, x => x.formShape = shape);
			GameObject baked = Make.Part("Baked" + Shapes[i], 9f, -2.2f, -0.55f, 1.1f, 0.8f, parent: f);
			baked.tag = "CakeHideThis";
			Make.Anim(baked, false, Make.Clip("CakeBaking", 3f));
			Make.Anim(Make.Part("NonBaked" + Shapes[i], 9f, -2.2f, -0.56f, 1.1f, 0.8f, parent: f), false, Make.Clip("CakeNonBaked", 3f)).gameObject.tag = "NonBaked" + Shapes[i];
			if (shape != FormShape.Star) continue;
			foreach (string n in new[] { "BakedStar2", "BakedStarTop" })
			{
				GameObject fix = Make.Part(n, 9f, -2.2f, -0.57f, 0.5f, 0.5f, parent: f);
				fix.tag = "CakeHideThis";
				Make.Anim(fix, false, Make.Clip("CakeBaking", 3f));
			}
			for (int k = 1; k <= 3; k++) Make.Part("Pour" + k + "Star", 9f, -2.2f, -0.58f, 0.5f, 0.5f, parent: f);
		}

		// the oven: open it, put the form in, close it, press the button, press again while the pointer is in the window
		GameObject oven = Make.Part("Oven", 3.3f, -1.2f, 0f, 1.8f, 1.4f);
		Make.Box(oven, 1.6f, 1.2f, true);
		GameObject closed = Make.Part("OvenClosed", 3.3f, -1.2f, -1f, 1.8f, 1.4f, true);
		Make.Add<OvenClosed>(closed);
		Make.Add<OvenOpened>(Make.Part("OvenOpened", 3.3f, -2.4f, -1f, 1.6f, 0.6f, true));
		Make.Add<Button>(Make.Part("Button", 4.5f, 0.3f, -1f, 0.5f, 0.5f, true));
		GameObject pointer = Make.Part("Pointer", 3.3f, 0.4f, -1f, 0.5f, 0.5f, true);
		Make.Anim(pointer, false, Make.Clip("CakeBakingPointer", 4f, WrapMode.ClampForever, 2f, "TooSoon", 3f, "TooLate"));
		Make.Add<Pointer>(pointer);
		Make.Anim(Make.Part("PointerGlow", 3.3f, 0.4f, -1.1f, 0.6f, 0.6f), false, Make.Clip("PointerGlow", 0.5f, WrapMode.Loop));
		Make.Anim(Make.Part("ButtonGlow", 4.5f, 0.3f, -1.1f, 0.6f, 0.6f), false, Make.Clip("PointerGlow", 0.5f, WrapMode.Loop));
		Make.Add<Oven>(oven);

		// the table (takes the baked form) and the cakes on it: painted, decorated and eaten
		GameObject table = Make.Part("Table", -2.5f, 0.9f, 0f, 2.4f, 1.2f, true);
		table.GetComponent<BoxCollider2D>().isTrigger = true;
		Make.Add<Table>(table);
		GameObject formsTable = Make.Obj("FormsTable", -2.5f, 1.2f, -0.4f);
		for (int i = 0; i < 6; i++)
		{
			Texture2D tex = new Texture2D(400, 300) { name = "cake_" + Shapes[i] };
			GameObject cake = Make.Obj(Shapes[i] + "Table", -2.5f, 1.2f, -0.6f, formsTable);
			Make.Add<SpriteRenderer>(cake).sprite = UnityEngine.Sprite.Create(tex, new Rect(0, 0, 400, 300), new Vector2(0.5f, 0.5f), 200f);
			Make.Box(cake, 2f, 1.5f);
			Make.Anim(cake, false, Make.Clip("CakeCakeUp", 1.5f, WrapMode.ClampForever, 1.2f, "OnCakeLayedOnTable"));
			Make.Part("CakeMask", -2.5f, 1.2f, -0.7f, 2f, 1.5f, parent: cake).tag = "CakeMask";
			GameObject bites = Make.Obj("Bites", -2.5f, 1.2f, -0.9f, cake);
			for (int k = 0; k < 4; k++)
			{
				GameObject bite = Make.Part("Bite" + (k + 1), -3f + (k % 2), 0.85f + (k / 2) * 0.7f, -0.9f, 0.9f, 0.7f, true, parent: bites);
				bite.GetComponent<SpriteRenderer>().enabled = false;
				bite.GetComponent<BoxCollider2D>().enabled = false;
				Make.Add<CakeByte>(bite);
			}
			Make.Add<CakeHandler>(cake, c => { c.accuracy = 1f; c.byteGroup = bites; c.decoSound = Make.Sound("g2_deco"); });
			if (i == 3) { Make.Part("BakedStarDownTable", -2.5f, 1.2f, -0.65f, 0.5f, 0.5f, parent: cake); Make.Part("BakedStarTopTable", -2.5f, 1.5f, -0.65f, 0.5f, 0.5f, parent: cake); }
		}

		// the cupboard (opens once the form has left) with the two jars inside
		GameObject cupClosed = Make.Part("CupboardClosed", 2.5f, 2.2f, -1f, 3f, 1.4f, true);
		Make.Add<Cupboard>(cupClosed);
		GameObject cupOpened = Make.Part("CupboardOpened", 2.5f, 2.2f, -0.9f, 3f, 1.4f);

		// the jars' menus slide up to "SummonPoint"; their items are chosen with the highlight
		Make.Obj("SummonPoint", 0f, -3.1f, -2f);
		GameObject colorMenu = Make.Part("ColorMenu", 0f, -6f, -2f, 6f, 1f);
		Color[] colors = { new Color(1f, 0.4f, 0.6f), new Color(0.4f, 0.2f, 0.1f), Color.white };
		for (int i = 0; i < 3; i++)
		{
			Color col = colors[i];
			Make.Add<ColorItem>(Make.Part("Color" + (i + 1), -1.5f + i * 1.5f, -6f, -2.1f, 0.7f, 0.7f, true, parent: colorMenu), c => { c.itemColor = col; c.maxPoints = 500; c.lineWidth = 8f; c.minPixelMove = 2; });
		}
		GameObject decoMenu = Make.Part("DecoMenu", 0f, -6f, -2f, 6f, 1f);
		Make.Add<SpotItem>(Make.Part("Cherry", -1.5f, -6f, -2.1f, 0.7f, 0.7f, true, parent: decoMenu), s => { s.Scale = 0.5f; s.rotate = 30f; s.randomRotate = true; s.randomFlip = true; s.item = Make.Sprite("cherry", 0.6f, 0.6f); });
		Make.Add<SpotItem>(Make.Part("Candle", 0f, -6f, -2.1f, 0.7f, 0.7f, true, parent: decoMenu), s => { s.Scale = 0.6f; s.overlay = true; s.inedible = true; s.item = Make.Sprite("candle", 0.3f, 1f); });
		Make.Add<SpotItem>(Make.Part("Sprinkles", 1.5f, -6f, -2.1f, 0.7f, 0.7f, true, parent: decoMenu), s => { s.Scale = 0.8f; s.item = Make.Sprite("sprinkles", 0.8f, 0.5f); });
		GameObject colorJar = Make.Part("CupboardItemColor", 1.8f, 2.2f, -0.5f, 0.8f, 1f, true);
		Make.Add<CupboardItemEvent>(colorJar, c => { c.menu = colorMenu; c.mode = DecorationMode.Painting; c.windowSound = Make.Sound("g2_jar"); });
		Make.Anim(colorJar, false, Make.Clip("JarColorOpen", 0.5f));
		GameObject decoJar = Make.Part("CupboardItemDeco", 3.2f, 2.2f, -0.5f, 0.8f, 1f, true);
		Make.Add<CupboardItemEvent>(decoJar, c => { c.menu = decoMenu; c.mode = DecorationMode.Spotting; c.windowSound = Make.Sound("g2_jar"); });
		Make.Anim(decoJar, false, Make.Clip("JarDecoOpen", 0.5f));
		GameObject hand = Make.Part("TutorialHand", 0f, -2f, -3f, 0.8f, 0.8f);
		Make.Anim(hand, false, Make.Clip("TutHand01", 2f), Make.Clip("TutHand02", 2f));
		Make.Add<MenuManager>(Make.Obj("MenuManager"), m => { m.decoItemHighlightObject = Make.Part("DecoHighlight", 0f, -6f, -2.05f, 0.8f, 0.8f); m.decoItemHighlightAnimTime = 0.2f; m.decoItemSound = Make.Sound("g2_deco_item"); m.TutorialHand = hand; });

		// the UI buttons, the decoration buttons (shown by the background clip) and where they all go while eating
		Page.Restart();
		Page.Back().gameObject.name = "UI_Contents";	// EndDecoration and RestartDecoration look the way back up by this name
		Make.Part("UI_Home", 2.9f, 3.3f, -6f, 0.7f, 0.7f);
		GameObject photo = Make.Part("UI_Photo", 2.1f, 3.3f, -6f, 0.7f, 0.7f, true);
		photo.transform.localScale = Vector3.zero;
		photo.GetComponent<BoxCollider2D>().enabled = false;
		GameObject endDeco = Make.Part("UI_EndDeco", 4.6f, -0.3f, -6f, 0.8f, 0.8f, true);
		Make.Add<EndDecoration>(endDeco, e => { e.DoorClosed = cupClosed; e.DoorOpened = cupOpened; e.newCameraOrtgraphicSize = 2f; });
		GameObject restartDeco = Make.Part("UI_RestartDeco", 4.6f, -1.2f, -6f, 0.8f, 0.8f, true);
		Make.Add<RestartDecoration>(restartDeco, r => { r.DoorClosed = cupClosed; r.DoorOpened = cupOpened; r.clickSound = Make.Sound("click"); });
		GameObject undo = Make.Part("UI_Undo", 4.6f, -2.1f, -6f, 0.8f, 0.8f, true);
		Make.Add<Undo>(undo, u => { u.normal = undo.GetComponent<SpriteRenderer>().sprite; u.pressed = Make.Sprite("ui_undo_pressed"); u.clickSound = Make.Sound("click"); });
		foreach (GameObject b in new[] { endDeco, restartDeco, undo }) { b.transform.localScale = Vector3.zero; b.GetComponent<BoxCollider2D>().enabled = false; }
		Make.Add<UIButtonPositions>(Make.Obj("UI_ButtonPos"));
		Make.Obj("UI_HomePos", -0.2f, 2.9f, -6f); Make.Obj("UI_RestartPos", -0.8f, 2.9f, -6f); Make.Obj("UI_ScenePos", -1.4f, 2.9f, -6f);
		Make.Obj("UI_EndDecoPos", -0.2f, 0.5f, -6f); Make.Obj("UI_RestartDecoPos", -0.2f, -0.5f, -6f); Make.Obj("UI_UndoPos", -0.2f, 0f, -6f);
		Make.Obj("ContentsPanel", 0f, 8f, -7f); Make.Obj("OptionPanelSummonPoint", 0f, 0f, -7f); Make.Obj("ContentsPanelSummonPos", -2.5f, 1.2f, -7f);
		Make.Obj("InstructionPanelPos", -2.5f, 9f, -9.3f); Make.Obj("PayWallSummonPointPos", -2.5f, 1.2f, -9f);
	}
}
