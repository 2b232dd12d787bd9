/*
 * Fills a set of named, shared static colours and computes a hue-cycling colour, with the
 * state-machine values for each step passed through ref integers. InitializeColors assigns each
 * field in turn and then sets nextState to 0. Most entries use float RGB triples with alpha 1; a
 * few are built from 0–255 Color32 bytes. UpdateRainbowColor derives a fully saturated, full-value
 * colour from elapsed time and a speed setting, writes it and the hue through its ref parameters,
 * and sets state to 1. GetStoredColor then sets nextState to 2 and hands back whichever colour
 * variable the caller passes, so the rainbow value reaches a caller only when the variable
 * UpdateRainbowColor wrote is the one passed in.
 */
using UnityEngine;


namespace App.Colors
{
    internal partial class ColorPalette
    {
		/// <summary>
		/// These fields are static and writable, so every user of the class shares one copy and any
		/// code can reassign them. Until InitializeColors runs, each holds default(Color), which is
		/// (0, 0, 0, 0), transparent black.
		/// </summary>
		public static Color DefaultColor;

		/// <summary>
		/// Set to an even grey at 0.2 on each channel, with alpha 1 from the three-argument
		/// constructor.
		/// </summary>
		public static Color Gray20;

		/// <summary>
		/// Maroon and DarkMaroon are both assigned (0.5, 0, 0), so they compare equal and can be
		/// used interchangeably.
		/// </summary>
		public static Color Maroon;

		public static Color Crimson;

		public static Color DarkMaroon;

		public static Color IndianRed;

		public static Color Firebrick;

		public static Color PaleRed;

		public static Color Tomato;

		public static Color Coral;

		public static Color DarkSalmon;

		public static Color Salmon;

		public static Color LightCoral;

		public static Color HotPink;

		public static Color PaleVioletRed;

		public static Color MediumVioletRed;

		public static Color DeepPink;

		public static Color Pink;

		/// <summary>
		/// Purple1 through Purple3 and Indigo are given in Color32 byte form rather than float
		/// form, so their channels are multiples of 1/255.
		/// </summary>
		public static Color Purple1;

		public static Color Purple2;

		public static Color Indigo;

		public static Color Purple3;

		public static Color Mauve;

		public static Color LightPink;

		public static Color Orchid;

		public static Color MediumOrchid;

		public static Color Orchid2;

		public static Color Purple;

		public static Color MediumPurple;

		public static Color Thistle;

		public static Color Plum;

		public static Color LavenderPurple;

		public static Color DarkOrchid;

		public static Color DeepIndigo;

		public static Color SlateBlue;

		public static Color DarkSlateBlue;

		public static Color MediumSlateBlue;

		public static Color BlueViolet;

		public static Color DarkViolet;

		public static Color Amethyst;

		public static Color DarkMagenta;

		public static Color RebeccaPurple;

		public static Color VioletBlue;

		public static Color MidnightBlue;

		public static Color DarkCyan;

		public static Color CadetBlue;

		public static Color DarkTurquoise;

		public static Color MediumTurquoise;

		public static Color LightSeaGreen;

		public static Color Turquoise;

		public static Color Aquamarine;

		public static Color MediumAquamarine;

		public static Color LightGreen;

		public static Color PaleGreen;

		public static Color SpringGreen;

		public static Color MediumSpringGreen;

		public static Color DarkSeaGreen;

		public static Color SeaGreen;

		public static Color ForestGreen;

		public static Color Green;

		public static Color DarkOliveGreen;

		public static Color OliveDrab;

		public static Color Olive;

		public static Color YellowGreen;

		public static Color Chartreuse;

		public static Color LawnGreen;

		public static Color Lime;

		public static Color LimeGreen;

		public static Color LightGoldenrodYellow;

		public static Color LightYellow;

		public static Color PaleGoldenrod;

		public static Color DarkKhaki;

		public static Color Gold;

		/// <summary>
		/// GoldenrodPale is assigned the same (0.98, 0.98, 0.82) as LightGoldenrodYellow.
		/// </summary>
		public static Color GoldenrodPale;

		public static Color Goldenrod;

		public static Color DarkGoldenrod;

		public static Color RosyBrown;

		public static Color SaddleBrown;

		public static Color Sienna;

		public static Color Peru;

		public static Color Burlywood;

		public static Color Beige;

		public static Color Wheat;

		public static Color SandyBrown;

		public static Color Tan;

		public static Color Chocolate;

		public static Color Brown;

		public static Color SlateGray;

		public static Color LightSalmon;

		public static Color Orange;

		public static Color DarkOrange;

		public static Color OrangeRed;

		public static Color Khaki;

		public static Color LavenderBlush;

		public static Color MistyRose;

		public static Color Moccasin;

		public static Color PapayaWhip;

		public static Color Linen;

		public static Color OldLace;

		public static Color SeaShell;

		public static Color Cornsilk;

		public static Color LemonChiffon;

		public static Color FloralWhite;

		public static Color Snow;

		public static Color Ivory;

		public static Color Honeydew;

		public static Color MintCream;

		public static Color AliceBlue;

		/// <summary>
		/// AliceBlueAlt is assigned the same (0.94, 0.97, 1) as AliceBlue.
		/// </summary>
		public static Color AliceBlueAlt;

		public static Color SlateMist;

		public static Color LightSteelBlue;

		public static Color PowderBlue;

		public static Color PaleTurquoise;

		public static Color LightBlue;

		public static Color SkyBlue;

		public static Color LightSkyBlue;

		public static Color DeepSkyBlue;

		public static Color DodgerBlue;

		public static Color CornflowerBlue;

		public static Color SteelBlue;

		public static Color RoyalBlue;

		public static Color MediumBlue;

		public static Color NavyBlue;

		public static Color Navy;

		public static Color DarkNavy;

		public static Color DarkGray;

		/// <summary>
		/// The only entry with alpha 0; every other colour in this set is opaque.
		/// </summary>
		public static Color Transparent;

		/// <summary>
		/// Performs no checks and reads no earlier state except the result of rgbCol. Calling it
		/// again resets every field to the values below, overwriting any reassignment made
		/// elsewhere.
		/// </summary>
		private static void InitializeColors(ref int state, ref int nextState, ref int unused)
		{
            // DefaultColor takes whatever rgbCol returns at the moment of this call.
            ColorPalette.DefaultColor = rgbCol();
            // The three-float Color constructor fixes alpha at 1, so colours built this way are
            // fully opaque.
            ColorPalette.Gray20 = new Color(0.2f, 0.2f, 0.2f);
			// Float channels run from 0 to 1, so 0.5 here is half intensity, the same as byte
			// 127.5 in Color32 terms.
			ColorPalette.Maroon = new Color(0.5f, 0f, 0f);
			ColorPalette.Crimson = new Color(0.86f, 0.08f, 0.24f);
			ColorPalette.DarkMaroon = new Color(0.5f, 0f, 0f);
			ColorPalette.IndianRed = new Color(0.8f, 0.36f, 0.36f);
			ColorPalette.Firebrick = new Color(0.7f, 0.13f, 0.13f);
			ColorPalette.PaleRed = new Color(0.8f, 0.25f, 0.33f);
			ColorPalette.Tomato = new Color(1f, 0.39f, 0.28f);
			ColorPalette.Coral = new Color(1f, 0.5f, 0.31f);
			ColorPalette.DarkSalmon = new Color(0.91f, 0.59f, 0.48f);
			ColorPalette.Salmon = new Color(0.98f, 0.5f, 0.45f);
			ColorPalette.LightCoral = new Color(0.94f, 0.5f, 0.5f);
			ColorPalette.HotPink = new Color(1f, 0.41f, 0.71f);
			ColorPalette.PaleVioletRed = new Color(0.86f, 0.44f, 0.58f);
			ColorPalette.MediumVioletRed = new Color(0.78f, 0.08f, 0.52f);
			ColorPalette.DeepPink = new Color(1f, 0.08f, 0.58f);
			ColorPalette.Pink = new Color(1f, 0.75f, 0.8f);
			// Converted through the implicit Color32-to-Color operator: 153/255 gives 0.6, 83/255
			// gives about 0.325, and 255 gives 1. The result is (0.6, ~0.325, 1, 1).
			ColorPalette.Purple1 = new Color32(153, 83, 255, 255);
			// 81/255 is about 0.318 and 198/255 is about 0.776, giving a darker purple with no
			// green.
			ColorPalette.Purple2 = new Color32(81, 0, 198, 255);
			ColorPalette.Indigo = new Color32(75, 35, 132, 255);
			ColorPalette.Purple3 = new Color32(123, 51, 225, 255);
			ColorPalette.Mauve = new Color(0.8f, 0.6f, 0.64f);
			ColorPalette.LightPink = new Color(1f, 0.71f, 0.76f);
			ColorPalette.Orchid = new Color(0.85f, 0.44f, 0.84f);
			ColorPalette.MediumOrchid = new Color(0.73f, 0.33f, 0.83f);
			// Orchid2 differs from Orchid only in red, 0.86 against 0.85.
			ColorPalette.Orchid2 = new Color(0.86f, 0.44f, 0.84f);
			ColorPalette.Purple = new Color(0.5f, 0f, 0.5f);
			ColorPalette.MediumPurple = new Color(0.58f, 0.44f, 0.86f);
			ColorPalette.Thistle = new Color(0.85f, 0.75f, 0.85f);
			ColorPalette.Plum = new Color(0.87f, 0.63f, 0.87f);
			ColorPalette.LavenderPurple = new Color(0.71f, 0.49f, 0.86f);
			ColorPalette.DarkOrchid = new Color(0.56f, 0.27f, 0.52f);
			ColorPalette.DeepIndigo = new Color(0.29f, 0f, 0.51f);
			ColorPalette.SlateBlue = new Color(0.42f, 0.35f, 0.8f);
			ColorPalette.DarkSlateBlue = new Color(0.28f, 0.24f, 0.55f);
			ColorPalette.MediumSlateBlue = new Color(0.48f, 0.41f, 0.93f);
			ColorPalette.BlueViolet = new Color(0.54f, 0.17f, 0.89f);
			ColorPalette.DarkViolet = new Color(0.58f, 0f, 0.83f);
			ColorPalette.Amethyst = new Color(0.6f, 0.2f, 0.8f);
			ColorPalette.DarkMagenta = new Color(0.55f, 0f, 0.55f);
			ColorPalette.RebeccaPurple = new Color(0.45f, 0.31f, 0.59f);
			ColorPalette.VioletBlue = new Color(0.25f, 0f, 0.75f);
			ColorPalette.MidnightBlue = new Color(0.11f, 0.15f, 0.47f);
			ColorPalette.DarkCyan = new Color(0f, 0.55f, 0.55f);
			ColorPalette.CadetBlue = new Color(0.37f, 0.62f, 0.63f);
			ColorPalette.DarkTurquoise = new Color(0f, 0.81f, 0.82f);
			ColorPalette.MediumTurquoise = new Color(0.28f, 0.82f, 0.8f);
			ColorPalette.LightSeaGreen = new Color(0.13f, 0.7f, 0.67f);
			ColorPalette.Turquoise = new Color(0.25f, 0.88f, 0.82f);
			ColorPalette.Aquamarine = new Color(0.5f, 1f, 0.83f);
			ColorPalette.MediumAquamarine = new Color(0.4f, 0.8f, 0.67f);
			ColorPalette.LightGreen = new Color(0.56f, 0.93f, 0.56f);
			ColorPalette.PaleGreen = new Color(0.6f, 0.98f, 0.6f);
			ColorPalette.SpringGreen = new Color(0f, 1f, 0.5f);
			ColorPalette.MediumSpringGreen = new Color(0f, 0.98f, 0.6f);
			ColorPalette.DarkSeaGreen = new Color(0.56f, 0.74f, 0.56f);
			ColorPalette.SeaGreen = new Color(0.18f, 0.55f, 0.34f);
			ColorPalette.ForestGreen = new Color(0.13f, 0.55f, 0.13f);
			ColorPalette.Green = new Color(0f, 0.5f, 0f);
			ColorPalette.DarkOliveGreen = new Color(0.33f, 0.42f, 0.18f);
			ColorPalette.OliveDrab = new Color(0.42f, 0.56f, 0.14f);
			ColorPalette.Olive = new Color(0.5f, 0.5f, 0f);
			ColorPalette.YellowGreen = new Color(0.6f, 0.8f, 0.2f);
			ColorPalette.Chartreuse = new Color(0.5f, 1f, 0f);
			ColorPalette.LawnGreen = new Color(0.49f, 0.99f, 0f);
			ColorPalette.Lime = new Color(0f, 1f, 0f);
			ColorPalette.LimeGreen = new Color(0.2f, 0.8f, 0.2f);
			ColorPalette.LightGoldenrodYellow = new Color(0.98f, 0.98f, 0.82f);
			ColorPalette.LightYellow = new Color(1f, 1f, 0.88f);
			ColorPalette.PaleGoldenrod = new Color(0.93f, 0.91f, 0.67f);
			ColorPalette.DarkKhaki = new Color(0.74f, 0.72f, 0.42f);
			ColorPalette.Gold = new Color(1f, 0.84f, 0f);
			// Holds the same triple as LightGoldenrodYellow, so changing one of them here does not
			// change the other.
			ColorPalette.GoldenrodPale = new Color(0.98f, 0.98f, 0.82f);
			ColorPalette.Goldenrod = new Color(0.85f, 0.65f, 0.13f);
			ColorPalette.DarkGoldenrod = new Color(0.72f, 0.53f, 0.04f);
			ColorPalette.RosyBrown = new Color(0.74f, 0.56f, 0.56f);
			ColorPalette.SaddleBrown = new Color(0.55f, 0.27f, 0.07f);
			ColorPalette.Sienna = new Color(0.63f, 0.32f, 0.18f);
			ColorPalette.Peru = new Color(0.8f, 0.52f, 0.25f);
			ColorPalette.Burlywood = new Color(0.87f, 0.72f, 0.53f);
			ColorPalette.Beige = new Color(0.96f, 0.96f, 0.86f);
			ColorPalette.Wheat = new Color(0.96f, 0.87f, 0.7f);
			ColorPalette.SandyBrown = new Color(0.96f, 0.64f, 0.38f);
			ColorPalette.Tan = new Color(0.82f, 0.71f, 0.55f);
			ColorPalette.Chocolate = new Color(0.82f, 0.41f, 0.12f);
			ColorPalette.Brown = new Color(0.65f, 0.16f, 0.16f);
			ColorPalette.SlateGray = new Color(0.45f, 0.5f, 0.5f);
			ColorPalette.LightSalmon = new Color(1f, 0.63f, 0.48f);
			ColorPalette.Orange = new Color(1f, 0.65f, 0f);
			ColorPalette.DarkOrange = new Color(1f, 0.55f, 0f);
			ColorPalette.OrangeRed = new Color(1f, 0.27f, 0f);
			ColorPalette.Khaki = new Color(0.94f, 0.9f, 0.55f);
			ColorPalette.LavenderBlush = new Color(1f, 0.94f, 0.96f);
			ColorPalette.MistyRose = new Color(1f, 0.89f, 0.88f);
			ColorPalette.Moccasin = new Color(1f, 0.9f, 0.71f);
			ColorPalette.PapayaWhip = new Color(1f, 0.94f, 0.84f);
			ColorPalette.Linen = new Color(0.98f, 0.94f, 0.9f);
			ColorPalette.OldLace = new Color(0.99f, 0.96f, 0.9f);
			ColorPalette.SeaShell = new Color(1f, 0.96f, 0.93f);
			ColorPalette.Cornsilk = new Color(1f, 0.97f, 0.86f);
			ColorPalette.LemonChiffon = new Color(1f, 0.98f, 0.8f);
			ColorPalette.FloralWhite = new Color(1f, 0.98f, 0.94f);
			ColorPalette.Snow = new Color(1f, 0.98f, 0.98f);
			ColorPalette.Ivory = new Color(1f, 1f, 0.94f);
			ColorPalette.Honeydew = new Color(0.94f, 1f, 0.94f);
			ColorPalette.MintCream = new Color(0.96f, 1f, 0.98f);
			ColorPalette.AliceBlue = new Color(0.94f, 0.97f, 1f);
			// Holds the same triple as AliceBlue.
			ColorPalette.AliceBlueAlt = new Color(0.94f, 0.97f, 1f);
			ColorPalette.SlateMist = new Color(0.77f, 0.76f, 0.82f);
			ColorPalette.LightSteelBlue = new Color(0.69f, 0.77f, 0.87f);
			ColorPalette.PowderBlue = new Color(0.69f, 0.88f, 0.9f);
			ColorPalette.PaleTurquoise = new Color(0.69f, 0.93f, 0.93f);
			ColorPalette.LightBlue = new Color(0.68f, 0.85f, 0.9f);
			ColorPalette.SkyBlue = new Color(0.53f, 0.81f, 0.92f);
			ColorPalette.LightSkyBlue = new Color(0.53f, 0.81f, 0.98f);
			ColorPalette.DeepSkyBlue = new Color(0f, 0.75f, 1f);
			ColorPalette.DodgerBlue = new Color(0.12f, 0.56f, 1f);
			ColorPalette.CornflowerBlue = new Color(0.39f, 0.58f, 0.93f);
			ColorPalette.SteelBlue = new Color(0.27f, 0.51f, 0.71f);
			ColorPalette.RoyalBlue = new Color(0.25f, 0.41f, 0.88f);
			ColorPalette.MediumBlue = new Color(0f, 0f, 0.8f);
			ColorPalette.NavyBlue = new Color(0f, 0f, 0.55f);
			ColorPalette.Navy = new Color(0f, 0f, 0.5f);
			ColorPalette.DarkNavy = new Color(0.09f, 0.09f, 0.43f);
			// The implicit conversion from Color32 divides each byte by 255, so 71 becomes about
			// 0.278. The alpha byte of 255 makes this grey opaque.
			ColorPalette.DarkGray = new Color32(71, 71, 71, 255);
			// All four bytes are 0, so the converted colour is (0, 0, 0, 0), fully transparent
			// black and equal to default(Color).
			ColorPalette.Transparent = new Color32(0, 0, 0, 0);
			// Sets the caller's next-state value to 0 only after every field above has been
			// assigned.
			nextState = 0;
		}

		/// <summary>
		/// The computed colour is delivered only through the color ref. The hue ref receives the
		/// raw, unwrapped product of time and speed. The method's return value carries no result.
		/// </summary>
		private static Color UpdateRainbowColor(ref int state, ref int nextState, ref int unused, ref float hue, ref Color color)
		{
			// Time.time is the seconds since the game started, so hue grows without bound while
			// the game runs. For example, 40 seconds at RainbowSpeed 0.5 stores 20 in hue.
			// Wrapping happens only inside the conversion on the next line, not in the stored
			// value.
			hue = Time.time * App.Config.SettingsStore.RainbowSpeed;
			// Hue is wrapped into [0, 1) before conversion, so the colour cycles once every 1 /
			// RainbowSpeed seconds. For example, Time.time 12.5 and RainbowSpeed 0.2 give 2.5, which wraps to
			// 0.5 and yields cyan (0, 1, 1). With RainbowSpeed at 0 the hue stays at 0 and the colour is
			// constant red.
			color = Color.HSVToRGB(hue % 1f, 1f, 1f);
			// Sets the caller's state to 1 after the colour has been written, so a caller checking
			// state sees 1 only once color is up to date.
			state = 1;
			// default(Color) is (0, 0, 0, 0). A caller that uses this return value instead of the
			// color ref gets transparent black, not the rainbow colour.
			return default(Color);
		}

		/// <summary>
		/// Does no computation; its result is only as current as the last write to the variable the
		/// caller passes as color.
		/// </summary>
		private static Color GetStoredColor(ref int state, ref int nextState, ref int unused, ref float hue, ref Color color)
		{
			// Sets the caller's next-state value to 2 before handing back the colour.
			nextState = 2;
			// Returns the color argument as given. If the caller passes a variable that
			// UpdateRainbowColor has not written, the result is whatever that variable held, such
			// as transparent black for a new default Color.
			return color;
		}
    }
}
