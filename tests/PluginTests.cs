/*
 * Checks that no licence means no patches under the plug-in's id, and which inputs show or hide
 * the menu.
 */
using App.Licensing;
using HarmonyLib;
using MenuPatches;
using Xunit;

public class PluginTests
{
	[Fact]
	public void StartPatchesNothingWithoutALicence()
	{
		Host.Frame();
		// Host's startup frame has already run Start, so any licence-gated patch would be in place
		// by now.
		Assert.False(Harmony.HasAnyPatches("com.kaenpad.pcvrcChecker"));
	}

	[Fact]
	public void LicenceIsRefusedWithoutItsFile()
	{
		Assert.False(LicenseValidator.Validate());
	}

	[Theory]
	[InlineData("rightControllerGripFloat", 1f)]
	[InlineData("leftControllerGripFloat", 1f)]
	[InlineData("rightControllerIndexFloat", 1f)]
	[InlineData("leftControllerIndexFloat", 1f)]
	[InlineData("rightControllerSecondaryButtonTouch", true)]
	[InlineData("leftControllerSecondaryButtonTouch", true)]
	[InlineData("rightControllerPrimaryButtonTouch", true)]
	[InlineData("leftControllerPrimaryButtonTouch", true)]
	[InlineData("rightControllerPrimaryButton", true)]
	[InlineData("leftControllerPrimaryButton", true)]
	[InlineData("rightControllerSecondaryButton", true)]
	[InlineData("leftControllerSecondaryButton", true)]
	public void EachInputShowsTheMenu(string input, object value)
	{
		// An empty frame first hides the menu, so each input must show it from the hidden state.
		Host.Frame();
		Host.Frame(input, value);
		Assert.True(PlayerMenuPatch.MenuVisible);
		Assert.False(PlayerMenuPatch.MenuRebuildPending);
	}

	[Fact]
	public void KeyHeldChangesNothingAndAGripShortOfFullHides()
	{
		Host.Frame("rightControllerGripFloat", 1f);
		BepInEx.UnityInput.Current.anyKey = true;
		// A held key with every controller input released keeps the menu visible, where an empty
		// frame would hide it.
		Host.Frame();
		// Reset before asserting, so the held key can't leak into later tests through the shared
		// input state.
		BepInEx.UnityInput.Current.anyKey = false;
		Assert.True(PlayerMenuPatch.MenuVisible);
		// A grip of 0.99 is short of full and counts as released, so it hides the menu.
		Host.Frame("rightControllerGripFloat", 0.99f);
		Assert.False(PlayerMenuPatch.MenuVisible);
		Assert.True(PlayerMenuPatch.MenuRebuildPending);
	}
}
