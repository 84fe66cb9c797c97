using UnityEngine;
using PathologicalGames;

namespace PathologicalGames
{
	// Scale the transform by the trigger's range.
	[RequireComponent(typeof(EventTrigger))]
	public class GrowWithShockwave : MonoBehaviour
	{
		public EventTrigger eventTrigger;
		protected Transform xform;

		protected void Awake()
		{
			xform = transform;
		}

		void Update()
		{
			// Lets mix it up a bit
			Vector3 rangeScale = eventTrigger.range * 2.1f;
			rangeScale.y *= 0.2f;	// dudes look dumb if you scale them too high, so scale them less on the y
			xform.localScale = rangeScale;

			// Just for fun, lets fade the alpha as the range increases
			Color col = GetComponent<Renderer>().material.GetColor("_TintColor");
			// Alpha falls from 0.7 at zero range to 0 at endRange, using only the x axis; Lerp
			// clamps, so past endRange it stays 0.
			col.a = Mathf.Lerp(0.7f, 0f, eventTrigger.range.x / eventTrigger.endRange.x);
			GetComponent<Renderer>().material.SetColor("_TintColor", col);
		}
	}
}
