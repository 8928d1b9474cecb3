/*
 * Plain Unity component storing one end-of-game button's group, scoring action, name and scene.
 */
using UnityEngine;
using Model;

namespace Model.Scoring
{
	public class ActionButton : MonoBehaviour 
	{
	    public GameObject Group;
	    public ScoringActionType ActionType;
	    public string Name;
	    public string LevelToLoad;
	}
}
