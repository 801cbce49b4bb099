// The ids of the resources the game loads in the current language (see Toolbox).

public enum LanguageIDs { en, pl }

public enum AchievementIDs { Barefoot }

public enum ImageIDs { congrats, title_play, title_play_pressed, title_buy, title_buy_pressed, buy_button, buy_button_pressed }

// one text clip per story page: it narrates the page and drives its WordIndex
public enum AnimIDs { scene01_text, scene02_text, scene03_text, scene04_text, scene05_text, scene06_text, scene07_text }

// the instruction texts of Resources/Strings.txt
public enum StringIDs { title_buy, minigame1_instruction, minigame2_instruction, minigame3_instruction, minigame6_instruction }

public enum SoundIDs
{
	none,
	title_buy,
	minigame_bravo, minigame_great,
	minigame1_instruction, minigame1_bravo, minigame1_not_so_fast,
	minigame1_flower, minigame1_flour, minigame1_oil, minigame1_cookie, minigame1_hat,
	minigame1_cup, minigame1_baloon, minigame1_cheese, minigame1_apple, minigame1_book,
	minigame1_carrot, minigame1_bow, minigame1_slippers, minigame1_glasses, minigame1_candle,
	minigame1_basket, minigame1_gift, minigame1_ring, minigame1_star, minigame1_wires,
	minigame2_instruction, minigame2_add_products, minigame2_add_egg, minigame2_spoon_placed,
	minigame2_stiring_finished, minigame2_pouring_finished, minigame2_baking_start,
	minigame2_baking_too_early, minigame2_baking_too_late, minigame2_baking_done,
	minigame2_cake_on_cupboard, minigame2_start_deco, minigame2_start_eating,
	minigame3_instruction, minigame3_return_to_start, minigame3_flowers,
	minigame6_instruction, minigame6_trash, minigame6_paper, minigame6_plastic, minigame6_glass, minigame6_bravo
}
