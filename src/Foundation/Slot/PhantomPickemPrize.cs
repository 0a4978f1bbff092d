namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A prize of a pick'em: its value and its type (what the value awards; the game's to read).
	/// </summary>
	public class PhantomPickemPrize
	{
		protected long _iPrizeValue;
		protected int  _iPrizeType;

		public PhantomPickemPrize()
		{
		}

		public PhantomPickemPrize(long iValue, int iType)
		{
			_iPrizeValue = iValue;
			_iPrizeType  = iType;
		}

		public long iPrizeValue
		{
			get { return _iPrizeValue; }
		}

		public int iPrizeType
		{
			get { return _iPrizeType; }
		}

		public virtual PhantomPickemPrize Clone()
		{
			return new PhantomPickemPrize(_iPrizeValue, _iPrizeType);
		}
	}
}
