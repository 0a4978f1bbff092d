namespace RENNOTIA.Foundation.Slot
{
	using System.Collections.Generic;

	/// <summary>
	/// The pays of a reel set in a spin: each attached evaluator reads the pay window of the set's
	/// spin result in the previous frame.
	/// </summary>
	public class ReelSetPayResult : IResult
	{
		public delegate List<HydraPhantomPay> EvaluatePatternPay(PayWindow pPayWindow);

		public int iReelSetId;

		readonly List<EvaluatePatternPay> m_evaluators = new List<EvaluatePatternPay>();
		readonly List<HydraPhantomPay> m_pays = new List<HydraPhantomPay>();

		public ReelSetPayResult(int iReelSetId)
		{
			this.iReelSetId = iReelSetId;
		}

		public void AttatchPatternPayDelegate(EvaluatePatternPay evaluator)
		{
			m_evaluators.Add(evaluator);
		}

		public void SetupResult(Frame lPreviousResults)
		{
			m_pays.Clear();
			foreach (IResult result in lPreviousResults.fFrame)
			{
				SpinResult spin = result as SpinResult;
				if (spin == null || spin.iReelSetId != iReelSetId) { continue; }
				foreach (EvaluatePatternPay evaluator in m_evaluators)
				{
					m_pays.AddRange(evaluator(spin.pwPayWindow));
				}
			}
		}

		public void Cleanup()
		{
			m_pays.Clear();
		}

		public List<HydraPhantomPay> GetPatternPay()
		{
			return m_pays;
		}
	}
}
