/*
 * Checks each way the colorizer colours a fresh cube, then restores the menu's settings and
 * removes the cube, since static state outlives each test.
 */
using App.Colors;
using App.Data;
using App.Visuals;
using UnityEngine;
using Xunit;

public class ColourTests
{
	[Fact]
	public void EachColourModeColoursTheRenderer()
	{
		// Runs the patched LateUpdate, so PlayerMenuPatch's static constructor has set the menu
		// gradient before it is saved.
		Host.Frame();
		GradientSettings menuSettings = GradientColorizer.settings;
		GameObject panel = GameObject.CreatePrimitive(PrimitiveType.Cube);
		panel.AddComponent<GradientColorizer>();
		Renderer renderer = panel.GetComponent<Renderer>();
		GradientColorKey[] blackToWhite = { new GradientColorKey(new Color(0f, 0f, 0f), 0f), new GradientColorKey(new Color(1f, 1f, 1f), 1f) };
		try
		{
			GradientColorizer.settings = null;
			renderer.material.color = new Color(1f, 0f, 0f);
			Host.Frame();
			Assert.Equal(new Color(1f, 0f, 0f), renderer.material.color);

			GradientColorizer.settings = new GradientSettings { isOneShot = true };
			Host.Frame();
			Assert.Same(Host.Skin.material, renderer.material);

			// A new material, so later colour writes don't land on the skin's material, which the
			// renderer now shares.
			renderer.material = new Material();
			GradientColorizer.settings = new GradientSettings { colorKeys = blackToWhite, isGradientEnabled = true };
			// The frame raises this to 450 before the colorizer runs.
			Time.frameCount = 449;
			Host.Frame();
			Assert.Equal(new Color(0f, 1f, 1f), renderer.material.color);

			GradientColorizer.settings = new GradientSettings { colorKeys = blackToWhite };
			Time.time = 4f;
			Host.Frame();
			Assert.Equal(new Color(0.5f, 0.5f, 0.5f), renderer.material.color);
		}
		finally
		{
			GradientColorizer.settings = menuSettings;
			Object.Destroy(panel);
		}
	}

	[Fact]
	public void RainbowFollowsTimeAndSpeed()
	{
		// At 12.5 s and 0.2 turns a second the hue has made 2.5 turns, which is half a turn past
		// whole ones and gives cyan (0, 1, 1).
		Time.time = 12.5f;
		Assert.Equal(new Color(0f, 1f, 1f), ColorPalette.rgbCol());
		Assert.Equal(new Color(0.6f, 83f / 255f, 1f), ColorPalette.Purple1);
	}
}
