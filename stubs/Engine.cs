// Stand-in for the Unity engine's own work, which no API of the plug-in names: the frame loop
// (Start once, then Update, then LateUpdate to every live behaviour) and trigger contacts.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The live GameObjects of the scene.</summary>
		public static readonly List<GameObject> Objects = new List<GameObject>();

		public static void RunFrame(float deltaTime)
		{
			Time.time += deltaTime;
			Time.frameCount++;
			foreach (string message in new[] { "Start", "Update", "LateUpdate" })
			{
				bool isStart = message == "Start";
				foreach (MonoBehaviour behaviour in Objects.ToArray().SelectMany(o => o.Behaviours()))
				{
					// Start goes once to a behaviour not started yet; Update and LateUpdate only after it.
					if (!Objects.Contains(behaviour.gameObject) || behaviour.started == isStart)
						continue;
					behaviour.started = true;
					Send(behaviour, message);
				}
			}
		}

		/// <summary>The other collider enters the touched trigger: OnTriggerEnter(other) on the touched object's behaviours.</summary>
		public static void Touch(Collider touched, Collider other)
		{
			foreach (MonoBehaviour behaviour in touched.gameObject.Behaviours())
				Send(behaviour, "OnTriggerEnter", other);
		}

		/// <summary>Calls the message by name, found on the class or its bases, private ones included.</summary>
		internal static void Send(MonoBehaviour target, string message, params object[] args)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (System.Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(message, flags);
				if (method != null && method.GetParameters().Length == args.Length)
				{
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
					return;
				}
			}
		}
	}
}
