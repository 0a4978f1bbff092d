namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Walks the symbols of a reel set, reel by reel from the first and row by row from the top:
	/// each GetNext moves to the next symbol (pSymbol at iReelID, iRowID) and is false after the
	/// last. The rows are the visible ones (1 to the reel's visible count), with the rows above and
	/// below them when bIncludeHiddenRows.
	/// </summary>
	public class HydraReelSetIterator
	{
		public HydraReelSet pSet;
		public HydraSymbol  pSymbol;
		public int iReelID;
		public int iRowID;
		readonly bool m_bIncludeHiddenRows;

		public HydraReelSetIterator(HydraReelSet set, bool bIncludeHiddenRows)
		{
			pSet = set;
			m_bIncludeHiddenRows = bIncludeHiddenRows;
			Reset();
		}

		public void Reset()
		{
			pSymbol = null;
			iReelID = 0;
			iRowID  = FirstRow() - 1;
		}

		public bool GetNext()
		{
			while (iReelID < pSet.GetNumberOfReels())
			{
				iRowID++;
				if (iRowID <= LastRow(iReelID))
				{
					pSymbol = pSet.GetHydraSymbolImage(iReelID, iRowID);
					return true;
				}
				iReelID++;
				iRowID = FirstRow() - 1;
			}
			pSymbol = null;
			return false;
		}

		int FirstRow()
		{
			return m_bIncludeHiddenRows ? 0 : 1;
		}

		int LastRow(int iReel)
		{
			int visible = pSet.GetNumberOfVisibleRowsForReel(iReel);
			return m_bIncludeHiddenRows ? visible + 1 : visible;
		}
	}
}
