/*
 * Payline graphic that wraps one pre-built particle system per payline position. The sprite for
 * position i uses array entry i, so the array needs at least as many entries as the largest
 * winningSymbolCount. This class does nothing in the clone and finalize steps.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MayanTreasures
{
	public class MTCorePaylineRenderComponent_CachedParticleSystem : MTCorePaylineRenderComponent_Graphic
	{
		protected NewPhantomParticleSystem[] chachedParticles;
		public bool bAutoPlayAnimation = true;

		public MTCorePaylineRenderComponent_CachedParticleSystem (NewPhantomParticleSystem[] particles, bool autoPlay = true)
		{
			chachedParticles = particles;
			bAutoPlayAnimation = autoPlay;
		}

		protected override PhantomSprite CreateGraphic (HydraSymbol targetSymbol, int paylinePosition)
		{
			PhantomSprite temp = new PhantomSprite();
			
			temp.CreateFromParticleSystem(chachedParticles[paylinePosition]);
			temp.SetMidPosition(targetSymbol.GetMidPosition());
			
			// The system is killed and then restarted so that one reused from an earlier payline
			// begins fresh.
			if (bAutoPlayAnimation)
			{
				chachedParticles[paylinePosition].KillAll();
				chachedParticles[paylinePosition].Start();
			}
			
			return temp;
		}
		
		protected override void CloneGraphicForPayline ()
		{
			return;
		}
		
		protected override void FinalizePayline ()
		{
			return;
		}
	}
}
