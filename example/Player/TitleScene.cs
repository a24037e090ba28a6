using UnityEngine;

/// <summary>
/// The Title scene: the menu buttons, the rank list and the options panel (frame with its back
/// button and the music and sound sliders stacked on it).
/// </summary>
static class TitleScene
{
	public static void Build()
	{
		Kit.Obj("SceneTitle").AddComponent<SceneTitle>();

		Kit.Widget<GUI_Intro_Start>("GUI_Intro_Start", 0, 40, 160, 50);
		Kit.Widget<GUI_Intro_Rank>("GUI_Intro_Rank", 0, -20, 160, 40);
		Kit.Widget<GUI_Intro_Option>("GUI_Intro_Option", 0, -70, 160, 40);

		var rank = Kit.Widget<GUI_Rank_List_Frame>("GUI_Rank_List_Frame", 0, 20, 320, 200);
		rank.Names = new GUIText[5];
		rank.Scores = new ObjectNumber[5];
		for (int i = 0; i < 5; i++)
		{
			rank.Names[i] = Kit.Obj("Name" + i, rank.transform, -0.2f, 0.35f - i * 0.15f).AddComponent<GUIText>();
			rank.Scores[i] = Kit.Number("Score" + i, rank.transform, 16, 0.25f, 0.35f - i * 0.15f);
		}
		Kit.Widget<GUI_Rank_List_Back>("GUI_Rank_List_Back", 0, -125, 120, 40);

		Options(0, 20, 300, 200, 0, -125);
	}

	// The options panel (Title and Shop): frame at (x, y), sliders on it, back button at (bx, by).
	public static void Options(float x, float y, float w, float h, float bx, float by)
	{
		Kit.Widget<GUI_Option_Frame>("GUI_Option_Frame", x, y, w, h);
		Kit.Widget<GUI_Option_Back>("GUI_Option_Back", bx, by, 100, 40);
		var music = Kit.Widget<GUI_Option_Music>("GUI_Option_Music", x, y + 35, 140, 40);
		music.volumn = Kit.Progress(Kit.Obj("volumn", music.transform));
		music.width = 140;
		var sound = Kit.Widget<GUI_Option_Sound>("GUI_Option_Sound", x, y - 25, 140, 40);
		sound.volumn = Kit.Progress(Kit.Obj("volumn", sound.transform));
		sound.width = 140;
	}
}
