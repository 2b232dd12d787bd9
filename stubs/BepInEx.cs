// Stand-in for the BepInEx loader's types that the plug-in calls. Not BepInEx: the plug-in
// attribute, the plug-in base class and the keyboard state, which the host sets.
namespace BepInEx
{
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class BepInPlugin : System.Attribute
	{
		public BepInPlugin(string GUID, string Name, string Version)
		{
		}
	}

	public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
	{
	}

	public class UnityInput
	{
		public static readonly UnityInput Current = new UnityInput();

		/// <summary>True while any keyboard key is held.</summary>
		public bool anyKey;
	}
}
