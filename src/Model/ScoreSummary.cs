using UnityEngine;

namespace Model
{
	namespace InternalLeaderboard 
	{
		public class ScoreSummary : MonoBehaviour
		{
			/// <summary>
			/// Private fields without SerializeField are not serialized by Unity, so the Inspector
			/// cannot assign these sprites.
			/// </summary>
			private Sprite GameCircle;
            private Sprite Level1Circle;
            private Sprite Level2Circle;
            private Sprite Level3Circle;
		      
			// Use this for initialization
			void Start ()
			{
				
			}
			
			// Update is called once per frame
			void Update ()
			{
				
			}
		}
    }
}
