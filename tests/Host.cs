using System.Reflection;
using App.PcvrChecker;
using HarmonyLib;
using MenuPatches;
using UnityEngine;
using Xunit;

// The stand-ins hold static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part, as the example does it, once for every test. No licence passes here, so the
/// plug-in's patches then go in under the tests' own Harmony id.
/// </summary>
static class Host
{
	public static readonly Renderer Skin = new GameObject("Body").AddComponent<Renderer>();

	static Host()
	{
		GorillaTagger.Instance = new GorillaTagger { offlineVRRig = new VRRig { mainSkin = Skin }, tagHapticStrength = 0.5f, tagHapticDuration = 0.1f };
		ControllerInputPoller.instance = new ControllerInputPoller();
		new GameObject("Player").AddComponent<GorillaLocomotion.Player>();
		new GameObject("BepInEx_Manager").AddComponent<PcvrCheckerPlugin>();
		Engine.RunFrame(1f);
		new Harmony("PcvrChecker.Tests").PatchAll(typeof(PlayerMenuPatch).Assembly);
	}

	/// <summary>
	/// Runs a frame of 1 s with every controller input released but the one named.
	/// </summary>
	public static void Frame(string input = null, object value = null)
	{
		ControllerInputPoller.instance = new ControllerInputPoller();
		if (input != null)
			typeof(ControllerInputPoller).GetField(input).SetValue(ControllerInputPoller.instance, value);
		Engine.RunFrame(1f);
	}
}
