/*
 * Shows a menu after each patched player LateUpdate and drives it from a table of toggle entries.
 * Postfix only reads MenuVisible and MenuRebuildPending: it builds the menu when it is wanted and
 * absent, and tears it down when a rebuild is pending. The entry handlers change whatever
 * GradientColorizer.settings holds at the moment they run, and the static constructor first sets
 * it to the menu's gradient.
 */
using HarmonyLib;
using UnityEngine;
using App.Colors;
using App.Data;
using App.Licensing;
using App.Models;
using App.TagFeedback;
using App.Visuals;

namespace MenuPatches
{
	/// <summary>
	/// Builds the menu after the player's LateUpdate while it is visible, and destroys it once hiding
	/// sets MenuRebuildPending.
	/// </summary>
	[HarmonyPatch(typeof(GorillaLocomotion.Player), "LateUpdate")]
	public static class PlayerMenuPatch
	{
		public static bool MenuVisible;

		public static bool MenuRebuildPending;

		public static GameObject MenuRoot;

		public static Collider PointerCollider;

		/// <summary>
		/// Groups of entries; BuildMenu and Toggle walk every group in order, so the buttons are
		/// created Rainbow then Skin.
		/// </summary>
		internal static InteractionHandlers[][] entries =
		{
			new[]
			{
				new InteractionHandlers
				{
					label = "Rainbow",
					logLine = "Rainbow menu colour",
					OnActivate = () => GradientColorizer.settings.isGradientEnabled = true,
					OnDeactivate = () => GradientColorizer.settings.isGradientEnabled = false
				},
				new InteractionHandlers
				{
					label = "Skin",
					logLine = "Player skin on the menu",
					OnActivate = () => GradientColorizer.settings.isOneShot = true,
					OnDeactivate = () => GradientColorizer.settings.isOneShot = false
				}
			}
		};

		static PlayerMenuPatch()
		{
			GradientColorizer.settings = new GradientSettings
			{
				colorKeys = new[] { new GradientColorKey(ColorPalette.Purple, 0f), new GradientColorKey(ColorPalette.DeepSkyBlue, 1f) }
			};
		}

		static void Postfix()
		{
			// A null MenuRoot is what marks the menu as absent, so a visible menu is built once
			// and then kept across frames.
			if (MenuVisible && MenuRoot == null)
				BuildMenu();
			if (MenuRebuildPending && MenuRoot != null)
			{
				Object.Destroy(MenuRoot);
				// Cleared with the root so the next visible frame builds afresh; PointerCollider
				// belonged to the destroyed sphere, so it goes too.
				MenuRoot = null;
				PointerCollider = null;
			}
		}

		static void BuildMenu()
		{
			MenuRoot = new GameObject("Menu");
			GameObject background = GameObject.CreatePrimitive(PrimitiveType.Cube);
			background.transform.parent = MenuRoot.transform;
			background.AddComponent<GradientColorizer>();
			foreach (InteractionHandlers[] group in entries)
			{
				foreach (InteractionHandlers entry in group)
				{
					GameObject button = GameObject.CreatePrimitive(PrimitiveType.Cube);
					button.name = entry.label;
					button.transform.parent = MenuRoot.transform;
					button.GetComponent<Collider>().isTrigger = true;
					button.AddComponent<TagFeedbackBehaviour>().toggleKey = entry.label;
				}
			}
			GameObject pointer = GameObject.CreatePrimitive(PrimitiveType.Sphere);
			pointer.transform.parent = MenuRoot.transform;
			PointerCollider = pointer.GetComponent<Collider>();
			PointerCollider.isTrigger = true;
		}

		/// <summary>
		/// Flips the entry labelled key, runs its OnActivate or OnDeactivate, then logs the enabled entries.
		/// </summary>
		public static void Toggle(string key)
		{
			foreach (InteractionHandlers[] group in entries)
			{
				foreach (InteractionHandlers entry in group)
				{
					if (entry.label != key)
						continue;
					// Every entry with a matching label flips, and a key that matches none flips
					// nothing but still logs. Example: Rainbow off becomes on and sets
					// isGradientEnabled to true.
					entry.isEnabled = !entry.isEnabled;
					if (entry.isEnabled)
						entry.OnActivate();
					else
						entry.OnDeactivate();
				}
			}
			Debug.Log(LicenseValidator.BuildLog(entries));
		}
	}
}
