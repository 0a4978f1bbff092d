/*
 * Base class for reel-landing anticipation effects. Subclasses decide when to start, continue and
 * stop. HandleEvent_ReelLanded runs the shared two-state machine around the bAnticipating flag.
 * The constructor registers the instance with its symbol counter. A skill stop keeps a new
 * anticipation from starting and ends an active one.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public abstract class MTCoreAnticipator
	{
		protected MTCoreIGameSupport gameSupport;
		protected MTCoreSymbolCounter bonusCounter;
		protected bool bAnticipating;
		
		public MTCoreAnticipator(MTCoreIGameSupport supportGame, MTCoreSymbolCounter counter)
		{
			this.gameSupport = supportGame;
			this.bonusCounter = counter;
			// Registration happens inside the base constructor, so the subclass constructor body
			// has not yet run when the counter first holds this reference.
			this.bonusCounter.AttachAnticipator(this);
		}
		
		public bool isAnticipating()
		{
			return this.bAnticipating;
		}
		
		public virtual bool RequestStop()
		{
			// StopAnticipating is called even when nothing is anticipating, so implementations
			// must handle being stopped while idle; the method always reports success.
			this.StopAnticipating();
			this.bAnticipating = false;
			return true;
		}
		
		public void HandleEvent_ReelLanded(HydraReelSet pSet, int iReelID)
		{
			// The flag changes only after the hook returns, so the hooks still see the previous
			// state.
			if (this.bAnticipating)
			{
				if (this.ShouldStopAnticipating(pSet, iReelID) || this.gameSupport.IsDoingSkillStop())
				{
					this.StopAnticipating();
					this.bAnticipating = false;					
				}
				else
				{
					this.ContinueAnticipating(pSet, iReelID);	
				}
			}
			else
			{
				if (this.gameSupport.IsDoingSkillStop() == false)
				{
					if (this.ShouldStartAnticipating(pSet, iReelID))
					{
						this.StartAnticipating(pSet, iReelID);
						this.bAnticipating = true;
					}
				}
			}
		}
		
		
		public abstract void Draw();
		protected abstract void StartAnticipating(HydraReelSet pSet, int iReelID);
		protected abstract void ContinueAnticipating(HydraReelSet pSet, int iReelID);
		protected abstract void StopAnticipating();

		protected abstract bool ShouldStopAnticipating(HydraReelSet pSet, int iReelID);
		protected abstract bool ShouldStartAnticipating(HydraReelSet pSet, int iReelID);
	};
}
