using UnityEngine;

namespace Timers
{
	/// <summary>
	/// Keeps the time since Start.
	/// </summary>
	public class TimedAction : MonoBehaviour
	{
		public float startTime;

		public float elapsed;

		public void Start()
		{
			startTime = Time.time;
		}

		public void Update()
		{
			elapsed = Time.time - startTime;
		}
	}
}
