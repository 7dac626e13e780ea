/*
 * Builds the scenes as trees of GameObjects: Register hands Engine one builder per scene index,
 * and Engine.Load runs it. Make, Sprite, Box, Button, Ship and Text place an object at a local
 * position under its parent and add a renderer, collider, tag or text. Trees passed through
 * Engine.Prefab leave the live list and serve only as templates for Instantiate, which copies them
 * back into the scene. Load holds back Awake until its builder returns, so field values set right
 * after AddComponent are in place when the scripts first run. Templates never get Awake at all.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's scenes as the engine would load them: blank placeholders (no art) with the names, tags,
/// boxes, scripts and field values that the scripts look up.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.Scene(0, "boot", Boot);
		Engine.Scene(1, "menu", Menu);
		Engine.Scene(2, "1", Level);
		Engine.Scene(3, "timelaps", Level);
		Engine.Scene(4, "ads", () => new GameObject("ads").AddComponent<NewBehaviourScript>());
	}

	static void Boot()
	{
		new GameObject("ADS").AddComponent<AdsGo>();
		var music = new GameObject("music");
		music.AddComponent<AudioSource>();
		// Five clips, track0 to track4, whose lengths in seconds set how long the stub AudioSource
		// plays each.
		music.AddComponent<music_plays>().otherClip = new[] { 140f, 95, 120, 105, 130 }.Select((length, i) => new AudioClip("track" + i, length)).ToArray();
	}

	static void Menu()
	{
		var camera = Make("Main Camera", null, 0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<MenuMain>().buyparticle = Particle("buyparticle");
		Sprite(Make("bg_sdw", null, 0, 0, -5)).color = new Color(0, 0, 0, 0);
		Text("t_gold", null, -1, 4.5f);
		Make("coin_ico", null, -1.6f, 4.5f).AddComponent<RotateZ>();

		var menus = Make("menus", null, 0, 0);
		var main = Make("main", menus.transform, 0, 0).transform;
		var logo = Sprite(Make("logo", main, 0, 3.8f)).gameObject;
		logo.AddComponent<ScaleAll>().speed = 2;
		logo.AddComponent<RotateZ_pingpong>();
		string[] buttons = { "play", "hardmode", "timer", "shop", "achive", "get_coin", "info", "exit", "lvlup", "lvldwn", "lvlGold" };
		for (int i = 0; i < buttons.Length; i++)
			Button(buttons[i], main, (i % 3 - 1) * 1.8f, 2.5f - i / 3);
		GameObject.Find("play").AddComponent<ScaleZButton>();
		GameObject.Find("get_coin").AddComponent<AlphaButton>();
		Label("play", "Играть", "Play");
		Label("shop", "Магазин", "Shop");
		Label("achive", "Награды", "Awards");
		Text("t_play_lvl", main, -1.8f, -1.5f);
		Text("t_hard_lvl", main, 0, -1.5f);
		Text("t_timer_lvl", main, 1.8f, -1.5f);
		Text("t_class_name", main, 0, -2.2f);
		Text("t_nextlevel", main, 0, -2.7f);

		var shop = Make("shop_panel", menus.transform, 10, 0).transform;
		Text("t_gold2", shop, 0, 3);
		int[] prices = { 0, 300, 700, 1500, 3000 };
		for (int i = 0; i < prices.Length; i++)
		{
			// Hero buttons are named "1" to "5", one unit high, at x -3.6 to 3.6. Each carries its
			// price text (0 to 3000) and a price_hero sprite below it.
			var hero = Button(i + 1 + "", shop, (i - 2) * 1.8f, 1, 1);
			hero.AddComponent<OnButtonHeroSelect>();
			Text("text_price", hero.transform, 0, -0.7f, prices[i] + "");
			Sprite(Make("price_hero", hero.transform, 0.4f, -0.7f));
		}
		// _BlockHero lies at x 3.6, over hero button "5", but at z -1. Raycast picks the smallest
		// z, so a tap there hits _BlockHero first.
		Button("_BlockHero", shop, 3.6f, 1, 1, -1);
		Button("back", shop, 0, -3);

		var achievements = Make("achievements", menus.transform, -10, 0).transform;
		for (int i = 1; i <= 5; i++)
		{
			var form = Make(i + "t", achievements, 0, 3 - i);
			form.AddComponent<OnAchiveForm>();
			Text("t_lvlachive", form.transform, -2, 0);
			Text("t_progress", form.transform, 1, 0);
		}
		Button("back", achievements, 0, -3.5f);

		var rate = Make("RateUs", null, 0, 900, -3).transform;
		Button("rateyes", rate, -1, 0);
		Button("rateno", rate, 1, 0);

		var ships = Make("ships", null, 0, 0).AddComponent<ShipGenerationMenu>();
		ships.ship_up = Engine.Prefab(Sprite(Make("ship_up", null, 3.5f, -7, 5)).gameObject);
		ships.ship_up.transform.localScale = new Vector3(-1, 1, 1);
		ships.ship_down = Engine.Prefab(Sprite(Make("ship_down", null, -3.5f, 7, 5)).gameObject);
	}

	/// <summary>Scene "1" and "timelaps": Gener reads the mode and level that the menu saved.</summary>
	static void Level()
	{
		var camera = Make("Main Camera", null, 0, 2, -10);
		camera.AddComponent<Camera>();
		var colors = camera.AddComponent<ColorMainGenerate>();
		// Colours repeat over 999 entries: background red steps 0, 0.2 … 0.8 every five entries,
		// and wall green steps 0, 0.25 … 0.75 every four.
		colors.bgcolor = Enumerable.Range(0, 999).Select(i => new Color(i % 5 * 0.2f, 0.2f, 0.5f)).ToArray();
		colors.wallcolor = Enumerable.Range(0, 999).Select(i => new Color(1, i % 4 * 0.25f, 0.3f)).ToArray();
		var textLevel = Make("TextLevel", null, 0, 0).AddComponent<TextLevel>();
		textLevel.times = 2;
		textLevel.textLvl = Text("text", textLevel.transform, 0, 0).gameObject;
		colors.TextLevel = Engine.Prefab(textLevel.gameObject);
		camera.AddComponent<CameraWay>();
		// Children of the camera keep their local offsets, so the background, sides, texts and
		// buttons follow it.
		var view = camera.transform;
		Sprite(Make("bg", view, 0, 0, 30));
		Make("left_side", view, -0.775f, 0, 1);
		Make("right_side", view, 0.775f, 0, 1);
		Sprite(Make("danger", view, 0, 0, 2));
		Text("lvl_progress", view, 0, 6);
		Text("besttime_text", view, 0, 5.5f);
		Text("TextGold", view, -0.6f, 6);
		Sprite(Make("GoldIco", view, -1.1f, 6, 1));
		Button("b_pause", view, 1, 5, 0.5f, 1).AddComponent<Texture_bank>().sprites = new[] { new Sprite("pause"), new Sprite("play") };
		Button("b_stop", view, -1, 5, 0.5f, 1);

		// x 0.775 puts the hero against the right wall. Its box is 1 × 0.45 = 0.45 wide, so half
		// is 0.225. The walls sit at ±1.25 and are 0.5 wide, so their inner faces are at ±1.0, and
		// 1.0 - 0.225 = 0.775.
		var hero = Make("hero", null, 0.775f, 0);
		hero.transform.localScale = new Vector3(0.45f, 0.45f, 1);
		// With a body, the stub's physics moves the hero by gravity toward +x. It also pushes the
		// hero out of walls and ships, which have no body.
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<BoxCollider2D>();
		Sprite(hero);
		hero.AddComponent<AudioSource>().clip = new AudioClip("jump", 0.2f);
		var control = hero.AddComponent<Control>();
		control.speed = 4.5f;
		control.DeathParticle = Particle("DeathParticle");
		control.GoldEff = Particle("GoldEff");

		var generation = Make("GENERATION", null, 0, 0).AddComponent<Gener>();
		// There are 21 templates, so kinds 0 to 9 each appear twice, and element20 is one more
		// empty element like element0 and element10.
		generation.Elements = Enumerable.Range(0, 21).Select(Element).ToArray();
		generation.LaserGen = LaserGen();
		// This lays 34 live copies of the empty element0, one per unit from y -13 to 20;
		// LastElement ends as the copy at y 20.
		for (int y = -13; y <= 20; y++)
			generation.LastElement = Object.Instantiate(generation.Elements[0], new Vector3(0, y, 0), Quaternion.identity);
	}

	/// <summary>
	/// One unit high: walls on both sides and, between them, what element i holds (i % 10): 0 nothing,
	/// 1 a coin, 2 a ship, 3 GoldLine, 4 GreenShipDestroy, 5 RedShipSwitch, 6 BlackShip, 7 BonusShip,
	/// 8 ScaleWidth and 9 MovementAB (both NoMore). Obstacles sit on the right, where the hero climbs.
	/// </summary>
	static GameObject Element(int i)
	{
		var element = Make("element" + i, null, 0, 0);
		element.AddComponent<GeneratorOnLine>();
		foreach (var x in new[] { -1.25f, 1.25f })
			Box(Make("wall", element.transform, x, 0), 0.5f, 1).AddComponent<ColorOnWall>();
		var e = element.transform;
		switch (i % 10)
		{
			case 1:
				Ship("coin", e, 0.75f, "Gold", 0.3f);
				break;
			case 2:
				Ship("ship", e, 0.6f);
				break;
			case 3:
				var line = Make("goldline", e, 0, 0).AddComponent<GoldLine>();
				// Ship points at the coin inside this tree, so Clone points each copy's Ship at
				// that copy's own coin.
				line.Ship = Ship("coin", line.transform, 0.75f, "Gold", 0.3f);
				line.GoldParticle = Particle("GoldParticle");
				break;
			case 4:
				Ship("greenship", e, 0.6f).AddComponent<GreenShipDestroy>();
				break;
			case 5:
				var red = Make("redship", e, 0, 0).AddComponent<RedShipSwitch>();
				red.ship = Ship("ship", red.transform, 0.6f);
				red.particl = Particle("particl");
				break;
			case 6:
				var black = Make("blackship", e, 0.6f, 0).AddComponent<BlackShip>();
				black.ship_sprite = Sprite(Make("ship_sprite", black.transform, 0, 0)).gameObject;
				// Ten Enemy ship templates, with widths from 0.4 to 0.85 in steps of 0.05. They
				// lie outside the element tree, so every copy shares them rather than getting its
				// own.
				black.ships = Enumerable.Range(0, 10).Select(k => Engine.Prefab(Ship("ship", null, 0, "Enemy", 0.4f + k * 0.05f))).ToArray();
				foreach (var ship in black.ships) ship.AddComponent<GreenShipDestroy>();
				black.effect = Particle("effect");
				break;
			case 7:
				var bonus = Make("bonusship", e, 0, 0).AddComponent<BonusShip>();
				bonus.ship_sprite = Ship("ship", bonus.transform, 0.6f);
				break;
			case 8:
				element.tag = "NoMore";
				Ship("bar", e, 0.5f, "Enemy", 0.9f).AddComponent<ScaleWidth>();
				break;
			case 9:
				element.tag = "NoMore";
				// The moving ship starts at x -0.6, and its EndPoint child sits 1.2 further right,
				// at x 0.6 in the element.
				var moving = Ship("ship", e, -0.6f);
				moving.AddComponent<MovementAB>().speed = 1.5f;
				Make("EndPoint", moving.transform, 1.2f, 0);
				break;
		}
		return Engine.Prefab(element);
	}

	static GameObject LaserGen()
	{
		var generation = Make("LaserGen", null, 0, 0).AddComponent<LaserGeneration>();
		generation.laser = Engine.Prefab(Ship("laser", null, 0, "Enemy", 0.5f, 8));
		generation.laser.AddComponent<MovementDown>();
		generation.attention = Engine.Prefab(Sprite(Make("attention", null, 0, 0)).gameObject);
		generation.attention.AddComponent<AlphaToLow>();
		generation.SpeedTrail = Engine.Prefab(Make("SpeedTrail", null, 0, 0));
		generation.SpeedTrail.AddComponent<MovementDown>();
		Sprite(Make("trail", generation.SpeedTrail.transform, 0, 0)).gameObject.AddComponent<RandomTrail>();
		return Engine.Prefab(generation.gameObject);
	}

	/// <summary>A particle effect: a blank that ScaleWidthToMin shrinks away.</summary>
	static GameObject Particle(string name)
	{
		var particle = Make(name, null, 0, 0);
		particle.AddComponent<ScaleWidthToMin>();
		return Engine.Prefab(particle);
	}

	static GameObject Make(string name, Transform parent, float x, float y, float z = 0)
	{
		var g = new GameObject(name);
		// The parent is set first because the stub's parent setter keeps the world position;
		// localPosition has to be set afterwards to be relative to the parent.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static SpriteRenderer Sprite(GameObject g) => g.AddComponent<SpriteRenderer>();

	static GameObject Box(GameObject g, float width, float height)
	{
		Sprite(g);
		g.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return g;
	}

	static GameObject Button(string name, Transform parent, float x, float y, float height = 0.8f, float z = 0) =>
		Box(Make(name, parent, x, y, z), 1.6f, height);

	/// <summary>
	/// Ships sit at y 0 in their parent and are Enemy boxes 0.6 × 0.4 unless the caller gives other
	/// values.
	/// </summary>
	static GameObject Ship(string name, Transform parent, float x, string tag = "Enemy", float width = 0.6f, float height = 0.4f)
	{
		var ship = Box(Make(name, parent, x, 0), width, height);
		ship.tag = tag;
		return ship;
	}

	static TextMesh Text(string name, Transform parent, float x, float y, string text = "")
	{
		var mesh = Make(name, parent, x, y).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	static void Label(string button, string rus, string eng)
	{
		// The label is a child of the first live object with the button's name.
		var label = Text("label", GameObject.Find(button).transform, 0, 0).gameObject.AddComponent<Translate>();
		label.Rus = rus;
		label.Eng = eng;
	}
}
