/*
 * Plays the level scene through the host's tap and wait commands and checks what the game does and
 * saves: hero and camera motion, gravity flips, laser waves, level-ups, deaths with restart and
 * ads, and obstacle behaviour. Play resets the engine and settings before every test, so a test
 * either reaches the level through boot and the menu with PlayLevel, or seeds PlayerPrefs with Set
 * and then starts scene 2 directly. Several tests write Gener's public fields (timerLvl, nokiller,
 * LastElement) to force a state, call Generate or LevelUp through BroadcastMessage, and read the
 * result back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// The property runs again on every access, so it returns the Gener on whatever GENERATION
	/// object the current scene holds.
	/// </summary>
	static Gener Generation => Find("GENERATION").GetComponent<Gener>();

	[Fact]
	public void The_hero_climbs_flips_walls_on_a_tap_and_the_camera_follows()
	{
		PlayLevel();
		Assert.Equal("LEVEL 1", Text("text"));
		var colors = Find("Main Camera").GetComponent<ColorMainGenerate>();
		Assert.Equal(colors.bgcolor[0], Find("bg").GetComponent<SpriteRenderer>().color);
		Assert.Equal(colors.wallcolor[0], Find("wall").GetComponent<SpriteRenderer>().color);
		var hero = Find("hero").transform;
		// The hero starts on the right wall at x 0.775. A tap mirrors it to -0.775, which is
		// checked further down.
		Assert.Equal(0.775f, hero.position.x, 0.01f);
		var y = hero.position.y;
		Run("wait 1");
		Assert.Equal(4.5f, hero.position.y - y, 0.1f);
		Assert.Equal(hero.position.y + 2, Position("Main Camera").y, 0.1f);
		Run("tap 0 0", "wait 1");
		Assert.Equal(1, Pref("Jumps"));
		// After one tap, gravity points along negative x. The death test shows it set back to
		// +9.81.
		Assert.Equal(-9.81f, Physics2D.gravity.x);
		Assert.Equal(-0.775f, hero.position.x, 0.01f);
		// Progress is timerLvl as a percentage of 21, rounded up. For example, a timerLvl of 3.1
		// gives ceil(14.76) = 15, shown as "15%".
		Assert.Equal(Mathf.Ceil(Generation.timerLvl / 21 * 100) + "%", Text("lvl_progress"));
		// Play seeds Random with 1, so this count of line generators stays the same from run to
		// run.
		Assert.Equal(34, Engine.objects.Count(g => g.GetComponent<GeneratorOnLine>()));
		Assert.True(Generation.LastElement.transform.position.y > 25);
	}

	[Fact]
	public void Pause_stops_time_without_a_jump_and_stop_goes_back_to_the_menu()
	{
		PlayLevel();
		Run("tap b_pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("play", Find("b_pause").GetComponent<SpriteRenderer>().sprite.name);
		var y = Position("hero").y;
		Run("wait 1", "tap b_pause");
		Assert.Equal(y, Position("hero").y);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("pause", Find("b_pause").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0, Pref("Jumps"));
		Run("tap b_stop", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void A_coin_pays_5_gold_and_flies_an_icon_to_GoldIco()
	{
		PlayLevel();
		Place(1, 1.5f);
		Run("wait 0.5");
		Assert.Equal(5, Pref("gold"));
		Assert.Equal("5", Text("TextGold"));
		Assert.Contains(Find("GoldIco").transform.Cast<Transform>(), c => c.name == "GoldIco(Clone)");
	}

	[Fact]
	public void A_laser_wave_warns_fires_and_levels_up()
	{
		PlayLevel();
		Generation.nokiller = true;
		Run("wait 20.5");
		// The wave starts after about 20.5 seconds of play. At level 1 it holds a single entry.
		var wave = Find("LaserGen(Clone)").GetComponent<LaserGeneration>();
		Assert.Single(wave.massiv);
		// With its only entry forced to 0, the warning appears at left_side, as the next
		// assertions check.
		wave.massiv[0] = 0;
		Run("wait 4.6");
		var warning = Find("attention(Clone)").transform;
		Assert.Equal(Find("left_side").transform.position.x, warning.position.x, 0.001f);
		Assert.Equal(Find("Main Camera").transform, warning.parent);
		Assert.All(Engine.objects.Where(g => g.name == "trail"), t => Assert.InRange(t.transform.localPosition.x, -0.1f, 0.1f));
		Run("wait 5");
		Assert.False(Find("LaserGen(Clone)"));
		Assert.True(Find("hero"));
		// Clearing the wave counts one dodge and raises lvl and lvl_cur from 1 to 2. Gold 6 is
		// three times the new level, like the 18 paid on reaching level 6 in the mode test below.
		Assert.Equal(new[] { 1, 1, 2, 2, 6 }, new[] { "Dodge", "WithoutDeath", "lvl", "lvl_cur", "gold" }.Select(Pref));
		Assert.Equal("6", Text("TextGold"));
		Assert.Equal(Find("Main Camera").GetComponent<ColorMainGenerate>().bgcolor[1], Find("bg").GetComponent<SpriteRenderer>().color);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(10, 5)]
	[InlineData(20, 7)]
	public void A_wave_has_a_laser_per_two_and_a_half_levels_up_to_7(int level, int lasers)
	{
		Set("lvl_cur", level);
		Start(2, "wait 0.1");
		// 100 is far past the 21 that fills the progress bar, so the next frame starts a laser
		// wave without waiting.
		Generation.timerLvl = 100;
		Run("wait 0.1");
		Assert.Equal(lasers, Find("LaserGen(Clone)").GetComponent<LaserGeneration>().massiv.Length);
		Assert.True(Generation.nokiller);
	}

	[Theory]
	[InlineData(1, 6, 6, 18)]
	[InlineData(2, 0, 5, 0)]
	public void Level_up_saves_and_pays_only_in_mode_1(int mode, int lvl, int current, int gold)
	{
		Set("lvl_cur", 5);
		Set("lvl_type", mode);
		Start(2, "wait 0.1");
		// BroadcastMessage calls LevelUp on GENERATION and its children before it returns, so the
		// asserts see the result at once.
		Find("GENERATION").BroadcastMessage("LevelUp");
		Assert.Equal(6, Generation.level);
		Assert.Equal(new[] { 1, lvl, current, gold }, new[] { "WithoutDeath", "lvl", "lvl_cur", "gold" }.Select(Pref));
	}

	[Fact]
	public void Only_empty_blocks_come_during_a_laser_wave()
	{
		Set("lvl_cur", 11);
		Start(2, "wait 0.1");
		Generation.timerLvl = 100;
		Run("wait 0.1");
		// Each direct Generate call during a wave must add element0.
		for (int i = 0; i < 4; i++)
		{
			Find("GENERATION").BroadcastMessage("Generate");
			Assert.Equal("element0(Clone)", Generation.LastElement.name);
		}
	}

	[Fact]
	public void A_NoMore_block_never_follows_another()
	{
		Set("lvl_cur", 30);
		Start(2);
		Generation.LastElement.tag = "NoMore";
		UnityEngine.Random.InitState(2);
		Find("GENERATION").BroadcastMessage("Generate");
		Assert.NotEqual("NoMore", Generation.LastElement.tag);
	}

	[Fact]
	public void An_enemy_kills_the_hero_and_the_level_restarts()
	{
		PlayLevel();
		Find("ADS").GetComponent<AdsGo>().gameTime = 85;
		Run("tap 0 0", "wait 1");
		// After the tap the hero is on the left wall, so the enemy is placed mirrored. The
		// death-mode test below, which has no tap, places it unmirrored.
		Place(2, 1.5f, flip: true);
		Run("wait 0.3");
		Assert.False(Find("hero"));
		Assert.Contains("ad: interstitial shown", output.ToString());
		Assert.True(Find("DeathParticle(Clone)"));
		Assert.Equal(9.81f, Physics2D.gravity.x);
		Assert.Equal(1, Pref("Death"));
		var camera = Find("Main Camera");
		Assert.NotNull(camera.GetComponent<Vibration>());
		Run("wait 0.5");
		Assert.Equal(0, camera.transform.eulerAngles.z);
		Assert.Null(camera.GetComponent<Vibration>());
		Run("wait 1.8");
		Assert.True(Find("hero"));
		// The level loads twice: once on entry and once on the restart after the death.
		Assert.Equal(2, output.ToString().Split("load 2 1").Length - 1);
	}

	[Theory]
	[InlineData("play", 0, 0)]
	[InlineData("hardmode", 1, 0)]
	[InlineData("timer", 0, 2)]
	public void A_death_keeps_the_record_of_its_own_mode_only(string button, int hard, int timer)
	{
		Start(0, "wait 0.1", "tap " + button, "wait 2");
		Place(2, 1.5f);
		Run("wait 0.3");
		Assert.False(Find("hero"));
		Assert.Equal(hard, Pref("hard"));
		Assert.Equal(timer, Pref("timer"));
	}

	[Fact]
	public void Obstacles_turn_flip_shrink_widen_move_and_fall()
	{
		PlayLevel();
		var red = Place(5, 4);
		var bar = Place(8, 12, flip: true).transform.Cast<Transform>().First(c => c.name == "bar");
		var moving = Place(9, 20).transform.Cast<Transform>().First(c => c.name == "ship");
		var lines = Enumerable.Range(0, 12).Select(i => Place(3, 6, flip: true)).ToList();
		Place(6, 9, flip: true);
		Place(4, 3, flip: true);
		var laser = UnityEngine.Object.Instantiate(Generation.LaserGen.GetComponent<LaserGeneration>().laser, Position("left_side"), Quaternion.identity);
		var top = laser.transform.position.y;
		Run("wait 0.1");
		Assert.Equal(0.01f, bar.localScale.x);
		Assert.True(moving.position.x > -0.6f);
		// The laser drops 5 units in its first 0.1 seconds.
		Assert.Equal(top - 5, laser.transform.position.y, 0.01f);
		Run("wait 0.9");
		Assert.Equal(-1, red.transform.Cast<Transform>().Last().localScale.x);
		Assert.Equal(1, bar.localScale.x);
		Assert.False(Find("blackship"));
		Assert.Equal(-0.6f, Position("ship(Clone)").x, 0.001f);
		Assert.False(Find("greenship"));
		// Each line's coin is the first child of that line's last child.
		var coins = lines.Select(l => l.transform.Cast<Transform>().Last().Cast<Transform>().First().gameObject).ToList();
		Assert.All(lines, l => Assert.Null(l.transform.Cast<Transform>().Last().GetComponent<GoldLine>()));
		Assert.InRange(coins.Count(c => c.tag == "Enemy"), 1, 6);
		Assert.True(Find("hero"));
	}

	[Fact]
	public void A_bonus_roll_of_100_tags_the_bonus_ship_and_throws_nothing()
	{
		Set("lvl_cur", 31);
		Start(2, "wait 0.5");
		var bonus = Place(7, 10, flip: true).transform.Cast<Transform>().Last();
		// Seeded after the placement, so the roll made in the next frame is repeatable.
		UnityEngine.Random.InitState(42);
		Run("wait 0.1");
		Assert.Equal("Bonus", bonus.Cast<Transform>().First().gameObject.tag);
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
