using UnityEngine;

/// <summary>
/// The Shop scene. Layout (pixels from the screen centre): money, level and buttons on top, the
/// tabs below them, the tab contents in the middle (clear of the item-info and remaining-points
/// strips at y -60..-102), the back, buy/confirm and retry buttons at the bottom.
/// </summary>
static class ShopScene
{
	public static void Build()
	{
		Kit.Obj("SceneShop").AddComponent<SceneShop>();

		// Top row.
		var level = Kit.Widget<GUI_Shop_Level>("GUI_Shop_Level", -190, 140, 90, 30);
		Kit.Number(level.gameObject, 5);
		Kit.Progress(level.gameObject);
		Kit.Number(Kit.Widget<GUI_Shop_Coin>("GUI_Shop_Coin", -80, 140, 110, 30).gameObject, 15);
		Kit.Number(Kit.Widget<GUI_Shop_Jewel>("GUI_Shop_Jewel", 30, 140, 90, 30).gameObject, 15);
		Kit.Widget<GUI_Shop_GetMore>("GUI_Shop_GetMore", 130, 140, 90, 30);
		Kit.Widget<GUI_Shop_Option>("GUI_Shop_Option", 210, 140, 50, 30);

		// Tabs.
		var stat = Kit.Widget<GUI_Shop_Stat>("GUI_Shop_Stat", -190, 100, 74, 36);
		stat.normal = Kit.Quad("normal", stat.transform).gameObject;
		stat.selected = Kit.Quad("selected", stat.transform).gameObject;
		var weapon = Kit.Widget<GUI_Shop_Weapon>("GUI_Shop_Weapon", -80, 100, 116, 36);
		weapon.normal = Kit.Quad("normal", weapon.transform).gameObject;
		weapon.selected = Kit.Quad("selected", weapon.transform).gameObject;
		Kit.Widget<GUI_Guide_Weapon>("GUI_Guide_Weapon", -5, 100, 24, 24);
		var item = Kit.Widget<GUI_Shop_Item>("GUI_Shop_Item", 50, 100, 70, 34);
		item.normal = Kit.Quad("normal", item.transform).gameObject;
		item.selected = Kit.Quad("selected", item.transform).gameObject;
		Kit.Widget<GUI_Shop_GameCenter>("GUI_Shop_GameCenter", 150, 100, 70, 36);

		// Stat tab: a row per stat with its minus and plus buttons, the plus guide beside them.
		var pow = Kit.Widget<GUI_Stat_POW>("GUI_Stat_POW", -30, 50, 200, 30);
		StatRow(pow.gameObject, out pow.m_Stat, out pow.m_Stat2, out pow.progress1, out pow.progress2, out pow.plus, out pow.minus);
		Kit.Widget<GUI_Stat_POW_Minus>("GUI_Stat_POW_Minus", -165, 50, 30, 30);
		Kit.Widget<GUI_Stat_POW_Plus>("GUI_Stat_POW_Plus", 115, 50, 30, 30);
		var con = Kit.Widget<GUI_Stat_CON>("GUI_Stat_CON", -30, 10, 200, 30);
		StatRow(con.gameObject, out con.m_Stat, out con.m_Stat2, out con.progress1, out con.progress2, out con.plus, out con.minus);
		Kit.Widget<GUI_Stat_CON_Minus>("GUI_Stat_CON_Minus", -165, 10, 30, 30);
		Kit.Widget<GUI_Stat_CON_Plus>("GUI_Stat_CON_Plus", 115, 10, 30, 30);
		var rag = Kit.Widget<GUI_Stat_RAG>("GUI_Stat_RAG", -30, -30, 200, 30);
		StatRow(rag.gameObject, out rag.m_Stat, out rag.m_Stat2, out rag.progress1, out rag.progress2, out rag.plus, out rag.minus);
		Kit.Widget<GUI_Stat_RAG_Minus>("GUI_Stat_RAG_Minus", -165, -30, 30, 30);
		Kit.Widget<GUI_Stat_RAG_Plus>("GUI_Stat_RAG_Plus", 115, -30, 30, 30);
		var plus = Kit.Widget<GUI_Guide_Stat_Plus>("GUI_Guide_Stat_Plus", 145, 10, 20, 110);
		plus.arrows = new Transform[3];
		for (int i = 0; i < 3; i++)
			plus.arrows[i] = Kit.Quad("arrow" + i, plus.transform, 0, 0.4f - i * 0.4f, 1, 0.25f).transform;
		Kit.Widget<GUI_Stat_Button>("GUI_Stat_Button", 0, -135, 103, 49);
		Kit.Widget<GUI_Guide_Stat_Confirm>("GUI_Guide_Stat_Confirm", 70, -135, 24, 24);

		// Weapon tab: the full-width item cursor (five slots) and the buy/equip button.
		var cursor = Kit.Widget<GUI_Shop_Cursor>("GUI_Shop_Cursor", 0, 15, 480, 120);
		cursor.icons = new MeshRenderer[5];
		cursor.equiped = new MeshRenderer[5];
		cursor.sold = new MeshRenderer[5];
		cursor.numbers = new ObjectNumber[5];
		cursor.red_numbers = new ObjectNumber[5];
		for (int i = 0; i < 5; i++)
		{
			float x = i * 12.0f - 24.0f;
			cursor.icons[i] = Kit.Quad("icon" + i, cursor.transform, x);
			cursor.equiped[i] = Kit.Quad("equiped" + i, cursor.transform, x);
			cursor.sold[i] = Kit.Quad("sold" + i, cursor.transform, x);
			cursor.numbers[i] = Kit.Number("price" + i, cursor.transform, 13, x);
			cursor.red_numbers[i] = Kit.Number("red_price" + i, cursor.transform, 13, x);
		}
		var button = Kit.Widget<GUI_Shop_Button>("GUI_Shop_Button", 0, -135, 103, 49);
		button.frame = Kit.Quad("frame", button.transform);
		button.buy = Kit.Quad("buy", button.transform);
		button.equip = Kit.Quad("equip", button.transform);
		Kit.Widget<GUI_Guide_Buy>("GUI_Guide_Buy", -70, -135, 24, 24);

		// Bottom row.
		Kit.Widget<GUI_Shop_Back>("GUI_Shop_Back", -190, -135, 90, 40);
		Kit.Widget<GUI_Shop_Retry>("GUI_Shop_Retry", 180, -135, 110, 40);
		Kit.Widget<GUI_Guide_Start>("GUI_Guide_Start", 110, -135, 20, 24);

		// Options panel in the middle; its back button sits where Retry is (hidden meanwhile).
		TitleScene.Options(0, -15, 300, 170, 120, -135);

		Kit.Widget<GUI_Loading>("GUI_Loading", 0, 0, 480, 320);
	}

	// The pieces of a stat row: value and change numbers, saved and pending bars, +/- marks.
	static void StatRow(GameObject row, out ObjectNumber value, out ObjectNumber change, out ObjectProgress saved, out ObjectProgress pending, out MeshRenderer plus, out MeshRenderer minus)
	{
		value = Kit.Number("value", row.transform, 7, -0.35f);
		change = Kit.Number("change", row.transform, 7, 0.35f);
		saved = Kit.Progress(Kit.Obj("saved", row.transform));
		pending = Kit.Progress(Kit.Obj("pending", row.transform));
		plus = Kit.Quad("plus", row.transform, 0.45f);
		minus = Kit.Quad("minus", row.transform, 0.45f);
	}
}
