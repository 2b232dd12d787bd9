namespace Ui2
{
	static class UiStyles
	{
		/// <summary>
		/// The left-hand flag of the button feedback: false gives the right hand.
		/// </summary>
		public static bool IsLeftHand;
	}
}
