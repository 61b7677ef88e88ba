// Part of the host: the stand-in for the competition prefabs that the scene/prefab files held.
// Builds one prefab root a competition from src/Resources/competitions.txt (its format is
// described at the top of that file): Simulation_Manager, Tournament_Manager and the qualifier
// its title needs; a child a group with Group_Manager, under it a child a team with Team_manager
// (a tournament-only competition's teams sit directly under the root). The caller sets
// Engine.BuildingPrefabs around Build().
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class CompetitionData
{
	public static GameObject[] Build()
	{
		List<GameObject> roots = new List<GameObject>();
		Simulation_Manager sim = null;
		Group_Manager group = null;
		List<Group_Manager> groups = new List<Group_Manager>();
		List<Team_manager> teams = new List<Team_manager>();

		foreach (string raw in Resources.Load<TextAsset>("competitions").text.Split('\n'))
		{
			string line = raw.Trim();
			if (line == "" || line.StartsWith("#"))
				continue;
			int colon = line.IndexOf(':');
			string key = line.Substring(0, colon);
			string value = line.Substring(colon + 1).Trim();

			if (key == "competition")
			{
				Finish(sim, group, groups, teams);
				GameObject root = new GameObject(value);
				sim = root.AddComponent<Simulation_Manager>();
				root.AddComponent<Tournament_Manager>();
				roots.Add(root);
				group = null;
			}
			else if (key == "group")
			{
				if (group != null)
					group.teams = teams.ToArray();
				teams.Clear();
				GameObject obj = new GameObject(value);
				obj.transform.parent = sim.transform;
				group = obj.AddComponent<Group_Manager>();
				group.groupName = value;
				groups.Add(group);
			}
			else if (key == "team")
			{
				// CODE POWER WINNER SEMIFINAL FIRST QUALIFY NAME
				string[] f = value.Split(new char[] { ' ' }, 7, System.StringSplitOptions.RemoveEmptyEntries);
				GameObject obj = new GameObject(f[6]);
				obj.transform.parent = group != null ? group.transform : sim.transform;
				Team_manager team = obj.AddComponent<Team_manager>();
				team.team_name = f[6];
				team.team_code = f[0];
				team.teamPW = int.Parse(f[1]);
				team.winner_odd = Number(f[2]);
				team.semiFinal_odd = Number(f[3]);
				team.firstGorup_odd = Number(f[4]);
				team.qualify_odd = Number(f[5]);
				teams.Add(team);
			}
			else
			{
				SetField(sim, key, value);
			}
		}
		Finish(sim, group, groups, teams);
		return roots.ToArray();
	}

	static void Finish(Simulation_Manager sim, Group_Manager group, List<Group_Manager> groups, List<Team_manager> teams)
	{
		if (sim == null)
			return;
		if (group != null)
			group.teams = teams.ToArray();
		else
			sim.qualified_team = teams.ToArray();
		sim.all_group = groups.ToArray();
		groups.Clear();
		teams.Clear();

		if (sim.is_wc2018)
			sim.gameObject.AddComponent<Qualified_manager_WC>();
		else if (sim.simulation_title == "EURO 2016" || sim.simulation_title == "EURO 2016 Betting")
			sim.gameObject.AddComponent<Qualifeid_manager_forEURO2016>();
		else if (sim.simulation_title == "Copa América 2016")
			sim.gameObject.AddComponent<Qualified_manager_COPA2016>();
	}

	static void SetField(Simulation_Manager sim, string key, string value)
	{
		System.Reflection.FieldInfo field = typeof(Simulation_Manager).GetField(key);
		System.Type type = field.FieldType;
		object result = value;
		if (type == typeof(bool))
			result = bool.Parse(value);
		else if (type == typeof(int))
			result = int.Parse(value);
		else if (type.IsEnum)
			result = System.Enum.Parse(type, value);
		else if (type == typeof(Vector2))
		{
			string[] xy = value.Split(' ');
			result = new Vector2(Number(xy[0]), Number(xy[1]));
		}
		else if (type == typeof(string[]))
		{
			string[] entries = value.Split('|');
			for (int i = 0; i < entries.Length; i++)
				entries[i] = entries[i].Trim();
			result = entries;
		}
		field.SetValue(sim, result);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
