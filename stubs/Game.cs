// Stand-in for the game's types that the plug-in calls. Not the game: the controller state, which
// the host sets; haptics and sounds, which print; and the player, whose LateUpdate the plug-in patches.
using System;
using UnityEngine;

public class ControllerInputPoller
{
	public static ControllerInputPoller instance;

	public float leftControllerGripFloat, rightControllerGripFloat, leftControllerIndexFloat, rightControllerIndexFloat;

	public bool leftControllerPrimaryButton, leftControllerPrimaryButtonTouch, leftControllerSecondaryButton, leftControllerSecondaryButtonTouch;

	public bool rightControllerPrimaryButton, rightControllerPrimaryButtonTouch, rightControllerSecondaryButton, rightControllerSecondaryButtonTouch;
}

public class GorillaTagger
{
	public static GorillaTagger Instance;

	public VRRig offlineVRRig;

	public float tagHapticStrength, tagHapticDuration;

	public void StartVibration(bool forLeftController, float amplitude, float duration)
	{
		Console.WriteLine($"vibration: {(forLeftController ? "left" : "right")} hand, amplitude {amplitude}, {duration} s");
	}
}

public class VRRig
{
	public Renderer mainSkin;

	public void PlayHandTapLocal(int soundIndex, bool isLeftHand, float volume)
	{
		Console.WriteLine($"hand tap: sound {soundIndex}, {(isLeftHand ? "left" : "right")} hand, volume {volume}");
	}
}

namespace GorillaLocomotion
{
	public class Player : MonoBehaviour
	{
		void LateUpdate()
		{
		}
	}
}
