namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// A counter sound looped on a beat while credits count up, ended by a stinger.
	/// </summary>
	public class HydraSlotCounterLoop
	{
		protected PhantomSample pSample_Loop;
		protected PhantomSample pSample_Stinger;

		public void Start(PhantomSample loop, PhantomSample stinger, float beatTime)
		{
			pSample_Loop    = loop;
			pSample_Stinger = stinger;
			pSample_Loop.Play();
		}

		public void Stop()
		{
			if (pSample_Loop == null) { return; }
			pSample_Loop.Stop();
			if (pSample_Stinger != null) { pSample_Stinger.Play(); }
			pSample_Loop = null;
		}
	}
}
