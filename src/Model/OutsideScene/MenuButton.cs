/*
 * Plain Unity component holding one menu button's group, action, name, scene and hover colour.
 */
using UnityEngine;

namespace Model.OutsideScene
{
	public class MenuButton : MonoBehaviour
	{

	    public GameObject Group;
	    public ActionType ActionType;
	    public string Name;
	    public string LevelToLoad;
	    public Color HoverColor;
	}
}
