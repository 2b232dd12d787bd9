/*
 * Reacts when the menu pointer collider enters this trigger. Once a shared 0.2-second cooldown has
 * passed, it buzzes the hand, plays a tap and toggles the entry named by toggleKey. OnTriggerEnter
 * drives small step methods through a state number until control turns non-negative. Any other
 * collider, or a missing menu root, ends the run with no effect.
 */
using UnityEngine;
using MenuPatches;
using Ui2;

namespace App.TagFeedback
{
	class TagFeedbackBehaviour : MonoBehaviour
	{
		public string toggleKey;

		/// <summary>
		/// Static, so every instance shares one cooldown: a single press blocks all of them until
		/// it runs out.
		/// </summary>
		public static float nextHapticTime;

    static void SetNotReady(ref int state, ref int control, ref int resumeState, ref bool ready, Collider other, TagFeedbackBehaviour behaviour)
    {
        ready = false;
        int nextState = ((!ready) ? 1 : 0) * 1 + 4;
        state = nextState;
    }

    static void CheckMenuRoot(ref int state, ref int control, ref int resumeState, ref bool ready, Collider other, TagFeedbackBehaviour behaviour)
    {
        ready = PlayerMenuPatch.MenuRoot != null;
        int nextState = ((!ready) ? 1 : 0) * 1 + 4;
        state = nextState;
    }

    static void Finish(ref int state, ref int control, ref int resumeState, ref bool ready, Collider other, TagFeedbackBehaviour behaviour)
    {
        control = 6;
    }

    static void CheckCooldown(ref int state, ref int control, ref int resumeState, ref bool ready, Collider other, TagFeedbackBehaviour behaviour)
    {
        // Gives 1 (play) when the time is past nextHapticTime and 3 (reject) otherwise. For
        // example, with next = 10.1, time 10.0 gives ((0 - 1) * -1) * 2 + 1 = 3, while time 10.3
        // gives 1.
        int nextState = ((!(UnityEngine.Time.time <= nextHapticTime) ? 1 : 0) + -1) * -1 * 2 + 1;
        state = nextState;
    }

    static void PlayFeedback(ref int state, ref int control, ref int resumeState, ref bool ready, Collider other, TagFeedbackBehaviour behaviour)
    {
        // The cooldown is set before the effects run. The buzz uses half the tagger's tag strength
        // and half its duration, on the hand that UiStyles picks.
        nextHapticTime = UnityEngine.Time.time + 0.2f;
        GorillaTagger.Instance.StartVibration(UiStyles.IsLeftHand, GorillaTagger.Instance.tagHapticStrength / 2f, GorillaTagger.Instance.tagHapticDuration / 2f);
        GorillaTagger.Instance.offlineVRRig.PlayHandTapLocal(8, UiStyles.IsLeftHand, 0.4f);
        PlayerMenuPatch.Toggle(behaviour.toggleKey);
        control = 6;
    }

    static void CheckPointer(ref int state, ref int control, ref int resumeState, ref bool ready, Collider other, TagFeedbackBehaviour behaviour)
    {
        // Only the pointer collider goes on to 2. Anything else goes to 3, which clears ready and
        // finishes.
        int nextState = ((other != PlayerMenuPatch.PointerCollider) ? 1 : 0) * 1 + 2;
        state = nextState;
    }

    void OnTriggerEnter(Collider other)
    {
        int state = 0, control = -1, resumeState = 0;
        bool ready = false;
        while (control < 0)
        {
            switch (state)
            {
                case 0: CheckPointer(ref state, ref control, ref resumeState, ref ready, other, this); break;
                case 1: PlayFeedback(ref state, ref control, ref resumeState, ref ready, other, this); break;
                case 2: CheckMenuRoot(ref state, ref control, ref resumeState, ref ready, other, this); break;
                case 3: SetNotReady(ref state, ref control, ref resumeState, ref ready, other, this); break;
                case 4: CheckCooldown(ref state, ref control, ref resumeState, ref ready, other, this); break;
                case 5: Finish(ref state, ref control, ref resumeState, ref ready, other, this); break;
            }
        }
    }
    }
}
