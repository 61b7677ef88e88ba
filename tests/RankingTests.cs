/*
 * Drives the ranking scene the way a player does, through Driver clicks, against a RankServer
 * created per test instance. The constructor starts the server, and Dispose stops it before the
 * base class runs its script-error check. A test first sets up state with Seed (a server record)
 * or Joined (preferences plus a record), then calls Enter, so the scene opens onto that state.
 * Assertions read labels, flag sprite names, the ss_user component, PlayerPrefs, and direct
 * queries to STATICS.url_ranking.
 */
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>The ranking scene, 4_ss_ranking, entered from the main menu as a player does, against the
/// server stand-in started here on a free port.</summary>
public class RankingTests : GameTest {

	/// <summary>
	/// Each test gets its own instance under xUnit, so each test starts its own server on its own
	/// port.
	/// </summary>
	readonly RankServer server;

	public RankingTests() { server = StartServer(); }

	public override void Dispose() {
		server.Stop();
		base.Dispose();
	}

	/// <summary>
	/// The flag sprite is named after the nation, so tests compare it with a nation name such as
	/// "South Korea".
	/// </summary>
	static string Flag(string path) { return Driver.Find(path).GetComponent<UISprite>().spriteName; }

	/// <summary>The main menu, then its ranking button.</summary>
	static void Enter() {
		Driver.Start();
		Driver.Click("btn_ranking");
		Driver.Wait(2f);
	}

	/// <summary>A nation, yes, the nickname, join.</summary>
	static void Join(string nation, string nickname) {
		Driver.Click("btn_ok");
		// The button path is built from the nation name, so the name must match an object in the
		// nation list, for example "Peru/Button".
		Driver.Click(nation + "/Button");
		Driver.Click("btn_yes");
		Driver.Wait(1f);
		Driver.Type("input_nickname", nickname);
		Driver.Click("btn_join");
		Driver.Wait(3f);
	}

	/// <summary>Another player already on the server.</summary>
	static void Seed(string nation, string nickname, int gold) {
		WWWForm form = new WWWForm();
		form.AddField("hometown", nation);
		form.AddField("nickname", nickname);
		form.AddField("gold", gold);
		Assert.Equal("success", new WWW(STATICS.url_join, form).text);
	}

	/// <summary>A player who joined before: kept in the preferences and on the server.</summary>
	static void Joined(string nickname, string nation, int gold) {
		PlayerPrefs.SetString("id", nickname);
		PlayerPrefs.SetString("nationality", nation);
		PlayerPrefs.SetInt("gold", gold);
		// The server record starts at 100 gold whatever gold is. A test that later sees the
		// preference value in the ranking therefore shows that the scene sent the update.
		Seed(nation, nickname, 100);
	}

	[Fact]
	public void Join_records_the_player_shows_the_ranking_and_adds_500() {
		Enter();
		Join("South Korea", "Ace Striker");
		// The nickname was typed as "Ace Striker", so the label shows it with the space removed.
		Assert.Equal("AceStriker", Text("my_ranking/Label_nickname"));
		Assert.Equal("1", Text("my_ranking/Label_rank"));
		Assert.Equal("South Korea", Flag("my_ranking/Sprite_flag"));
		// 1000 is the 500 a new user holds (see the failed joins below) plus the 500 join bonus.
		Assert.Equal("$ 1000", Text("my_ranking/Label_gold"));
		Assert.Equal("AceStriker", Text("row(Clone)/Label_nickname"));
		Assert.Equal(0f, Driver.Find("2_Ranking_viewer").transform.localPosition.x);
		Assert.Equal(1000, User.gold);
		Assert.Equal("AceStriker", PlayerPrefs.GetString("id"));
	}

	[Fact]
	public void Join_refuses_a_short_nickname_without_asking_the_server() {
		Enter();
		Join("Spain", "ab");
		Assert.Equal("Nickname must be between 4 and 15 characters long.", Text("popup_ok/label_msg"));
		Assert.Equal(string.Empty, User.id);
		// Asks the server directly: its reply must still start with "-|", so nothing from the
		// refused join reached it.
		Assert.StartsWith("-|", new WWW(STATICS.url_ranking, new WWWForm()).text);
	}

	[Fact]
	public void Join_with_a_taken_nickname_says_it_exists() {
		// The seeded player has another nation, so the refusal depends on the nickname alone. Gold
		// stays 500 because no bonus is paid.
		Seed("Spain", "AceStriker", 100);
		Enter();
		Join("South Korea", "AceStriker");
		Assert.Equal("This nickname already exists. Please change your nickname.", Text("popup_ok/label_msg"));
		Assert.Equal(string.Empty, User.id);
		Assert.Equal(500, User.gold);
	}

	[Fact]
	public void Join_without_a_server_says_network_error() {
		// The proxy still points at the stopped port, so the scene's request fails and shows the
		// network error popup.
		server.Stop();
		Enter();
		Join("South Korea", "AceStriker");
		Assert.Equal("It's network error, try again!", Text("popup_ok/label_msg"));
		Assert.Equal(string.Empty, User.id);
	}

	[Fact]
	public void Joined_player_sees_the_updated_record_ranked_by_gold() {
		Seed("Peru", "Low", 900);
		Joined("Ace", "Brazil", 25400);
		Seed("Spain", "Top", 1500000);
		Enter();
		Assert.Equal("2", Text("my_ranking/Label_rank"));
		// Amounts are shortened by size: 25400 is shown as "$ 25 K", 1500000 as "$ 1 M", and 900
		// in full.
		Assert.Equal("$ 25 K", Text("my_ranking/Label_gold"));
		Transform list = Driver.Find("2_Ranking_viewer/list").transform;
		Assert.Equal(4, list.childCount); // the template and three rows
		string[] expected = { "1 Spain Top $ 1 M", "2 Brazil Ace $ 25 K", "3 Peru Low $ 900" };
		for (int i = 0; i < 3; i++) {
			// Child 0 is the template, so row i is child i + 1.
			Transform row = list.GetChild(i + 1);
			Assert.Equal(expected[i], row.Find("Label_rank").GetComponent<UILabel>().text + " "
				+ row.Find("Sprite_flag").GetComponent<UISprite>().spriteName + " "
				+ row.Find("Label_nickname").GetComponent<UILabel>().text + " "
				+ row.Find("Label_gold").GetComponent<UILabel>().text);
		}
	}

	[Fact]
	public void Own_row_changes_the_nationality_and_reloads_the_ranking() {
		Joined("Ace", "Brazil", 1000);
		Enter();
		Driver.Click("my_ranking");
		Driver.Click("btn_yes");
		Driver.Wait(2f);
		Driver.Click("btn_ok");
		Driver.Click("Peru/Button");
		Driver.Click("btn_yes");
		Driver.Wait(3f);
		// After the nation change the scene manager must be back in NORMAL mode, with the new flag
		// shown and the new nation stored in preferences.
		Assert.Equal(SceneManager_ranking.MODE.NORMAL, GameObject.Find("0_sceneManager").GetComponent<SceneManager_ranking>().mode);
		Assert.Equal("Peru", Flag("my_ranking/Sprite_flag"));
		Assert.Equal("Peru", PlayerPrefs.GetString("nationality"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Back_returns_to_the_main_menu(bool escape) {
		Enter();
		if (escape) Driver.Escape(); else Driver.Click("btn_back");
		Driver.Wait(1f);
		Assert.Equal("1_ss_main", Application.loadedLevelName);
	}

	[Fact]
	public void Declining_the_ranking_prompt_on_the_menu_sends_the_record() {
		Joined("Ace", "Brazil", 1000);
		Enter();
		// Enter already sent 1000. Adding 2000 makes 3000, and the win flag makes the menu show
		// the ranking prompt.
		User.plusGold(2000);
		User.did_win_justBefore = true;
		Driver.Click("btn_back");
		Driver.Wait(2f);
		Driver.Click("btn_no");
		Driver.Wait(1f);
		WWWForm form = new WWWForm();
		form.AddField("nickname", "Ace");
		// The reply line holds rank, nation, nickname and gold, so it shows that declining the
		// prompt still sent 3000.
		Assert.StartsWith("1|Brazil|Ace|3000\n", new WWW(STATICS.url_ranking, form).text);
	}

	[Theory]
	[InlineData("abcd", null)]
	[InlineData("ABC9 xyz 012345", null)]
	[InlineData("  abc  ", "Nickname must be between 4 and 15 characters long.")]
	[InlineData("abcdefghijklmnop", "Nickname must be between 4 and 15 characters long.")]
	[InlineData("abc!", "Please input alphanumeric characters only")]
	[InlineData("fußball", "Please input alphanumeric characters only")]
	public void Nickname_rules(string text, string message) {
		input_text_testor itt = new input_text_testor();
		// A null message means the text is accepted: text_test must return true and leave
		// result_string null. "  abc  " is seven characters but fails the length rule, so the
		// outer spaces are not counted, while inner spaces pass. Sixteen letters is one too many,
		// and ß counts as not alphanumeric.
		Assert.Equal(message == null, itt.text_test(text, "Nickname"));
		Assert.Equal(message, itt.result_string);
	}
}
