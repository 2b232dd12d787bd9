/*
 * Holds gradient colour keys plus an enabled flag and a one-shot flag.
 */
using BepInEx;
using GorillaLocomotion;
using UnityEngine;

namespace App.Data
{
	public class GradientSettings
	{
		public GradientColorKey[] colorKeys;

		public bool isGradientEnabled;

		public bool isOneShot;
	}
}
