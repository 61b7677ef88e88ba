// The Unity player's stand-in: builds the prefabs, loads a scene (1_ss_main unless one is named)
// and reads commands, one a line, from standard input.
//   dotnet run --project stubs/Host [-- [SCENE] [--prefs FILE] [--platform IPhonePlayer]]
using System;
using UnityEngine;

static class Program {

	static int Main(string[] args) {
		string scene = "1_ss_main";
		string prefs = ".playerprefs";
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "--prefs") prefs = args[++i];
			else if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
			else scene = args[i];
		}
		PlayerPrefs.UseFile(prefs);
		Driver.Start(scene);
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null) {
			try {
				if (!Driver.Command(line)) break;
			}
			catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}
}
