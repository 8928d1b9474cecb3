using UnityEngine;

namespace Unity3d.Wiki.Patterns
{
	/// <summary>
	/// Gives the one live T. When there is none, it makes a GameObject holding a new T and keeps it
	/// across scene loads.
	/// </summary>
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T _instance;

		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = (T)FindObjectOfType(typeof(T));

					if (_instance == null)
					{
						GameObject singleton = new GameObject("(singleton) " + typeof(T).ToString());
						DontDestroyOnLoad(singleton);
						_instance = singleton.AddComponent<T>();
					}
				}

				return _instance;
			}
		}
	}
}
