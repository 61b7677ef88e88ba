// TEMPORARY: declarations of classes being written on other branches; each is removed from here
// when its branch is merged. Not part of the finished game.
using UnityEngine;
using System.Collections;

public class ScoreRank_table_manager : MonoBehaviour { public void initialize() { } }
