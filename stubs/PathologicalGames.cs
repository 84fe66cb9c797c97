// Stand-in for PathologicalGames' trigger package: an EventTrigger whose range grows from zero to
// endRange over its duration (scaled time) once it starts.
using UnityEngine;

namespace PathologicalGames
{
	public class EventTrigger : MonoBehaviour
	{
		public Vector3 range;
		public Vector3 endRange = new Vector3(1, 1, 1);
		public float duration = 1;
		float startedat;

		void Start() { startedat = Time.time; }

		void Update() { range = endRange * Mathf.Min(1f, (Time.time - startedat) / duration); }
	}
}
