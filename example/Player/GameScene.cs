using UnityEngine;

/// <summary>
/// The Game scene: zombie, hero, camera, ground and air zones, tiles, clouds, the HUD, the result
/// screen and the new-record popup. Gameplay space: the zombie rests at the origin of "World", the
/// ground is 17 units below it (ObjectZombie.Ground), monsters stand on it in their zone. GUI space
/// is in pixels from the screen centre (Kit.Widget).
/// </summary>
static class GameScene
{
	public static void Build()
	{
		var world = Kit.Obj("World").transform;

		// Prefabs the scripts clone.
		var smoke = Kit.ParticleTemplate("prefab_smoke");
		var fly = Kit.ParticleTemplate("prefab_fly");
		var blast = Kit.ParticleTemplate("prefab_explosion");
		var effect = Kit.EmitterTemplate("prefab_effect");
		Transform[] weapons = new Transform[4];
		string[] weapon_names = { "weapon_wood", "weapon_pipe", "weapon_hammer", "weapon_fish" };
		for (int i = 0; i < weapons.Length; i++)
		{
			weapons[i] = Kit.Template(weapon_names[i]).transform;
			Kit.Quad("model", weapons[i], 0, 2, 1, 4);
		}

		// Zombie and hero come before SceneGame: their Start must run before its Start resets them.
		var zombie = Kit.Obj("Zombie", world).AddComponent<ObjectZombie>();
		zombie.prefab_smoke = smoke;
		zombie.prefab_fly = fly;
		zombie.prefab_explosion = blast;
		zombie.zombie = Kit.Obj("zombie", zombie.transform).transform;
		Kit.Model("model", zombie.zombie, 4, 4, "default", 1f, "hit1", 0.8f, "hit2", 0.6f, "hit3", 0.6f, "hit4", 0.8f);
		zombie.ship = Kit.Quad("ship", zombie.transform, 0, 0, 8, 4).transform;
		zombie.emotion = Kit.Quad("emotion", zombie.transform, 1, 4, 2, 2).transform;
		zombie.ass = Kit.Obj("ass", zombie.transform, -1.5f, -1).transform;
		zombie.explosion = Kit.Sprite("explosion", zombie.transform, 0, 0, 16);
		zombie.spark = Kit.Sprite("spark", zombie.transform);

		var hero = Kit.Obj("Hero", world, -8, -13).AddComponent<ObjectHero>();
		hero.weapon_wood = weapons[0];
		hero.weapon_pipe = weapons[1];
		hero.weapon_hammer = weapons[2];
		hero.weapon_fish = weapons[3];
		hero.hero = Kit.Obj("hero", hero.transform).transform;
		Kit.Model("model", hero.hero, 4, 8, "default", 1f, "hit", 1f);
		hero.hand = Kit.Obj("hand", hero.hero, 1.5f, 1).transform;
		hero.spark = Kit.Sprite("spark", hero.transform, 3, 2);
		hero.move_speed = 1f;

		// The camera targets: the hero's view before the hit, the zombie's view in flight.
		var center_hero = Kit.Obj("center_hero", world, -4, 0).transform;
		var center_zombie = Kit.Obj("center_zombie", world).transform;

		var cam = Kit.Obj("Camera_Main", world);
		var main = cam.AddComponent<Camera>();
		main.orthographic = true;
		main.orthographicSize = 16;
		var back = Kit.Obj("Camera_Back", cam.transform).AddComponent<Camera>();
		back.orthographic = true;
		back.orthographicSize = 16;
		var camera_main = cam.AddComponent<Camera_Main>();
		camera_main.color_low = new Color(0.55f, 0.8f, 1f, 1f);
		camera_main.color_high = new Color(0.05f, 0.05f, 0.25f, 1f);

		// Ground zones: 240 apart, monsters placed along x by ObjectZoneGround.Mix; created before
		// SceneGame, so its reset moves the first zone on to 720 as it does on every retry.
		for (int i = 0; i < 3; i++)
			GroundZone(world, i);

		// Air zones: 3 columns 50 apart x 3 layers 50 apart, rolling up and down with the zombie.
		for (int c = 0; c < 3; c++)
			for (int l = 0; l < 3; l++)
				AirZone(world, c, l, effect);

		var tile = Kit.Obj("Tile_Ground", world, 0, -17).AddComponent<ObjectTile>();
		Kit.Quad("ground", tile.transform, 0, -3, 48, 6);
		tile.width = 48;
		tile.speed_x = 1;
		var far = Kit.Obj("Tile_Hill", world, 0, -10).AddComponent<ObjectTile>();
		Kit.Quad("hill", far.transform, 0, 0, 48, 8);
		far.width = 48;
		far.speed_x = 0.3f;

		for (int i = 0; i < 3; i++)
		{
			var cloud = Kit.Obj("Cloud" + i, world, -30 + 35 * i, 10 + 12 * i).AddComponent<ObjectCloud>();
			cloud.transform.localScale = new Vector3(80, 30, 1);
			cloud.speed = 0.3f + 0.1f * i;
			cloud.gameObject.AddComponent<MeshRenderer>();
		}

		var scene = Kit.Obj("SceneGame").AddComponent<SceneGame>();
		scene.center_hero = center_hero;
		scene.center_zombie = center_zombie;

		var gui = Kit.Obj("Camera_GUI", null, 0, 0, -10);
		var gui_cam = gui.AddComponent<Camera>();
		gui_cam.orthographic = true;
		gui_cam.orthographicSize = 16;
		gui.AddComponent<Camera_GUI>();

		Hud();
		Result();
	}

	// The sector is Level / 2 - 1 plus one per 240 flown (-1 at the start of level 1): a mimic from
	// -1, worm and super mimic from 0, a second mimic from 1, the eater from 2, a super mimic pair
	// from 3. Mix places at most four of them.
	static void GroundZone(Transform world, int index)
	{
		var zone = Kit.Obj("ZoneGround" + index, world, 240 * index, 0).AddComponent<ObjectZoneGround>();
		var t = zone.transform;

		var eater = Kit.Obj("Eater", t, 0, -17).AddComponent<ObjectEater>();
		Kit.Model("model", eater.transform, 8, 10, "belch", 1f, "eating", 1f, "chew", 1.2f, "spit", 0.8f);
		eater.MinSector = 2;
		eater.MaxSector = 99;
		zone.Eater = eater;

		var worm = Kit.Obj("Worm", t, 0, -17).AddComponent<ObjectWorm>();
		Kit.Model("model", worm.transform, 3, 6, "hit", 0.8f);
		worm.MinSector = 0;
		worm.MaxSector = 99;
		zone.Worms = new[] { worm };

		zone.Mimic_1 = Mimic(t, "Mimic_1", -1);
		zone.Mimic_2 = Mimic(t, "Mimic_2", 1);

		zone.SuperMimic_1 = SuperMimic(t, "SuperMimic_1", 0, 0);
		zone.SuperMimic_2 = new[] { SuperMimic(t, "SuperMimic_2a", 0, 3), SuperMimic(t, "SuperMimic_2b", 6, 3) };
		zone.SuperMimic_3 = new ObjectSuperMimic[0];
	}

	static ObjectMimic Mimic(Transform zone, string name, int min_sector)
	{
		var mimic = Kit.Obj(name, zone, 0, -17).AddComponent<ObjectMimic>();
		mimic.anims = new[] { Kit.Model("model", mimic.transform, 4, 4, "move", 1f).transform };
		mimic.explostion = Kit.Sprite("explosion", mimic.transform, 0, 2, 8);
		mimic.MinSector = min_sector;
		mimic.MaxSector = 99;
		return mimic;
	}

	static ObjectSuperMimic SuperMimic(Transform zone, string name, float x, int min_sector)
	{
		var mimic = Kit.Obj(name, zone, x, -17).AddComponent<ObjectSuperMimic>();
		mimic.box = Kit.Obj("box", mimic.transform).transform;
		Kit.Model("model", mimic.box, 5, 5, "move", 1.2f);
		mimic.explostion = Kit.Sprite("explosion", mimic.transform, 0, 2, 8);
		mimic.MinSector = min_sector;
		mimic.MaxSector = 99;
		return mimic;
	}

	// One air zone: a row of coins and a bird; every second zone a power orb too.
	static void AirZone(Transform world, int column, int layer, Transform effect)
	{
		var zone = Kit.Obj("ZoneAir" + column + layer, world, 50 + 50 * column, 50 * layer).AddComponent<ObjectZoneAir>();
		var t = zone.transform;
		zone.AutoMix = true;
		zone.MinLayer = 0;
		zone.MaxLayer = 20;
		zone.isBonusZone = false;
		zone.MinSector = -1;
		zone.MaxSector = 99;
		zone.Birds = new ObjectBird[0];
		zone.Coins = new ObjectCoin[0];
		zone.Powers = new ObjectPower[0];

		for (int i = 0; i < 3; i++)
		{
			var coin = Kit.Obj("Coin" + i, t, -12 + 12 * i, 0).AddComponent<ObjectCoin>();
			coin.effect2 = effect;
			coin.coin = Kit.Quad("coin", coin.transform, 0, 0, 2, 2).transform;
			Kit.Quad("shine", coin.transform, 0, 0, 3, 3);
		}
		var bird = Kit.Obj("Bird", t, 6, 10).AddComponent<ObjectBird>();
		bird.model = Kit.Model("model", bird.transform, 4, 3, "fly", 0.5f).GetComponent<SkinnedMeshRenderer>();
		bird.spark = Kit.Sprite("spark", bird.transform);
		bird.HideSpeed = 1000;
		if ((column + layer) % 2 == 0)
		{
			var power = Kit.Obj("Power", t, -6, 12).AddComponent<ObjectPower>();
			power.effect2 = effect;
			power.coin = Kit.Quad("orb", power.transform, 0, 0, 2, 2).transform;
			Kit.Quad("shine", power.transform, 0, 0, 3, 3);
		}
	}

	// The HUD in pixels; the three gauges take taps anywhere (their Install covers the screen).
	static void Hud()
	{
		Kit.Widget<GUI_Game_Shop>("GUI_Game_Shop", -180, -125, 90, 50);
		Kit.Widget<GUI_Game_Start>("GUI_Game_Start", 170, -125, 110, 50);
		Kit.Widget<GUI_Guide_Game>("GUI_Guide_Game", 170, -80, 110, 30);

		var angle = Kit.Widget<GUI_Game_GaugeAngle>("GUI_Game_GaugeAngle", -110, -30, 120, 120);
		angle.angle = Kit.Quad("needle", angle.transform, 0, 0, 0.05f, 0.5f).transform;
		angle.indicator = Kit.Quad("indicator", angle.transform, 0, 0.6f, 0.3f, 0.15f).transform;

		var power = Kit.Widget<GUI_Game_GaugePower>("GUI_Game_GaugePower", 50, -30, 120, 120);
		power.angle = Kit.Quad("needle", power.transform, 0, 0, 0.05f, 0.5f).transform;
		power.indicator = Kit.Quad("indicator", power.transform, 0, 0.6f, 0.3f, 0.15f).transform;

		var worm = Kit.Widget<GUI_Game_WormAngle>("GUI_Game_WormAngle", 0, -40, 100, 100);
		worm.angle = Kit.Quad("needle", worm.transform, 0, 0, 0.05f, 0.5f).transform;
		worm.indicator = Kit.Quad("indicator", worm.transform, 0, 0.6f, 0.3f, 0.15f).transform;

		var rage = Kit.Widget<GUI_Game_Rage>("GUI_Game_Rage", 175, 55, 120, 120);
		var gauge = Kit.Obj("gauge", rage.transform).AddComponent<ObjectCoolTime>();
		gauge.rect1 = Kit.Quad("rect1", gauge.transform);
		gauge.rect2 = Kit.Quad("rect2", gauge.transform);
		gauge.rect3 = Kit.Quad("rect3", gauge.transform);
		gauge.clip1 = Kit.Quad("clip1", gauge.transform);
		gauge.clip2 = Kit.Quad("clip2", gauge.transform);
		gauge.clip3 = Kit.Quad("clip3", gauge.transform);
		gauge.clip4 = Kit.Quad("clip4", gauge.transform);
		rage.gauge = gauge;
		rage.light = Kit.Quad("light", rage.transform, 0, 0, 1.1f, 1.1f);
		rage.text_rage = Kit.Quad("text_rage", rage.transform, 0, -0.6f, 0.8f, 0.2f);
		rage.text_touch = Kit.Quad("text_touch", rage.transform, 0, -0.6f, 0.8f, 0.2f);

		Kit.Widget<GUI_Game_Indicator>("GUI_Game_Indicator", 0, 130, 60, 40);

		Kit.Number(Kit.Widget<GUI_Game_Distance>("GUI_Game_Distance", -160, 140, 140, 28).gameObject, 15);
		Kit.Number(Kit.Widget<GUI_Game_Height>("GUI_Game_Height", -160, 105, 140, 28).gameObject, 15);
		Kit.Number(Kit.Widget<GUI_Game_Money>("GUI_Game_Money", 160, 140, 140, 28).gameObject, 15);
	}

	// The result frame holds its counters and level bar; the buttons sit below it; the new-record
	// popup lies over the frame with its confirm button inside.
	static void Result()
	{
		Kit.Widget<GUI_Result_Frame>("GUI_Result_Frame", 0, -10, 300, 200);
		Kit.Number(Kit.Widget<GUI_Result_Distance>("GUI_Result_Distance", 40, 60, 160, 26).gameObject, 15);
		Kit.Number(Kit.Widget<GUI_Result_Exp>("GUI_Result_Exp", 40, 28, 160, 26).gameObject, 15);
		Kit.Number(Kit.Widget<GUI_Result_Money>("GUI_Result_Money", 40, -4, 160, 26).gameObject, 15);
		Kit.Number(Kit.Widget<GUI_Result_Jewel>("GUI_Result_Jewel", 40, -36, 160, 26).gameObject, 15);
		var progress = Kit.Widget<GUI_Result_Progress>("GUI_Result_Progress", 0, -75, 240, 24);
		Kit.Number(progress.gameObject, 15);
		Kit.Progress(progress.gameObject, 1, 1);
		Kit.Widget<GUI_Result_NewRecord>("GUI_Result_NewRecord", 0, 110, 160, 30);

		Kit.Widget<GUI_Result_Shop>("GUI_Result_Shop", -70, -135, 100, 40);
		Kit.Widget<GUI_Result_Retry>("GUI_Result_Retry", 70, -135, 100, 40);
		Kit.Widget<GUI_Guide_Shop>("GUI_Guide_Shop", -185, -135, 80, 30);
		Kit.Widget<GUI_Load_ToShop>("GUI_Load_ToShop", 0, 0, 480, 320);

		var rank = Kit.Widget<GUI_Rank_New_Frame>("GUI_Rank_New_Frame", 0, 0, 280, 170);
		rank.Number = Kit.Number("Number", rank.transform, 15, 0, 0.25f);
		Kit.Widget<GUI_Rank_New_Confirm>("GUI_Rank_New_Confirm", 0, -60, 100, 36);
	}
}
