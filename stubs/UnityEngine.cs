// Stand-in for the Unity engine's types that the plug-in calls. Not Unity: called members only,
// written from their callers. The frame loop and trigger contacts are in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1f)
		{
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color HSVToRGB(float H, float S, float V)
		{
			float sector = H * 6f;
			int index = (int)sector % 6;
			float f = sector - (int)sector;
			float p = V * (1f - S), q = V * (1f - f * S), t = V * (1f - (1f - f) * S);
			switch (index)
			{
				case 0: return new Color(V, t, p);
				case 1: return new Color(q, V, p);
				case 2: return new Color(p, V, t);
				case 3: return new Color(p, q, V);
				case 4: return new Color(t, p, V);
				default: return new Color(V, p, q);
			}
		}

		public static implicit operator Color(Color32 c)
		{
			return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct GradientColorKey
	{
		public Color color;

		public float time;

		public GradientColorKey(Color col, float time)
		{
			color = col;
			this.time = time;
		}
	}

	public class Gradient
	{
		public GradientColorKey[] colorKeys;

		public Color Evaluate(float time)
		{
			GradientColorKey[] keys = colorKeys;
			if (time <= keys[0].time)
				return keys[0].color;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time > keys[i].time)
					continue;
				GradientColorKey from = keys[i - 1], to = keys[i];
				float f = (time - from.time) / (to.time - from.time);
				return new Color(from.color.r + (to.color.r - from.color.r) * f, from.color.g + (to.color.g - from.color.g) * f,
					from.color.b + (to.color.b - from.color.b) * f, from.color.a + (to.color.a - from.color.a) * f);
			}
			return keys[keys.Length - 1].color;
		}
	}

	/// <summary>
	/// Time.time and frameCount are plain fields that the host and tests set and that RunFrame
	/// advances; in Unity both are read-only and the engine advances them.
	/// </summary>
	public static class Time
	{
		public static float time;

		public static int frameCount;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum PrimitiveType
	{
		Sphere,
		Cube
	}

	public class Object
	{
		public string name;

		/// <summary>Destroys a GameObject and every object below it in the hierarchy.</summary>
		public static void Destroy(Object obj)
		{
			// Unlike Unity, which destroys at the end of the frame and also accepts components,
			// this removes the object and its children at once and takes only a GameObject.
			GameObject target = (GameObject)obj;
			Engine.Objects.Remove(target);
			foreach (GameObject child in Engine.Objects.Where(o => o.transform.parent == target.transform).ToArray())
				Destroy(child);
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();

		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Engine.Send(behaviour, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<MonoBehaviour> Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToArray();
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject primitive = new GameObject(type.ToString());
			primitive.AddComponent<Renderer>();
			if (type == PrimitiveType.Cube)
				primitive.AddComponent<BoxCollider>();
			else
				primitive.AddComponent<SphereCollider>();
			return primitive;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Transform parent;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
	}

	public class SphereCollider : Collider
	{
	}

	public class Material
	{
		public Color color;

		public Material()
		{
		}

		public Material(Material source)
		{
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		readonly Material sharedMaterial = new Material();

		Material instance;

		/// <summary>As in Unity, the first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get { return instance ?? (instance = new Material(sharedMaterial)); }
			set { instance = value; }
		}
	}
}
