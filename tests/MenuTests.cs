/*
 * Tests for the main menu. The helpers read competition titles from the prefabs and step the
 * arrows until a title is shown. The tests cover browsing, Start popup sets, the review cut-off,
 * Version_checker, the scene that Play loads, the download, refill and ranking popups, Escape, the
 * sound setting across a restart, and the two money formatters. Popups are checked by their x
 * position, with 0 meaning shown.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>The main menu, 1_ss_main.</summary>
public class MenuTests : GameTest {

	/// <summary>
	/// Title(name) gets index −1 for an unknown prefab name, and indexing with it throws.
	/// </summary>
	static string Title(int i) { return Prefabs.Competitions[i].GetComponent<Simulation_Manager>().showing_title; }
	static string Title(string name) { return Title(Array.FindIndex(Prefabs.Competitions, c => c.name == name)); }
	static string NowSim() { return Driver.Find("label_nowSim").GetComponent<UILabel>().text; }
	static float X(string path) { return Driver.Find(path).transform.localPosition.x; }
	static void Browse(string name, string arrow = "btn_right") {
		string title = Title(name);
		// Clicks at most once per competition, so a title that is never shown fails the assert
		// instead of looping forever.
		for (int i = 0; i < Prefabs.Competitions.Length && NowSim() != title; i++) Driver.Click(arrow);
		Assert.Equal(title, NowSim());
	}

	[Fact]
	public void First_start_holds_500_gold_shown_for_betting_only_and_the_first_competition_and_right_shows_the_next() {
		Driver.Start();
		Assert.Equal(500, User.gold);
		// Show returns a text dump of the scene, one path with its label text per line.
		string show = Driver.Show();
		Assert.Contains("startPopup/label_nowSim: label \"World Cup 2018\"", show);
		Assert.Contains("label_nowSim_info: label \"" + Prefabs.Competitions[0].GetComponent<Simulation_Manager>().simulation_infos + "\"", show);
		Assert.Contains("Label_myGold: label \"$ 500\"", show);
		Assert.Contains("play intro", Engine.Events);
		Assert.Equal(0f, X("startPopup"));
		Driver.Click("btn_right");
		Assert.Contains("label_nowSim: label \"" + Title(1) + "\"", Driver.Show("label_nowSim"));
		// The gold label shows only on a betting competition. On EURO 2016 Betting it appears
		// after a tenth of a second.
		Assert.False(Driver.Find("Label_myGold").activeSelf);
		Browse("EURO 2016 Betting");
		Driver.Wait(0.1f);
		Assert.True(Driver.Find("Label_myGold").activeSelf);
	}

	[Fact]
	public void Right_steps_through_every_competition_back_to_the_first() {
		Driver.Start();
		for (int i = 1; i <= Prefabs.Competitions.Length; i++) {
			Driver.Click("btn_right");
			// i % Length wraps the last click back to index 0. With seven competitions, the
			// seventh click shows the first one again.
			string name = Prefabs.Competitions[i % Prefabs.Competitions.Length].name;
			Assert.Equal(Title(name), NowSim());
			Assert.Equal(Prefabs.Competitions[i % Prefabs.Competitions.Length].GetComponent<Simulation_Manager>().simulation_infos,
				Driver.Find("label_nowSim_info").GetComponent<UILabel>().text);
			Assert.Equal(name == "RANKING", Driver.Find("startPopup/honor").activeSelf);
			// Only EURO 2016, the competition Version_checker rejects below, is dimmed to 0.4.
			Assert.Equal(name == "EURO 2016" ? 0.4f : 0.78f, Driver.Find("label_nowSim").GetComponent<UIWidget>().alpha);
		}
		Driver.Click("btn_left");
		Assert.Equal("RANKING", NowSim());
	}

	[Fact]
	public void For_void_review_removes_the_club_competitions_only_before_its_date() {
		Driver.Start();
		detailFunc_ssMain detail = Driver.Find("0_SceneManager").GetComponent<detailFunc_ssMain>();
		// With a date in the past every competition stays. With a date next year, the two club
		// competitions become null in User.sim_Manager, which follows the prefab order.
		detail.for_void_review(DateTime.Now.Year - 1, 1, 1, 0);
		Assert.DoesNotContain(null, User.sim_Manager);
		detail.for_void_review(DateTime.Now.Year + 1, 1, 1, 0);
		Assert.Equal(new[] { "ChampsLeagu 1516", "EUROPA LEAGUE 15-16" },
			Prefabs.Competitions.Where((c, i) => User.sim_Manager[i] == null).Select(c => c.name));
	}

	[Fact]
	public void Arrows_wrap_around_and_skip_removed_entries() {
		Driver.Start();
		// With the club entries removed, left from the first competition gives RANKING and then
		// Copa América, skipping the nulls, and right walks back.
		Driver.Find("0_SceneManager").GetComponent<detailFunc_ssMain>().for_void_review(DateTime.Now.Year + 1, 1, 1, 0);
		Driver.Click("btn_left");
		Assert.Equal("RANKING", NowSim());
		Driver.Click("btn_left");
		Assert.Equal(Title("Copa América 2016"), NowSim());
		Driver.Click("btn_right");
		Assert.Equal("RANKING", NowSim());
		Driver.Click("btn_right");
		Assert.Equal("World Cup 2018", NowSim());
	}

	[Fact]
	public void Start_popup_switches_between_its_sets() {
		Driver.Start();
		Driver.Click("btn_to_betting");
		Assert.True(Driver.Find("objs_betting").activeSelf);
		Assert.False(Driver.Find("objs_simulations").activeSelf);
		Driver.Click("btn_to_simulation");
		Assert.True(Driver.Find("objs_simulations").activeSelf);
		Assert.False(Driver.Find("objs_betting").activeSelf);
	}

	[Fact]
	public void Version_checker_knows_this_versions_competitions_and_their_scenes() {
		Driver.Start();
		Version_checker v = User.GetComponent<Version_checker>();
		// Each check gets a fresh clone of the prefab. A true result sets next_sceneName, and a
		// false one puts the title into message_for_donwload.
		Func<string, Simulation_Manager> clone = name => ((GameObject)UnityEngine.Object.Instantiate(
			Prefabs.Competitions.First(c => c.name == name))).GetComponent<Simulation_Manager>();
		Assert.True(v.version_check(clone("World Cup 2018")));
		Assert.Equal("2_ss_group", v.next_sceneName);
		Assert.True(v.version_check(clone("ChampsLeagu 1516")));
		Assert.Equal("3_ss_tournament", v.next_sceneName);
		Assert.False(v.version_check(clone("EURO 2016")));
		Assert.Contains(Title("EURO 2016"), v.message_for_donwload);
		Assert.True(v.is_sim_available("World Cup 2018"));
		Assert.False(v.is_sim_available(Title("EURO 2016")));
	}

	[Fact]
	public void Play_on_a_group_competition_loads_the_group_scene() {
		Driver.Start();
		Driver.Click("btn_play");
		Driver.Wait(1f);
		Assert.Equal("2_ss_group", Application.loadedLevelName);
		Assert.Equal("World Cup 2018", User.target_simManager.name);
	}

	[Fact]
	public void Play_and_ranking_button_on_ranking_load_the_ranking_scene() {
		Driver.Start();
		Driver.Click("btn_ranking");
		Assert.Equal("4_ss_ranking", Application.loadedLevelName);
		// The second Start gives a fresh menu after the ranking scene.
		Driver.Start();
		Browse("RANKING", "btn_left");
		Driver.Click("btn_play");
		Assert.Equal("4_ss_ranking", Application.loadedLevelName);
	}

	[Fact]
	public void Download_popup_shows_for_a_missing_competition_and_opens_the_sim_store() {
		Driver.Start();
		Browse("EURO 2016");
		Driver.Click("btn_play");
		Driver.Wait(1f);
		Assert.Equal(0f, X("download_popup"));
		Assert.Contains(Title("EURO 2016"), Driver.Find("download_popup/label_msg").GetComponent<UILabel>().text);
		Driver.Click("download_popup/btn_quit");
		// The quit button parks the download popup at x −850. Download records the Android link,
		// since Android is the default platform.
		Assert.Equal(-850f, X("download_popup"));
		Driver.Click("btn_play");
		Driver.Wait(1f);
		Driver.Click("btn_download");
		Assert.Contains("OpenURL " + Driver.Find("download_popup").GetComponent<download_popupManager>().url_download_sim_android, Engine.Events);
	}

	[Fact]
	public void Below_100_gold_the_refill_popup_yes_plays_an_ad_and_adds_500() {
		// The gold is stored before Start, so the menu reads 50 and offers the refill: 50 + 500 =
		// 550 after the ad.
		PlayerPrefs.SetInt("gold", 50);
		Driver.Start();
		Assert.Equal(0f, X("popup_for_main"));
		Driver.Click("popup_for_main/btn_yes");
		Driver.Wait(3f);
		Assert.Contains("video ad shown", Engine.Events);
		Assert.Equal(550, PlayerPrefs.GetInt("gold"));
		Assert.Equal("$ 550", Driver.Find("Label_myGold").GetComponent<UILabel>().text);
	}

	[Fact]
	public void Refill_no_closes_the_popup_and_a_bet_below_100_gold_brings_it_back() {
		PlayerPrefs.SetInt("gold", 50);
		Driver.Start();
		Driver.Click("popup_for_main/btn_no");
		// No parks the popup at x 900. Betting with 50 gold brings it back, and the menu stays
		// loaded.
		Assert.Equal(900f, X("popup_for_main"));
		Browse("EURO 2016 Betting");
		Driver.Click("btn_to_betting");
		Driver.Click("btn_play_bet");
		Driver.Wait(1f);
		Assert.Equal(0f, X("popup_for_main"));
		Assert.Equal("1_ss_main", Application.loadedLevelName);
	}

	[Fact]
	public void After_a_won_bet_the_ranking_prompt_yes_opens_the_ranking() {
		Driver.Start();
		// Reloading the menu with did_win_justBefore set shows the ranking prompt.
		User.did_win_justBefore = true;
		Application.LoadLevel("1_ss_main");
		Driver.Wait(2f);
		Assert.Contains("global ranking", Driver.Find("popup_for_main/label_msg").GetComponent<UILabel>().text);
		Driver.Click("popup_for_main/btn_yes");
		Assert.Equal("4_ss_ranking", Application.loadedLevelName);
	}

	[Fact]
	public void Escape_opens_the_exit_popup_no_hides_it_yes_quits() {
		Driver.Start();
		Driver.Escape();
		Assert.True(Driver.Find("exit_root").activeSelf);
		Driver.Click("btn_exit_no");
		Assert.False(Driver.Find("exit_root").activeSelf);
		Driver.Escape();
		Driver.Click("btn_exit_yes");
		Assert.Contains("Quit", Engine.Events);
	}

	[Fact]
	public void Sound_button_mutes_and_the_choice_survives_a_restart() {
		string file = Path.GetTempFileName();
		// Pointing PlayerPrefs at the same file again reloads it, which stands for a restart. The
		// mute choice has to come back from the file.
		PlayerPrefs.UseFile(file);
		Driver.Start();
		Driver.Click("btn_sound");
		Assert.False(Driver.Find("musicCamera").GetComponent<AudioSource>().enabled);
		PlayerPrefs.UseFile(file);
		Driver.Start();
		File.Delete(file);
		Assert.False(Driver.Find("musicCamera").GetComponent<AudioSource>().enabled);
		Assert.Equal("mute", Driver.Find("btn_sound").GetComponent<UISprite>().spriteName);
		Driver.Click("btn_sound");
		Assert.True(Driver.Find("musicCamera").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void Money_is_grouped_by_thousands_and_shortened_to_K_and_M() {
		ss_user user = new GameObject("u").AddComponent<ss_user>();
		Assert.Equal("999", user.get_myMoney_inFormat(999));
		Assert.Equal("1,000", user.get_myMoney_inFormat(1000));
		Assert.Equal("1,234,567", user.get_myMoney_inFormat(1234567));
		// Groups of three digits get commas, up to 2,000,000,005, which still fits in an int.
		Assert.Equal("2,000,000,005", user.get_myMoney_inFormat(2000000005));
		moneyCovertor m = new moneyCovertor();
		Assert.Equal("9999", m.convertMoney(9999));
		// Below 10,000 the number is shown as it is. Above that it is cut to whole thousands:
		// 25,400 gives 25 K, 999,999 gives 999 K and 1,500,000 gives 1 M, not 2.
		Assert.Equal("25 K", m.convertMoney(25400));
		Assert.Equal("999 K", m.convertMoney(999999));
		Assert.Equal("1 M", m.convertMoney(1500000));
		Assert.Equal("25 K", m.convertMoney("25400"));
	}
}
