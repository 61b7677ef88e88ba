// The main menu's prefabs: the player (0_user), the background with the music, the money label.
using UnityEngine;

public static partial class Prefabs {

	public static GameObject User, Background, Money;

	/// <summary>
	/// Unlike Unity, where prefabs are saved assets, these objects are rebuilt in code each time
	/// Driver.Start calls Prefabs.Build.
	/// </summary>
	static partial void BuildMenu() {
		User = new GameObject("0_user");
		ss_user user = User.AddComponent<ss_user>();
		user.sim_Manager = Competitions;
		user.targetVersion = UI.Obj(User, "version").AddComponent<versionObj>();
		user.targetVersion.available_simulations = System.Array.FindAll(Competitions, c => c.name != "EURO 2016");
		user.clip_intro = new AudioClip { name = "intro" };
		user.clip_simul = new AudioClip { name = "simul" };
		user.clip_result = new AudioClip { name = "result" };
		user.clip_goal = new AudioClip { name = "goal" };
		user.clip_victory = new AudioClip { name = "victory" };
		User.AddComponent<ss_user_betManager>();
		User.AddComponent<Version_checker>();
		User.AddComponent<UnityAds_manager>();
		User.AddComponent<LocalNoti_manager>();
		User.AddComponent<ios_Admob_controler>();

		Background = UI.Root("UI Root_back");
		Background.AddComponent<bgManager>().bg_obj = UI.Sprite(Background, "bg", "background");
		GameObject music = UI.Obj(Background, "musicCamera");
		music.AddComponent<AudioSource>();
		music.AddComponent<AudioListener>();

		Money = UI.Root("UI Root_money");
		GameObject gold = UI.Label(Money, "Label_myGold", "$ 0", 0f, 500f);
		gold.AddComponent<TweenColor>().enabled = false;
	}
}
