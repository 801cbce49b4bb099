// Parts that several scene stand-ins hold: the instruction panel with its button, the pay wall with the buy
// button and the parental gate, and the reward prefabs ("RewardTest", "SpriteParticles") for Resources.
using UnityEngine;

public static class Common
{
	/// "panel-clear" waits off screen and slides to "InstructionSummonPoint"; "InstructionPanel" rides on it (its
	/// text, its collider: a tap on the summoned panel dismisses it), in front of a summoned pay wall and behind the
	/// parental gate. "BlackScreen" darkens the scene meanwhile.
	public static InstructionPanel Instruction(StringIDs text, SoundIDs sound, bool startupSummon)
	{
		Make.Obj("InstructionSummonPoint", 0f, 0f, -9.3f);
		GameObject clear = Make.Obj("panel-clear", 0f, 12f, -9.3f);
		GameObject go = Make.Obj("InstructionPanel", 0f, 12f, -9.3f, clear);
		Make.Sprite(go, "instruction_panel", 6f, 4f, true);
		Make.Add<TextMesh>(Make.Obj("InstructionText", 0f, 12f, -9.4f, go));
		GameObject black = Make.Obj("BlackScreen", 0f, 0f, -7f);
		Make.Sprite(black, "black_screen", 10.24f, 7.68f);
		Make.Anim(black, false, Make.Clip("BlackScreen", 0.3f));
		GameObject button = Make.Obj("uiButtonInstruction", -4.6f, 3.3f, -6f);
		Make.Sprite(button, "ui_instruction", 0.8f, 0.8f, true);
		Make.Add<InstructionButton>(button);
		return Make.Add<InstructionPanel>(go, p =>
		{
			p.instruction = new InstructionSet { stringID = text, soundID = sound };
			p.animLength = 0.5f; p.buttonAnimLength = 0.3f;
			p.buttonInstruction = button;
			p.StartupSummon = startupSummon;
		});
	}

	/// The pay wall off screen, its summon point in front of the scene (but for the ways out: Page.Button and the title's
	/// contents buttons lie in front of it), the buy button on it and the parental gate (hidden until the buy button
	/// shows it) with its close button.
	public static PayWall PayWall()
	{
		Make.Obj("PayWallSummonPoint", 0f, 0f, -9f);
		GameObject wall = Make.Obj("PayWall", 0f, -12f, -9f);
		Make.Sprite(wall, "pay_wall", 10.24f, 7.68f, true);
		GameObject buy = Make.Obj("BuyButton", 0f, -13f, -9.1f, wall);
		Make.Sprite(buy, "buy_button", 2f, 1f, true);
		GameObject gate = Make.Obj("ParentalGate", 0f, 0f, -9.5f);
		Make.Sprite(gate, "parental_gate", 6f, 4f, true);
		Make.Add<ParentalGate>(gate);
		GameObject close = Make.Obj("ParentalGateClose", 2.7f, 1.7f, -9.6f, gate);
		Make.Sprite(close, "close", 0.5f, 0.5f, true);
		Make.Add<ButtonCloseBehaviour>(close);
		gate.SetActive(false);
		Make.Add<BuyButton>(buy, b => { b.imageID = ImageIDs.buy_button; b.imagePressedID = ImageIDs.buy_button_pressed; b.clickSound = Make.Sound("click"); b.parentalGate = gate; });
		return Make.Add<PayWall>(wall);
	}

	/// The reward every minigame shows: the congrats image (child "Congrats", looping "Congrats_loop") with stars.
	public static void RewardPrefabs()
	{
		GameObject stars = Player.MakePrefab(Make.Obj("SpriteParticles", 0f, 0f, -5f));
		Make.Sprite(stars, "stars", 0.5f, 0.5f);
		Make.Anim(stars, true, Make.Clip("Stars", 1f));
		Player.RegisterResource("SpriteParticles", stars);

		GameObject reward = Make.Obj("RewardTest", 0f, 0f, -5f);
		GameObject congrats = Make.Obj("Congrats", 0f, 0f, -5f, reward);
		Make.Sprite(congrats, "congrats", 4f, 2f);
		Make.Anim(congrats, false, Make.Clip("Congrats_loop", 2f, WrapMode.Loop));
		Make.Add<RewardText_Script>(reward, r =>
		{
			r.partNumber = 3; r.creationDelay = 0.5f;
			r.rectangles = new[] { new Rect(-4f, -3f, 8f, 6f) };
			r.finalSound = new AudioClip("fanfare", 2f);
			r.finalSound2 = new AudioClip("celebration_loop", 3f);
		});
		Player.RegisterResource("RewardTest", Player.MakePrefab(reward));
	}
}
