/*
 * Runs the plug-in's frame work as numbered steps: Start enters at step 0 and each Update at step
 * 1. Run calls the step numbered by state until one sets control to zero or more, and it hands
 * every step its locals by reference, so a step can choose the next step and pass flags on. The
 * locals are fresh on each call, so nothing carries over between frames except through fields.
 */
using HarmonyLib;
using App.Licensing;

namespace App.PcvrChecker
{
	public partial class PcvrCheckerPlugin
	{
		void Start()
		{
			Run(0);
		}

		void Update()
		{
			Run(1);
		}

		/// <summary>
		/// The plug-in's patches go in only with a valid licence.
		/// </summary>
		static void check()
		{
			// PatchAll with no argument installs every HarmonyPatch class of this assembly,
			// PlayerMenuPatch among them, under this id; PluginTests checks the same string.
			if (LicenseValidator.Validate())
				new Harmony("com.kaenpad.pcvrcChecker").PatchAll();
		}

		static void Run(int state)
		{
			int control = -1, resumeState = 0;
			bool pressed = false, inputActive = false;
			// Every step must set state to a number from 0 to 17 or set control; any other number
			// matches no case, and the loop would not end.
			while (control < 0)
			{
				switch (state)
				{
					case 0: RunCheck(ref state, ref control, ref resumeState); break;
					case 1: CheckAnyKey(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 2: Finish(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 3: CheckRightGrip(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 4: CheckLeftGrip(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 5: CheckRightTrigger(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 6: CheckLeftTrigger(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 7: CheckRightSecondaryTouch(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 8: CheckLeftSecondaryTouch(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 9: CheckRightPrimaryTouch(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 10: CheckLeftPrimaryTouch(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 11: CheckRightPrimary(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 12: CheckLeftPrimary(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 13: CheckRightSecondary(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 14: CheckLeftSecondary(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 15: ForceInput(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 16: ShowMenu(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
					case 17: HideMenu(ref state, ref control, ref resumeState, ref pressed, ref inputActive); break;
				}
			}
		}
	}
}
