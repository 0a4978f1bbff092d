/*
 * Declares the collectables contracts for a slot. A client-side manager and a slot-side manager
 * both receive symbol spawn, despawn, reel state and slot-destroy notifications; the slot-side one
 * also exposes filter table controller, checker, event controller and dispatcher parts and can be
 * linked to a client manager. Slot info reports potential collectables per reel or set and the
 * bonus id tied to a set. Filter tables are edited by signed set and reel, symbol or stop ids and
 * queried by unsigned ids.
 */
namespace RENNOTIA.Foundation.Slot
{
    ////////////////////////////////////////////////////////////////////////
    // STUFF FOR COLLECTIBLES //////////////////////////////////////////////
    ////////////////////////////////////////////////////////////////////////

    public interface ISGCollectablesManager
    {
        ICollectablesSlotInfo collectableSlotInfo { get; }
        void Init();
        void OnSymbolSpawn(SymbolInfo info);
        /// <summary>
        /// Receives the new reel state together with the symbols currently visible, as an array.
        /// </summary>
        void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols);
        void OnSymbolDeSpawn(SymbolInfo info);
        void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo);
        void OnSlotDestroy();
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ISGSlotCollectablesManager : ICollectablesCanForceSpawning
    {
        bool                              bEnabled                { get; set; }
        ICollectablesFilterTableController filterTableController { get; }
        ICollectablesFilterTableChecker    filterTableChecker    { get; }
        ICollectablesFilterEventController filterEventController { get; }
        ICollectablesFilterEventDispatcher filterEventDispatcher { get; }

        void Init();
        void OnSymbolSpawn(SymbolInfo info);
        void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols);
        void OnSymbolDeSpawn(SymbolInfo info);
        void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo);

        void OnSlotDestroy();

        /// <summary>
        /// Links the slot-side manager to a client-side manager; both interfaces declare the same
        /// notification methods.
        /// </summary>
        void SetClientCollectablesManager(ISGCollectablesManager clientManager);
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ICollectablesCanForceSpawning
    {
        bool forceCollectableSpawning { get; set; }
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ICollectablesSlotInfo
    {
        /// <summary>
        /// Takes an unsigned reel id, while the set-based lookups below take signed set ids.
        /// </summary>
        int GetPotentialCollectablesForReel(uint RSUID);
        int GetPotentialCollectablesForSet(int iSetID);
        int GetAssociatedBonusIDForSet(int iSetID);
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ICollectablesFilterEventController
    {
        /// <summary>
        /// Handlers are CollectablesFilter.FilterDelegate values; removal takes the same delegate
        /// that was added.
        /// </summary>
        void AddHandleFilterEvent(CollectablesFilter.FilterDelegate handleFilterEvent);

        void RemoveHandleFilterEvent(CollectablesFilter.FilterDelegate handleFilterEvent);

        void ClearHandleFilterEvents();
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ICollectablesFilterEventDispatcher
    {
        void DispatchFilterEvent(SymbolInfo[] infos);
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ICollectablesFilterTableChecker
    {
        /// <summary>
        /// Queries take unsigned reel, symbol and stop ids, unlike the controller, which edits
        /// entries by signed set and reel, symbol or stop ids.
        /// </summary>
        bool ReelEnabled(uint RSUID);
        bool SymbolEnabled(uint SSUID);
        bool StopEnabled(uint SUID);
        bool SymbolInfoEnabled(SymbolInfo symbolInfo);
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ICollectablesFilterTableController
    {
        void ReelFilterAdd(int iSetID, int iReelID);
        void ReelFilterRemove(int iSetID, int iReelID);
        void SymbolFilterAdd(int iSetID, int iSymbolID);
        void SymbolFilterRemove(int iSetID, int iSymbolID);
        /// <summary>
        /// Stops have only an add call here, while reels and symbols have both add and remove.
        /// </summary>
        void ReelStopFilterAdd(int iSetID, int iReelID, int iStopID);
    }

    ////////////////////////////////////////////////////////////////////////

    public interface ICollectableFilterIterator
    {
        int iSetID { get; }
        int iReelID { get; }
        int iRowID { get; }
        int iSymbolID { get; }

        /// <summary>
        /// GetNext returns a bool; the four id properties give the current position between calls.
        /// </summary>
        bool GetNext();
        void FilterCurrentSymbol();
        void FilterTargetSymbol( int iRowID );
    }

    ////////////////////////////////////////////////////////////////////////
}
