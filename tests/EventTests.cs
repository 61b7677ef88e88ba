/*
 * Tests for the daily quiz, the notification reminder and the iPhone ads. The quiz tests open the
 * gate by activating quiz/root, press start, then answer through the EventQuiz_manager's sprites:
 * they find the question-mark slot and click a kit that matches it or not. Results are read from
 * the manager's labels and state, and from gold in ss_user and PlayerPrefs. The reminder and ad
 * tests only check the strings recorded in Engine.Events.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStub;
using Xunit;

/// <summary>The daily quiz gate and game, the daily reminder, the iPhone ads.</summary>
public class EventTests : GameTest {

	/// <summary>
	/// The closed gate: the quiz panel sits at y 2200, its root is inactive and the dimmer's
	/// collider is off.
	/// </summary>
	static void AssertQuizParked() {
		Assert.Equal(2200f, Driver.Find("quiz").transform.localPosition.y);
		Assert.False(Driver.Find("quiz/root").activeSelf);
		Assert.False(Driver.Find("quiz/dimmer").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void QuizGateStaysShutAfterTheEventEndedWithTheTimeServerUp() {
		RankServer server = StartServer();
		// Console output is captured only around Start. The finally block restores it and stops
		// the server even when Start throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { Driver.Start(); }
		finally { Console.SetOut(console); server.Stop(); }
		// The gate prints the server's time before it compares the date.
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		// Searches the captured lines for a Unix time within 60 seconds of the test's own clock.
		Assert.Contains(output.ToString().Split('\n'), line => long.TryParse(line, out long t) && Math.Abs(t - now) < 60);
		AssertQuizParked();
	}

	[Fact]
	public void QuizGateStaysShutWithoutTheTimeServer() {
		Driver.Start();
		AssertQuizParked();
	}

	/// <summary>The gate's way in (the quiz root set active), then the start button.</summary>
	static EventQuiz_manager StartQuiz() {
		Driver.Start();
		Driver.Find("quiz/root").SetActive(true);
		Driver.Wait(0.5f);
		Driver.Click("btn_start");
		return Driver.Find("event_quiz").GetComponent<EventQuiz_manager>();
	}

	/// <summary>The kit of the team behind the question mark.</summary>
	static string Answer(EventQuiz_manager q) {
		// The slot showing the question mark is an index into the teams of the group named in
		// label_group. For example, with the mark in slot 2, the answer is that group's third
		// team. It is lowercased to match the kit sprite names that Choose compares with.
		int slot = Array.FindIndex(q.sprite_uniform, s => s.spriteName == "question mark");
		return q.sim_manager.all_group.First(g => g.groupName == q.label_group.text).teams[slot].team_name.ToLower();
	}

	static void Choose(EventQuiz_manager q, bool right) {
		string kit = Answer(q);
		// Clicks the first choice whose sprite name equals the answer's kit, or, for a wrong
		// answer, the first one that differs.
		Driver.Click(q.sprite_Exs.First(s => (s.spriteName == kit) == right).name);
	}

	static void UntilNextRound(EventQuiz_manager q) {
		// The cap of 600 frames ends the loop even if the state never leaves SHOW_RESULT.
		for (int f = 0; f < 600 && q.state == EventQuiz_manager.STATE.SHOW_RESULT; f++) Engine.Frame();
	}

	static int Gold() { return Driver.Find("0_user").GetComponent<ss_user>().gold; }

	[Fact]
	public void QuizPaysRisingRewardsOnShrinkingTimersAndAddsTheSum() {
		EventQuiz_manager q = StartQuiz();
		string[] paid = { "+$1,000", "+$3,000", "+$6,000" };
		for (int i = 0; i < 3; i++) {
			// The timer shrinks by two seconds per round: 10, 8, then 6. Ceiling is used because
			// time has already started to count down.
			Assert.Equal(10 - 2 * i, (int)Math.Ceiling(q.time_Remained));
			Choose(q, true);
			Assert.Equal(paid[i], q.label_result.text);
			UntilNextRound(q);
		}
		Assert.Equal(EventQuiz_manager.STATE.ENDING, q.state);
		// 1,000 + 3,000 + 6,000 = 10,000, added to the starting 500 to give 10,500. Playing also
		// stores TRUE under the time-stamp key with _played appended.
		Assert.StartsWith("You won $10,000 ", q.label_resultPopup.text);
		Assert.Equal(10500, Gold());
		Assert.Equal(10500, PlayerPrefs.GetInt("gold", 0));
		Assert.Equal("TRUE", PlayerPrefs.GetString(STATICS.timeSTamp_key + "_played", ""));
		Driver.Click("btn_ok");
		Assert.Null(Driver.Find("quiz"));
	}

	[Fact]
	public void WrongOrLateAnswerPaysNothingAndTheNextRightOnePaysTheFirstStep() {
		EventQuiz_manager q = StartQuiz();
		Choose(q, false);
		Assert.Equal("WRONG!", q.label_result.text);
		UntilNextRound(q);
		// The second round's 8-second timer runs out within the 8.5 seconds. It ends at 0.0 and
		// counts as wrong, so the third round's right answer pays only the first step: 500 + 1,000
		// = 1,500.
		Driver.Wait(8.5f);
		Assert.Equal("TIME: 0.0", q.label_time.text);
		Assert.Equal("WRONG!", q.label_result.text);
		UntilNextRound(q);
		Choose(q, true);
		Assert.Equal("+$1,000", q.label_result.text);
		UntilNextRound(q);
		Assert.Equal(1500, Gold());
	}

	[Fact]
	public void ReminderCancelsOldNotificationsAndSchedulesNoneAfterItsEndDate() {
		Driver.Start();
		Assert.Contains("notifications cancelled", Engine.Events);
		Assert.Contains("notification 1 cancelled", Engine.Events);
		Assert.DoesNotContain(Engine.Events, e => e.Contains("scheduled"));
	}

	/// <summary>Plays the shown competition for a while, then goes back to the menu.</summary>
	static void Play(float seconds) {
		Driver.Click("btn_play");
		Driver.Wait(seconds);
		Driver.Escape();
		Driver.Wait(1f);
	}

	[Fact]
	public void IPhoneShowsBannerAtStartAndInterstitialAfterLongPlay() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		Driver.Start();
		Assert.Contains("banner shown", Engine.Events);
		Assert.Contains("interstitial loaded", Engine.Events);
		// Thirty seconds of play is enough for the interstitial. The next test shows that 20
		// seconds, or 30 seconds with 99 gold, is not.
		Play(30f);
		Assert.Contains("interstitial shown", Engine.Events);
	}

	[Fact]
	public void NoInterstitialAfterShortPlayOrBelow100Gold() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		Driver.Start();
		Play(20f);
		Driver.Find("0_user").GetComponent<ss_user>().gold = 99;
		Play(30f);
		Assert.DoesNotContain("interstitial shown", Engine.Events);
	}
}
