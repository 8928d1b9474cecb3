/*
 * Singleton component whose Awake loads the default GameState, which other scripts read through
 * Singleton<App>.Instance.
 */
using UnityEngine;
using Unity3d.Wiki.Patterns;

namespace Model
{
	public class App : Singleton<App>
	{
		protected App() { }

		public GameState GameState { get; set; }
		
		void Start () {}
		
		void Awake ()
		{
			Debug.Log("App -> No app instance found. Loading.");
			GameState = Model.GameState.LoadDefault ();
		}
	}
}
