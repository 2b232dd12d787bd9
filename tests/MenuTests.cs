/*
 * Checks the menu's life cycle across frames, that pointer touches toggle an entry once, and how
 * the log is built from enabled entries.
 */
using System;
using System.IO;
using System.Linq;
using App.Licensing;
using App.Models;
using App.Visuals;
using MenuPatches;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MenuIsBuiltOnceWhileShownAndDestroyedOnHiding()
	{
		// A frame with no input hides and destroys any menu left over from an earlier test, so the
		// grip frame builds a new root.
		Host.Frame();
		Host.Frame("rightControllerGripFloat", 1f);
		GameObject menu = PlayerMenuPatch.MenuRoot;
		GameObject[] parts = Engine.Objects.Where(o => o.transform.parent == menu.transform).ToArray();
		// BuildMenu's creation order: the background, one button per entry, then the pointer.
		Assert.Equal(new[] { "Cube", "Rainbow", "Skin", "Sphere" }, parts.Select(p => p.name));
		Assert.NotNull(parts[0].GetComponent<GradientColorizer>());
		Assert.Same(PlayerMenuPatch.PointerCollider, parts[3].GetComponent<Collider>());
		Host.Frame("rightControllerGripFloat", 1f);
		// A second shown frame keeps the same root instead of rebuilding it.
		Assert.Same(menu, PlayerMenuPatch.MenuRoot);
		Host.Frame();
		Assert.Null(PlayerMenuPatch.MenuRoot);
		Assert.Empty(Engine.Objects.Intersect(parts.Append(menu)));
	}

	[Fact]
	public void PointerTouchTogglesOnceAfterTheCooldownAndOnlyOnABuiltMenu()
	{
		Host.Frame("rightControllerGripFloat", 1f);
		Collider rainbow = Engine.Objects.First(o => o.name == "Rainbow").GetComponent<Collider>();
		Collider skin = Engine.Objects.First(o => o.name == "Skin").GetComponent<Collider>();
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Engine.Touch(rainbow, PlayerMenuPatch.PointerCollider);
			// The repeat touch comes at the same Time.time, within the cooldown, and must not
			// toggle the entry back.
			Engine.Touch(rainbow, PlayerMenuPatch.PointerCollider);
			Host.Frame("rightControllerGripFloat", 1f);
			// Only the pointer's collider toggles; the Skin button touching Rainbow must not.
			Engine.Touch(rainbow, skin);
			Host.Frame();
			// The menu is destroyed by now, so a pointer touch on the old button must do nothing.
			Engine.Touch(rainbow, PlayerMenuPatch.PointerCollider);
		}
		finally
		{
			Console.SetOut(console);
		}
		string[] lines = output.ToString().Split(Environment.NewLine);
		Assert.True(PlayerMenuPatch.entries[0][0].isEnabled);
		Assert.True(GradientColorizer.settings.isGradientEnabled);
		Assert.Single(lines, l => l.StartsWith("vibration"));
		Assert.Single(lines, l => l.StartsWith("hand tap"));
		Assert.Single(lines, l => l == "Rainbow menu colour");
	}

	[Fact]
	public void LogKeepsOnlyEnabledEntriesAcrossGroups()
	{
		InteractionHandlers[][] groups =
		{
			new[] { new InteractionHandlers { logLine = "a", isEnabled = true }, new InteractionHandlers { logLine = "b" } },
			new[] { new InteractionHandlers { logLine = "c", isEnabled = true } }
		};
		// b is off and dropped, and every kept line ends with a newline, the last one included.
		Assert.Equal("a" + Environment.NewLine + "c" + Environment.NewLine, LicenseValidator.BuildLog(groups));
	}
}
