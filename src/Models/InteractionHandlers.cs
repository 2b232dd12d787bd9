/*
 * Holds one entry's texts, flags and callbacks; BuildLog reads only logLine and isEnabled.
 */
namespace App.Models
{
	public class InteractionHandlers
	{
		public string logLine;

		public string label;

		public System.Action OnActivate;

		public System.Action OnDeactivate;

		public System.Action OnUpdate;

		public bool isEnabled;

		public bool isLocked;

		public string tooltip;
	}
}
