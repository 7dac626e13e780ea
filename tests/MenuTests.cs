/*
 * Drives the boot and menu scenes with taps and waits, and checks what the menu shows, saves and
 * writes to the host's output. That covers the scene loaded after boot, music tracks, records,
 * rank and progress texts, mode buttons, small buttons, sliding panels and the rate prompt, the
 * shop, achievements, rewarded videos and interstitial pacing. Values are seeded into PlayerPrefs
 * before Start so the menu reads them when it loads. Scene loads, opened addresses and ad events
 * are checked as lines in the captured console output.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void Boot_loads_the_menu_and_keeps_ads_and_music_going()
	{
		Start(0, "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find("ADS"));
		var music = Find("music").GetComponent<AudioSource>();
		Assert.Equal("track1", music.clip.name);
		// ADS and the music object survive the load into scene 2, and by then the track has
		// changed to track2.
		Run("tap play", "wait 95");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Find("ADS"));
		Assert.Equal("track2", music.clip.name);
	}

	[Fact]
	public void Menu_shows_records_rank_progress_and_gold()
	{
		Set("timer", 20);
		Set("hard", 10);
		Set("lvl", 15);
		Set("gold", 40);
		Start(1, "wait 0.1");
		Assert.Equal(new[] { "20", "10", "15", "3. advanced", "50 / 100%", "40", "40", "Play" },
			new[] { "t_timer_lvl", "t_hard_lvl", "t_play_lvl", "t_class_name", "t_nextlevel", "t_gold", "t_gold2", "label" }.Select(Text));
	}

	[Fact]
	public void Menu_speaks_Russian_when_the_system_does()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("ru-RU");
		Start(1, "wait 0.1");
		Assert.Equal("1. новичок", Text("t_class_name"));
		Assert.Equal("Играть", Text("label"));
	}

	[Theory]
	[InlineData(30, "1. newbie", "0 / 100%")]
	[InlineData(31, "2. amateur", "3 / 100%")]
	[InlineData(90, "3. advanced", "100 / 100%")]
	[InlineData(120, "4. professional", "100 / 100%")]
	[InlineData(121, "5. expert", "3 / 100%")]
	[InlineData(151, "6. king", "3 / 100%")]
	[InlineData(181, "7. god", "100 / 100%")]
	public void Rank_bands_start_past_every_30_points(int points, string rank, string progress)
	{
		Set("lvl", points);
		Start(1, "wait 0.1");
		Assert.Equal(rank, Text("t_class_name"));
		Assert.Equal(progress, Text("t_nextlevel"));
		// Above 120 points, _BlockHero is moved up to y 1000. Otherwise it stays at y 1.
		Assert.Equal(points > 120 ? 1000 : 1, Position("_BlockHero").y);
	}

	[Theory]
	[InlineData("play", 2, 4, 1)]
	[InlineData("hardmode", 2, 1, 2)]
	[InlineData("timer", 3, 500, 3)]
	public void Mode_buttons_fade_and_load_their_scene(string button, int scene, int level, int mode)
	{
		Set("lvl", 4);
		// After a 1 second fade the menu is still loaded, and the new scene arrives within the
		// next 0.2 seconds. Play starts at the saved lvl (4), hard mode at level 1, timer mode at
		// 500, with lvl_type 1, 2 or 3.
		Start(1, "wait 0.1", "tap " + button, "wait 1");
		Assert.Equal(1, Application.loadedLevel);
		Run("wait 0.2");
		Assert.Equal(scene, Application.loadedLevel);
		Assert.Equal(level, Pref("lvl_cur"));
		Assert.Equal(mode, Pref("lvl_type"));
	}

	[Fact]
	public void Small_buttons_change_level_and_gold_open_the_address_and_exit()
	{
		// From 0, lvlup twice and lvldwn once leaves lvl at 1.
		Start(1, "wait 0.1", "tap lvlup", "wait 0.3", "tap lvlup", "wait 0.3", "tap lvldwn", "wait 0.3", "tap lvlGold", "wait 0.3", "tap info", "wait 0.3");
		Assert.Equal(1, Pref("lvl"));
		Assert.Equal("3765", Text("t_gold"));
		Assert.Contains("open https://www.instagram.com/example.studio/", output.ToString());
		// Exit also waits between 1 and 1.2 seconds before the engine quits.
		Run("tap exit", "wait 1");
		Assert.False(Engine.quit);
		Run("wait 0.2");
		Assert.True(Engine.quit);
	}

	[Theory]
	[InlineData("rateyes", 100, 500)]
	[InlineData("rateno", -1, 0)]
	public void Panels_slide_and_the_rate_prompt_shows_on_a_return_while_rate_is_2_to_49(string answer, int rate, int gold)
	{
		// Starting at 1, the prompt stays hidden on the first returns and shows after the
		// achievements round trip. It sits at y 0 when shown and at y 900 when hidden.
		Set("rate", 1);
		Start(1, "wait 0.1", "tap shop", "wait 0.5");
		Assert.Equal(-10, Position("menus").x);
		Run("tap back", "wait 0.5", "tap achive", "wait 0.5");
		Assert.Equal(10, Position("menus").x);
		Assert.Equal(900, Position("RateUs").y);
		Run("tap back", "wait 0.5");
		Assert.Equal(0, Position("menus").x);
		Assert.Equal(0, Position("RateUs").y);
		Run("tap " + answer, "wait 0.5");
		Assert.Equal(900, Position("RateUs").y);
		Assert.Equal(rate, Pref("rate"));
		Assert.Equal(gold, Pref("gold"));
		// Only the yes answer opens the store page, pays 500 gold and sets rate to 100. No sets it
		// to -1.
		Assert.Equal(gold > 0, output.ToString().Contains("open https://play.google.com/"));
		// With rate now outside 2 to 49, four more round trips never bring the prompt back.
		for (int i = 0; i < 4; i++) Run("tap shop", "wait 0.5", "tap back", "wait 0.5");
		Assert.Equal(900, Position("RateUs").y);
	}

	[Fact]
	public void Shop_sells_a_hero_only_when_gold_covers_it_then_selects_it()
	{
		Set("gold", 1000);
		// Hero 4 costs more than the 1000 gold held, so the tap changes nothing. Hero 2 then costs
		// 300.
		Start(1, "wait 0.1", "tap shop", "wait 0.5", "tap 4", "wait 0.3");
		Assert.Equal(1000, Pref("gold"));
		Assert.Equal(0, Pref("4"));
		Assert.Equal("HeroBuy", Find("4").tag);
		Run("tap 2", "wait 0.2");
		Assert.Equal(700, Pref("gold"));
		Assert.Equal(1, Pref("2"));
		Assert.True(Find("buyparticle(Clone)"));
		Run("wait 0.1");
		Assert.Equal("HeroSelect", Find("2").tag);
		Assert.DoesNotContain(Find("2").transform.Cast<Transform>(), c => c.name == "text_price");
		// A second tap on an owned hero selects it: it is tinted green and the previous one
		// returns to white.
		Run("tap 2", "wait 0.2");
		Assert.Equal(2, Pref("CurrentHero"));
		Assert.Equal(new Color(0, 1, 0), Find("2").GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Color(1, 1, 1), Find("1").GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void Achievements_show_tier_and_next_goal_from_each_threshold_on()
	{
		Set("Jumps", 1000);
		Set("Death", 2500);
		Set("Dodge", 1199);
		Set("WithoutDeath", 3);
		Set("timer", 95);
		Start(1, "wait 0.1");
		// A value equal to a threshold already counts toward it. For example, 1000 jumps shows
		// tier 2 with 1700 as the next goal, and 1199 dodges shows tier 8 aiming at 1200.
		Assert.Equal(new[] { "2 1000 / 1700", "9 2500 / 5000", "8 1199 / 1200", "1 3 / 5", "7 95 / 100 sec." }, Forms());
	}

	/// <summary>
	/// Reads the objects "1t" to "5t" and joins each one's t_lvlachive and t_progress child texts.
	/// </summary>
	static string[] Forms() => Enumerable.Range(1, 5).Select(i => Find(i + "t").transform.Cast<Transform>().ToDictionary(c => c.name, c => c.GetComponent<TextMesh>().text))
		.Select(t => t["t_lvlachive"] + " " + t["t_progress"]).ToArray();

	[Theory]
	[InlineData("finished", false, 100)]
	[InlineData("skipped", false, 0)]
	[InlineData("failed", false, 0)]
	[InlineData("finished", true, 0)]
	public void A_finished_video_pays_100_gold(string end, bool adsOff, int gold)
	{
		Start(0);
		Find("ADS").GetComponent<AdsGo>().AdsOff = adsOff;
		// The ad command sets the video's outcome before the tap. Only a finished video with ads
		// on pays 100.
		Run("wait 0.1", "ad " + end, "tap get_coin", "wait 0.3");
		Assert.Equal(gold, Pref("gold"));
		Assert.Equal(gold + "", Text("t_gold"));
	}

	[Fact]
	public void The_ads_scene_initialises_test_ads_and_shows_one()
	{
		Start(4, "wait 1");
		Assert.Equal("load 4 ads\nads ready in test mode\nad: test interstitial shown\n", output.ToString().Replace("\r", ""));
	}

	[Fact]
	public void Interstitials_come_at_most_once_per_85_seconds_of_play()
	{
		Start(0, "wait 0.1");
		// Starting from 84, two seconds of play passes 85, so the first stop shows one
		// interstitial. The second round adds too little play for another.
		Find("ADS").GetComponent<AdsGo>().gameTime = 84;
		Run("tap play", "wait 2", "tap b_stop", "wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, output.ToString().Split("ad: interstitial shown").Length - 1);
		Run("tap play", "wait 2", "tap b_stop", "wait 0.1");
		Assert.Equal(1, output.ToString().Split("ad: interstitial shown").Length - 1);
	}

	[Fact]
	public void Menu_effects_and_ships_move_and_settle()
	{
		Start(1, "wait 1");
		Assert.Equal(1, Find("logo").transform.localScale.x);
		var tilt = Find("logo").transform.eulerAngles.z;
		// eulerAngles stay within 0 to 360, so a tilt of up to 16 degrees either way shows as at
		// most 16 or at least 344.
		Assert.True(tilt <= 16 || tilt >= 344);
		Assert.InRange(Find("coin_ico").transform.eulerAngles.z, 99, 101);
		Assert.InRange(Find("play").transform.localScale.x, 0.94f, 1.06f);
		Assert.InRange(Find("get_coin").GetComponent<SpriteRenderer>().color.a, 0.9f, 1);
		var ships = Engine.objects.Where(g => g.name == "ship_up(Clone)").ToList();
		Assert.InRange(ships.Count, 6, 8);
		// Each spawned ship hangs under menus, so it moves with the panel slides.
		Assert.All(ships, s => Assert.Equal(Find("menus").transform, s.transform.parent));
		Assert.True(ships[0].transform.position.y > -7 + 2.5f);
		Run("tap play", "wait 1");
		Assert.InRange(Find("bg_sdw").GetComponent<SpriteRenderer>().color.a, 0.8f, 1);
	}
}
