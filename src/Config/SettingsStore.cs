namespace App.Config
{
	/// <summary>
	/// The user's settings.
	/// </summary>
	static class SettingsStore
	{
		/// <summary>
		/// Rainbow speed in hue turns per second.
		/// </summary>
		public static float RainbowSpeed = 0.2f;
	}
}
