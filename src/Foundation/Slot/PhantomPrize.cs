namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A prize of a bonus (a pick or a wheel segment): the value it awards.
	/// </summary>
	public class PhantomPrize
	{
		protected long _iPrizeValue;

		public PhantomPrize(long iValue)
		{
			_iPrizeValue = iValue;
		}

		public long iPrizeValue
		{
			get { return _iPrizeValue; }
		}
	}
}
