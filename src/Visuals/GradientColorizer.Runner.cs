/*
 * Colours the object through numbered steps: Awake enters at step 0 once, when the component is
 * added, and LateUpdate enters at step 1 every frame. Run calls the step numbered by state until
 * one sets control to zero or more. It gives each step the same locals by reference along with
 * this, so a later step reads the colour or hue that an earlier one stored.
 */
using UnityEngine;

namespace App.Visuals
{
	public partial class GradientColorizer
	{
		// Not Start or Update: Initialize and RefreshAndCheckSettings call TimedAction's.
		void Awake()
		{
			Run(0);
		}

		void LateUpdate()
		{
			Run(1);
		}

		void Run(int state)
		{
			int control = -1, resumeState = 0;
			// These start false, default and zero on each call, so nothing in them carries over
			// from the previous frame.
			bool settingsAvailable = false, notOneShot = false, gradientEnabled = false;
			Color color = default(Color);
			float hue = 0f;
			while (control < 0)
			{
				switch (state)
				{
					case 0: Initialize(ref state, ref control, ref resumeState, this); break;
					case 1: RefreshAndCheckSettings(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
					case 2: CheckOneShot(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
					case 3: EvaluateGradient(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
					case 4: ApplyHueCycle(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
					case 5: ApplyColor(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
					case 6: UseSkinMaterial(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
					case 7: FinishUpdate(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
					case 8: Finish(ref state, ref control, ref resumeState, ref settingsAvailable, ref notOneShot, ref color, ref gradientEnabled, ref hue, this); break;
				}
			}
		}
	}
}
