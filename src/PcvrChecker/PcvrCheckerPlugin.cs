/*
 * Checks keyboard and controller input as steps of a state machine. Each step reads one input,
 * then either sets the next state number or ends the run through control. Every button, touch,
 * grip and trigger check sends a hit to state 15 and a miss on to another check, so any single
 * input is enough. Other steps show or hide the menu by setting the PlayerMenuPatch visibility and
 * rebuild flags as an opposite pair, or run check.
 */
using HarmonyLib;
using UnityEngine;
using MenuPatches;

namespace App.PcvrChecker
{
	[BepInEx.BepInPlugin("com.kaenpad.pcvrcChecker", "PCVR Checker", "1.0.0")]
	public partial class PcvrCheckerPlugin : BepInEx.BaseUnityPlugin
	{
		/// <summary>
		/// anyKey is true while any key or mouse button is held. (!pressed ? 1 : 0) * 1 + 2 gives 2
		/// when something is held and 3 when nothing is.
		/// </summary>
		static void CheckAnyKey(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			pressed = BepInEx.UnityInput.Current.anyKey;
			int nextState = ((!pressed) ? 1 : 0) * 1 + 2;
			state = nextState;
		}

		static void CheckRightSecondaryTouch(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			// Touch on the right secondary button goes to 15; no touch goes on to 8.
			int nextState = (ControllerInputPoller.instance.rightControllerSecondaryButtonTouch ? 1 : 0) * 7 + 8;
			state = nextState;
		}

		static void RunCheck(ref int state, ref int control, ref int resumeState)
		{
			// Runs check and ends the run with control 2, whereas the menu steps end with 0.
			check();
			control = 2;
		}

		static void CheckLeftGrip(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			// Only a fully pressed grip counts, because the float must equal exactly 1f. A reading
			// of 0.99 misses and goes to 5, while 1.0 goes to 15.
			int nextState = (ControllerInputPoller.instance.leftControllerGripFloat == 1f ? 1 : 0) * 10 + 5;
			state = nextState;
		}

		static void CheckRightSecondary(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.rightControllerSecondaryButton ? 1 : 0) * 1 + 14;
			state = nextState;
		}

		/// <summary>
		/// Sets the menu visible and clears the pending rebuild. HideMenu does the reverse, so
		/// after either step the two flags hold opposite values.
		/// </summary>
		static void ShowMenu(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			PlayerMenuPatch.MenuVisible = true;
			PlayerMenuPatch.MenuRebuildPending = false;
			control = 0;
		}

		static void CheckLeftSecondaryTouch(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.leftControllerSecondaryButtonTouch ? 1 : 0) * 6 + 9;
			state = nextState;
		}

		static void CheckLeftTrigger(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			// The index trigger must also read exactly 1f: a full pull goes to 15 and anything
			// less goes to 7.
			int nextState = (ControllerInputPoller.instance.leftControllerIndexFloat == 1f ? 1 : 0) * 8 + 7;
			state = nextState;
		}

		static void CheckRightTrigger(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.rightControllerIndexFloat == 1f ? 1 : 0) * 9 + 6;
			state = nextState;
		}

		static void Finish(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			control = 0;
		}

		static void HideMenu(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			PlayerMenuPatch.MenuRebuildPending = true;
			PlayerMenuPatch.MenuVisible = false;
			control = 0;
		}

		static void CheckRightPrimary(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.rightControllerPrimaryButton ? 1 : 0) * 3 + 12;
			state = nextState;
		}

		static void CheckRightGrip(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.rightControllerGripFloat == 1f ? 1 : 0) * 11 + 4;
			state = nextState;
		}

		static void CheckRightPrimaryTouch(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.rightControllerPrimaryButtonTouch ? 1 : 0) * 5 + 10;
			state = nextState;
		}

		static void CheckLeftPrimary(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.leftControllerPrimaryButton ? 1 : 0) * 2 + 13;
			state = nextState;
		}

		static void CheckLeftSecondary(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			// Keeps the button state in inputActive and branches to 16 when it is held and 17 when
			// it is not. ForceInput reaches the same 16 without reading the button.
			inputActive = ControllerInputPoller.instance.leftControllerSecondaryButton;
			int nextState = ((!inputActive) ? 1 : 0) * 1 + 16;
			state = nextState;
		}

		static void ForceInput(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			// inputActive is forced true, so this step always leads to state 16.
			inputActive = true;
			int nextState = ((!inputActive) ? 1 : 0) * 1 + 16;
			state = nextState;
		}

		static void CheckLeftPrimaryTouch(ref int state, ref int control, ref int resumeState, ref bool pressed, ref bool inputActive)
		{
			int nextState = (ControllerInputPoller.instance.leftControllerPrimaryButtonTouch ? 1 : 0) * 4 + 11;
			state = nextState;
		}
    }

}
