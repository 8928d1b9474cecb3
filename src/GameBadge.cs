using UnityEngine;
using UnityEngine.UI;
using Model;
using Unity3d.Wiki.Patterns;

/// <summary>
/// Inspector-wired parts of one game's badge. Each level 1 to 3 has its own image, frame name,
/// circle and bar animators and lock sprite, matched by number.
/// </summary>
public class GameBadge : MonoBehaviour {
	// Game Title
	public Material TitleImage;

	// Level Images
	public Material LevelImage1;
	public Material LevelImage2;
	public Material LevelImage3;

	// Buttons Holder
	public GameObject Buttons;

	// Level Frame Names
	public string Level1FramesName;
	public string Level2FramesName;
	public string Level3FramesName;

	// Level Circle Animation States
	public Animator Level1Circle;
	public Animator Level2Circle;
	public Animator Level3Circle;

	// Level Bar Animation States
	public Animator Level1Bar;
	public Animator Level2Bar;
	public Animator Level3Bar;

	// Level Locks
	public SpriteRenderer Level1Lock;
	public SpriteRenderer Level2Lock;
	public SpriteRenderer Level3Lock;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
