/*
 * Holds a reel set and one flag, and when ActivateReelset is called applies that flag to the reel
 * set's activity, visibility and line info broadcasting together.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    public class ReelsetActivator
    {

        HydraReelSet pSet;
        bool activate;

        public ReelsetActivator(HydraReelSet _setToActivate, bool _setActive)
        {
            pSet = _setToActivate;
            activate = _setActive;
        }

        public void ActivateReelset() {
            pSet.SetIsActive (activate);
            pSet.SetIsVisible (activate);
            pSet.SetDoBroadcastLineInfo(activate);
        }


    }
}
