// The daily event quiz in the main menu (1_ss_main), as the scene file would hold it: the quiz
// object (parked by its gate), its dimmer, and under root the quiz: first panel, game panel with
// four kits and four choices, and the result popup above, shown when the quiz slides down 1046.
using UnityEngine;

public static partial class Scene_main {

	static partial void AddQuiz(GameObject root) {
		GameObject quiz = UI.Obj(root, "quiz");
		QuizObj_manager gate = quiz.AddComponent<QuizObj_manager>();
		gate.dimd = UI.Dimmer(quiz);
		gate.root = UI.Obj(quiz, "root");
		gate.root.SetActive(false);

		GameObject game = UI.Obj(gate.root, "event_quiz");
		EventQuiz_manager manager = game.AddComponent<EventQuiz_manager>();
		game.AddComponent<EventQuiz_DetailFuncs>();
		manager.QuizOBj = quiz;
		manager.sim_manager = System.Array.Find(Prefabs.Competitions, c => c.name == "World Cup 2018").GetComponent<Simulation_Manager>();
		manager.quiz_all_count = 3;
		manager.quiz_time = 10;
		manager.quiz_time_minus_Gap = 2;

		manager.firstObj = UI.Label(game, "first", "EVERYDAY EVENT: whose kit is this?", 0f, 300f);
		UI.Button(manager.firstObj, "btn_start", game, "onClick_StartGame", 0f, -500f);
		UI.Button(manager.firstObj, "btn_close", game, "onClick_close_all", 400f, 100f);

		manager.rootObj = UI.Obj(game, "play");
		manager.rootObj.SetActive(false);
		manager.label_group = UI.Label(manager.rootObj, "label_group", "", 0f, 400f).GetComponent<UILabel>();
		manager.label_time = UI.Label(manager.rootObj, "label_time", "", 0f, 330f).GetComponent<UILabel>();
		manager.sprite_uniform = new UISprite[4];
		manager.sprite_Exs = new UISprite[4];
		for (int i = 0; i < 4; i++) {
			manager.sprite_uniform[i] = UI.Sprite(manager.rootObj, "kit" + i, "", -300f + 200f * i, 150f).GetComponent<UISprite>();
			GameObject choice = UI.Button(manager.rootObj, "choice" + i, game, "onClick_answer", -300f + 200f * i, -250f);
			choice.AddComponent<UIButtonScale>();
			manager.sprite_Exs[i] = choice.GetComponent<UISprite>();
		}
		manager.label_result = UI.Label(manager.rootObj, "label_result", "", -850f, 0f).GetComponent<UILabel>();

		GameObject result = UI.Obj(game, "resultPopup", 0f, 1046f);
		manager.label_resultPopup = UI.Label(result, "label_resultPopup", "").GetComponent<UILabel>();
		UI.Button(result, "btn_ok", game, "onClick_ok_from_resultPopup", 0f, -200f);
	}
}
