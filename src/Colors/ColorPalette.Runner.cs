/*
 * Runs the palette's steps with fresh zeroed locals: the static constructor once through
 * InitializeColors, and rgbCol on every call, where UpdateRainbowColor's hue and colour reach
 * GetStoredColor by reference.
 */
using UnityEngine;

namespace App.Colors
{
	internal partial class ColorPalette
	{
		static ColorPalette()
		{
			int state = 0, nextState = 0, unused = 0;
			InitializeColors(ref state, ref nextState, ref unused);
		}

		/// <summary>
		/// The rainbow colour for Time.time x SettingsStore.RainbowSpeed.
		/// </summary>
		public static Color rgbCol()
		{
			int state = 0, nextState = 0, unused = 0;
			float hue = 0f;
			Color color = default(Color);
			UpdateRainbowColor(ref state, ref nextState, ref unused, ref hue, ref color);
			return GetStoredColor(ref state, ref nextState, ref unused, ref hue, ref color);
		}
	}
}
