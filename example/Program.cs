// The host's part of the start: sets up the game's stand-ins, loads the plug-in as the loader does,
// then runs one engine frame per argument: none, key (a keyboard key held) or grip (right grip fully pressed).
using System;
using App.PcvrChecker;
using MenuPatches;
using UnityEngine;

Renderer skin = new GameObject("Body").AddComponent<Renderer>();
GorillaTagger.Instance = new GorillaTagger { offlineVRRig = new VRRig { mainSkin = skin }, tagHapticStrength = 0.5f, tagHapticDuration = 0.1f };
ControllerInputPoller.instance = new ControllerInputPoller();
new GameObject("Player").AddComponent<GorillaLocomotion.Player>();
new GameObject("BepInEx_Manager").AddComponent<PcvrCheckerPlugin>();

foreach (string input in args)
{
	BepInEx.UnityInput.Current.anyKey = input == "key";
	ControllerInputPoller.instance.rightControllerGripFloat = input == "grip" ? 1f : 0f;
	Engine.RunFrame(1f / 72f);
	Console.WriteLine($"frame {Time.frameCount} ({input}): MenuVisible={PlayerMenuPatch.MenuVisible} MenuRebuildPending={PlayerMenuPatch.MenuRebuildPending} menu built={PlayerMenuPatch.MenuRoot != null}");
}
