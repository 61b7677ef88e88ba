// TEMPORARY: declarations of classes being written on other branches; each is removed from here
// when its branch is merged. Not part of the finished game.
using UnityEngine;
using System.Collections;

