/*
 * Declares a singleton class that has no members of its own.
 */
using charpter;
using cfg;
using Game.Data;
using pellanix;
using Quest;
using StoryScript;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.U2D;

public class ClimbTownerManager : Singleton<ClimbTownerManager>
{

}
