/*
 * Runs the simulation over and over to tally wins. About every 0.01 seconds it plays the group
 * stage and bracket on the current scene's Simulation_Manager and adds one to the winner's entry
 * in winCount. It then reloads the scene for a fresh run and stops after 100001 runs.
 */
using UnityEngine;
using System.Collections;

public class total_testManager : MonoBehaviour {
    public int[] winCount;
    public Simulation_Manager simManager;


   static total_testManager instance;

   void Awake () {
       // Survives each reload, so winCount and this coroutine carry on while the scene resets; the
       // copy that each reload brings in gives way to it.
       if (instance != null) {
           Destroy(gameObject);
           return;
       }
       instance = this;
       DontDestroyOnLoad(gameObject);
   }
   IEnumerator Start()
   {
       int count = 0;

       while (true)
       {         yield return new WaitForSeconds (0.01f);
          
           // Looked up again each pass because a reload replaces the scene's Simulation_Manager;
           // the wait above gives the reload time to finish.
           simManager = GameObject.Find("SimulationManager").GetComponent<Simulation_Manager>();
           simManager.Go_round_all();
           simManager.Go_round_all();
           simManager.Go_round_all();
           simManager.Set_tournament();
           int index = 0;
           for (int i =0; i < simManager.all_group.Length; i ++) {
               // Assumes four teams per group: group i's team j counts at index i * 4 + j, so
               // winCount needs at least four entries per group.
               for (int j = 0; j <4; j ++) {
                   if (simManager.winner_team == simManager.all_group[i].teams[j]) {
                       winCount[index]++;
                   }
                   index++;
               }
           }
           print(simManager.winner_team.team_name);
           print(count);
           count++;
           if (count > 100000) {
               break;
           }

           Resources.UnloadUnusedAssets(); 
           Application.LoadLevel(Application.loadedLevelName);

       }
   }


}
