namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// interface implementation that allows us to massage access to the input for a slot.  This way we can prioritize interface access depending 
    /// on the active state, allowing some overrides and prioritization to be handled on a pseudo-protected level.
    /// 
    /// The SlotController is also used as the main accessor for a slot event
    /// </summary>
    public interface ISGSlotGameController
    {
        /// <summary>
        /// A reference to the slotInterface that will handle slot controller input.  Each client can swap out the slot controller 
        /// for their own.  The default implementation is the SGSlotGameInterface
        /// </summary>
        ISGSlotGameControllerInterface SlotInterface { get; set; }
    }

    /// <summary>
    /// Definition of SlotGameController implementation, which handles refreshing the slot presentation (animations/sounds).
    /// </summary>
    public interface ISGSlotGameControllerInterface  
    {
        /// <summary>
        /// Whether or not the slot logic will allow the player to interact with it to chance state etc
        /// </summary>
        bool Enabled 
        {
            // When false, the slot does not respond to player input.
            get;
            set;
        }
        
        /// <summary>
        /// Whether or not the slot will refresh the contents of it's visible state
        /// </summary>
        bool Visible
        {
            get;
            set;
        }
        
        /// <summary>
        /// Whether or not the dashboard should be enabled, typically true unless forced
        /// </summary>
        bool IsDashboardVisible
        {
            get;
            set;
        }
        
        /// <summary>
        /// Whether or not we should really let the slot accept input, a variety of conditions might technically allow it.  
        /// But for game reasons we may wish to forbid it.  For example, the user can get to max bet and 
        /// still has available credits to accept the payouts.  In this state, the slot machine is technically allowing 
        /// input, but it should not because the user cannot accept the end transaction.
        /// </summary>
        /// <returns></returns>
        bool ShouldSlotHandleInput();
    }
}
