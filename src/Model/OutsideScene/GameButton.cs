/*
 * Menu button that launches a game. It adds animators for the button's picture and bar, the game
 * and frame types it stands for, and a lock sprite that ShowLock and HideLock switch on and off.
 */
using UnityEngine;
using Model;
using Unity3d.Wiki.Patterns;

namespace Model.OutsideScene
{
	public class GameButton : MenuButton 
	{
	    public Animator Sprite;
	    public Animator Bar;
        public SpriteRenderer Lock;
	
        public GameType GameType;
	    public BarFramesType BarFramesType;
        public MenuButtonFramesType MenuButtonFramesType;

	    // Use this for initialization
	    void Start()
	    {
	    }
	
	    // Update is called once per frame
	    void Update ()
	    {

	    }

        public void ShowLock()
        {
            // activeInHierarchy is false while any parent is inactive, so in that case the lock is
            // still set active and shows once the parent does.
            if (Lock.gameObject.activeInHierarchy)
                return;

            Lock.gameObject.SetActive(true);
        }

        public void HideLock()
        {
            if (!Lock.gameObject.activeSelf)
                return;

            Lock.gameObject.SetActive(false);
        }
    }
}
