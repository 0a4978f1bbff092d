/*
 * Pick prize that carries an award-all amount beside its value and type; Clone copies all three,
 * so the amount survives cloning.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RichesOfTheKings
{
	public class RichesOfTheKingsPrize: PhantomPickemPrize
	{
		private long	_lAwardAllValue							= 0;
		public RichesOfTheKingsPrize( long iValueIN, int iTypeIn, long iAwardAllValueIN ) : base( iValueIN, iTypeIn)
		{
			_lAwardAllValue = iAwardAllValueIN;
		}
		
		public long lAwardAllValue
		{
			get
			{
				return _lAwardAllValue;
			}
		}
		public override PhantomPickemPrize Clone()
		{
			return new RichesOfTheKingsPrize( _iPrizeValue, _iPrizeType, _lAwardAllValue );
		}
	}
}
