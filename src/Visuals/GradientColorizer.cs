/*
 * Colours a renderer from the shared static settings, either by sweeping a gradient or by cycling
 * the hue, through step methods that set a state number or end the run with control. Initialize
 * runs the base Start and Update and caches the Renderer that the colour steps later write to, so
 * it has to run before them. With no settings, the refresh step moves to state 8 instead of the
 * colour steps. UseSkinMaterial copies the player's skin material onto the renderer.
 */
using UnityEngine;
using App.Data;

namespace App.Visuals
{
	public partial class GradientColorizer : Timers.TimedAction
	{
		public Renderer targetRenderer;

		public Gradient colorGradient;

		public Color32 baseColor;

		public bool isHueCycling;

		public bool hasSettings;

		public bool isInitialized;

		public bool isPaused;

		/// <summary>
		/// Static, so every colorizer reads the same settings; when it is null, the run skips the
		/// colour steps.
		/// </summary>
		public static GradientSettings settings;

    static void Initialize(ref int state, ref int control, ref int resumeState, GradientColorizer colorizer)
    {
        colorizer.Start();
        colorizer.targetRenderer = colorizer.GetComponent<Renderer>();
        colorizer.Update();
        control = 1;
    }

    static void ApplyColor(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        colorizer.targetRenderer.material.color = color;
        state = 7;
    }

    static void Finish(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        control = 0;
    }

    static void FinishUpdate(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        control = 0;
    }

    static void RefreshAndCheckSettings(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        colorizer.Update();
        settingsAvailable = settings != null;
        // (!available ? 1 : 0) * 6 + 2 sends the run to 2 when settings exist and to 8 when they
        // do not.
        int nextState = ((!settingsAvailable) ? 1 : 0) * 6 + 2;
        state = nextState;
    }

    static void UseSkinMaterial(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        // Replaces the renderer's material with the player's skin material and ends the run.
        colorizer.targetRenderer.material = GorillaTagger.Instance.offlineVRRig.mainSkin.material;
        control = 0;
    }

    static void CheckOneShot(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        notOneShot = !settings.isOneShot;
        // Repeating mode goes to 3 and one-shot mode goes to 6.
        int nextState = ((!notOneShot) ? 1 : 0) * 3 + 3;
        state = nextState;
    }

    static void ApplyHueCycle(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        // frameCount / 180 % 1 completes one hue round every 180 frames. For example, frame 270
        // gives 1.5 % 1 = 0.5, which is cyan at full saturation and full value.
        hue = UnityEngine.Time.frameCount / 180f % 1f;
        color = UnityEngine.Color.HSVToRGB(hue, 1f, 1f);
        colorizer.targetRenderer.material.color = color;
        state = 7;
    }

    static void EvaluateGradient(ref int state, ref int control, ref int resumeState, ref bool settingsAvailable, ref bool notOneShot, ref Color color, ref bool gradientEnabled, ref float hue, GradientColorizer colorizer)
    {
        // A new Gradient is built from the shared keys on each call and sampled at time / 2 % 1,
        // so the sweep repeats every 2 seconds; at 3 s the sample point is 0.5. The step then
        // branches to 4 if the gradient flag is set, otherwise to 5.
        color = new Gradient
        {
            colorKeys = settings.colorKeys
        }.Evaluate(UnityEngine.Time.time / 2f % 1f);
        gradientEnabled = settings.isGradientEnabled;
        int nextState = ((!gradientEnabled) ? 1 : 0) * 1 + 4;
        state = nextState;
    }
	}
}
