namespace RENNOTIA.Foundation.Slot
{
	using UnityEngine;

	/// <summary>
	/// One reel: its strip of symbol indices, its stop and the symbols in its window (the visible rows
	/// with one extra above and one below). A spin puts the reel at its new stop at once; the reel
	/// then spins until the time it is told to stop, and lands there.
	/// </summary>
	public class HydraSlotReel
	{
		public int           iReelID;
		public HydraSymbol[] pListSymbols;
		public int           iVisibleRowCount;
		protected int[]       reelProbs;
		protected PhantomRect clipRect;
		public HydraSymbol[] slotSymbols;
		protected int   iReelStop;
		protected bool  bAlwaysAdjustWhenStopping;
		protected float fStandardReelSpinSpeed;
		protected PhantomSample pSample_ReelStop;
		protected bool  bSpinning;
		protected float fStopTime = -1f;
		public delegate void DelegateHandleReelLandedEvent(int iReelID);
		protected DelegateHandleReelLandedEvent delegateHandleReelLanded;
		/// <summary>
		/// A locked reel keeps its stop: it does not spin.
		/// </summary>
		protected bool  bReelLocked;
		public bool bBounceDisabled;
		public ReelFadeStates iFadeState = ReelFadeStates.VISIBLE;
		/// <summary>
		/// Shows the reel's stop while cheating.
		/// </summary>
		protected PhantomSprite pSprite_CheatStop = new PhantomSprite();
		/// <summary>
		/// How the symbols are drawn (scale and colour). A reel fading in or out takes its alpha from
		/// the fade's start (fFadeTimer, ms) and length (fFadeLength, ms), unless the transform sets it.
		/// </summary>
		protected RenderTransform renderTrans_Symbols = new RenderTransform();
		protected bool  bFadingControlledByRenderTransform;
		protected float fFadeTimer;
		protected float fFadeLength;
		/// <summary>
		/// How far the spinning symbols are off their rows (pixels).
		/// </summary>
		public float fCurrentYOffset;
		/// <summary>
		/// The clip rects of the two symbol layers as given (_Stored) and as last drawn; they scale
		/// with the symbols when they are tied to the global scale.
		/// </summary>
		protected PhantomRect prClipRect_Stored;
		protected PhantomRect prSecondLayerClipRect_Stored;
		protected PhantomRect prClipRect;
		protected PhantomRect prSecondLayerClipRect;
		protected bool  bIsClipRectTiedToGlobalScale;

		public HydraSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbsIn, int visibleRowCount, PhantomRect clipRectIn)
		{
			Init(id, pListSymbolsIn, reelProbsIn, visibleRowCount, clipRectIn);
		}

		public virtual void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbsIn, int visibleRowCount, PhantomRect clipRectIn)
		{
			iReelID          = id;
			pListSymbols     = pListSymbolsIn;
			reelProbs        = reelProbsIn;
			iVisibleRowCount = visibleRowCount;
			clipRect         = clipRectIn;
			slotSymbols      = new HydraSymbol[visibleRowCount + 2];
			prClipRect_Stored = prSecondLayerClipRect_Stored = prClipRect = prSecondLayerClipRect = clipRectIn;
		}

		/// <summary>
		/// The symbol indices of the window's rows.
		/// </summary>
		protected int[] slotSymbolTypes
		{
			get
			{
				int[] types = new int[slotSymbols.Length];
				for (int i = 0; i < types.Length; i++)
				{
					types[i] = slotSymbols[i] != null ? slotSymbols[i].GetIndex() : -1;
				}
				return types;
			}
		}

		/// <summary>
		/// Draws the window's symbols of one layer at their rows, within the layer's clip rect.
		/// </summary>
		public virtual void RenderSymbols(bool bSecondLayer)
		{
			if (iFadeState == ReelFadeStates.OFF) { return; }
			DrawUtils.SetClipRect(bSecondLayer ? prSecondLayerClipRect : prClipRect);
			for (int i = 0; i < slotSymbols.Length; i++)
			{
				if (slotSymbols[i] == null || slotSymbols[i].DoesSymbolRenderOnSecondLayer() != bSecondLayer) { continue; }
				PhantomPoint pMid = GetSymbolMidPosition(i);
				slotSymbols[i].SetMidPosition(new PhantomPoint(pMid.x, pMid.y + fCurrentYOffset));
				slotSymbols[i].Draw(renderTrans_Symbols);
			}
			DrawUtils.UnSetClipRect();
		}

		/// <summary>
		/// Puts the reel at a random stop and fills its window from the strip.
		/// </summary>
		public virtual void RandomizePosition()
		{
			iReelStop = Random.Range(0, reelProbs.Length);
			for (int i = 0; i < slotSymbols.Length; i++)
			{
				slotSymbols[i] = pListSymbols[reelProbs[(iReelStop + i - 1 + reelProbs.Length) % reelProbs.Length]];
			}
		}

		public void SetBounceEnabled(bool enabled)
		{
		}

		public void SetReelStopSound(PhantomSample sample)
		{
			pSample_ReelStop = sample;
		}

		public virtual void SetReelStopFont(PhantomFont stopFont)
		{
		}

		public void SetDoesReelWindUpBeforeSpinning(bool bWindUp)
		{
		}

		public void SetWindupDurationDivisor(float fDivisor)
		{
		}

		public void SetWindupRiseDivisor(float fDivisor)
		{
		}

		/// <summary>
		/// The reel's spin speed and bounce (heights of the bounces, in symbols, and their speed).
		/// </summary>
		public float   fSpinPixelsPerSecond;
		public float[] fBounceHeight = new float[0];
		public float   fBouncePixelsPerSecond;
		protected PhantomPoint pPoint_CenterPointMinPos;

		/// <summary>
		/// The point the reel scales toward when it is drawn smaller.
		/// </summary>
		public void SetMinimumScalePosition(PhantomPoint point)
		{
			pPoint_CenterPointMinPos = point;
		}

		public void SetStandardReelSpinSpeed(float fSpeed)
		{
			fStandardReelSpinSpeed = fSpeed;
		}

		public PhantomRect GetClipRect()
		{
			return clipRect;
		}

		/// <summary>
		/// The middle of the window's row (0 is the extra one above the visible rows).
		/// </summary>
		public PhantomPoint GetSymbolMidPosition(int row)
		{
			float h = clipRect.h / System.Math.Max(1, iVisibleRowCount);
			return new PhantomPoint(clipRect.x + clipRect.w / 2f, clipRect.y + h * (row - 0.5f));
		}

		public void SetUseDirectSymbolSizeOption(bool direct)
		{
		}

		/// <summary>
		/// Takes a new strip (the clump symbols of a spin), keeping the stop.
		/// </summary>
		public void SetReelProbs(int[] reelProbsIn)
		{
			reelProbs = reelProbsIn;
		}

		public int GetReelStop()
		{
			return iReelStop;
		}

		/// <summary>
		/// One past the last stop of the strip.
		/// </summary>
		public int iMaxReelStop
		{
			get { return reelProbs.Length; }
		}

		/// <summary>
		/// A stop, drawn at random among the symbol's places on the strip, that lands the symbol in
		/// the middle visible row (0 if the strip has no such symbol).
		/// </summary>
		public int GetRandomReelStopForDesiredLandingSymbol(int iSymbolIndex)
		{
			var places = new System.Collections.Generic.List<int>();
			for (int i = 0; i < reelProbs.Length; i++)
			{
				if (reelProbs[i] == iSymbolIndex) { places.Add(i); }
			}
			if (places.Count == 0) { return 0; }
			int stop = places[Random.Range(0, places.Count)] - (iVisibleRowCount - 1) / 2;
			return (stop % reelProbs.Length + reelProbs.Length) % reelProbs.Length;
		}

		/// <summary>
		/// A stop, drawn at random among the symbol's places on the strip, that lands the symbol in
		/// the window's row (1 is the first visible row; 0 if the strip has no such symbol).
		/// </summary>
		public int GetRandomReelStopForDesiredLandingSymbolInPosition(int iSymbolIndex, int iRow)
		{
			var places = new System.Collections.Generic.List<int>();
			for (int i = 0; i < reelProbs.Length; i++)
			{
				if (reelProbs[i] == iSymbolIndex) { places.Add(i); }
			}
			if (places.Count == 0) { return 0; }
			int stop = places[Random.Range(0, places.Count)] - (iRow - 1);
			return (stop % reelProbs.Length + reelProbs.Length) % reelProbs.Length;
		}

		/// <summary>
		/// Puts the reel at the stop and fills its window from the strip.
		/// </summary>
		public void SetReelPosition(int stop)
		{
			iReelStop = (stop % reelProbs.Length + reelProbs.Length) % reelProbs.Length;
			for (int i = 0; i < slotSymbols.Length; i++)
			{
				slotSymbols[i] = pListSymbols[reelProbs[(iReelStop + i - 1 + reelProbs.Length) % reelProbs.Length]];
			}
		}

		public int GetNumberOfVisibleRows()
		{
			return iVisibleRowCount;
		}

		/// <summary>
		/// The symbol in the window's row (0 is the extra one above the visible rows).
		/// </summary>
		public HydraSymbol GetSymbol(int row)
		{
			return slotSymbols[row];
		}

		public HydraSymbol GetHydraSymbolOnRow(int row)
		{
			return GetSymbol(row);
		}

		/// <summary>
		/// The index of the symbol shown in the window's row.
		/// </summary>
		public int GetSymbolImageIndex(int row)
		{
			return GetSymbol(row).GetIndex();
		}

		/// <summary>
		/// The symbol index the strip has at the window's row (whatever symbol is shown there).
		/// </summary>
		public int GetSymbolIndexOffReelStrip(int row)
		{
			return reelProbs[(iReelStop + row - 1 + reelProbs.Length) % reelProbs.Length];
		}

		public void SetSymbolType(int row, int symbolIndex)
		{
			slotSymbols[row] = pListSymbols[symbolIndex];
		}

		public int GetSlotReelID()
		{
			return iReelID;
		}

		/// <summary>
		/// The symbol in the window's row (0 is the extra one above the visible rows).
		/// </summary>
		public HydraSymbol GetReelSymbol(int row)
		{
			return GetSymbol(row);
		}

		public void SetReelLocked(bool bLocked)
		{
			bReelLocked = bLocked;
		}

		public bool GetIsReelLocked()
		{
			return bReelLocked;
		}

		public void SetVisible()
		{
			iFadeState = ReelFadeStates.VISIBLE;
		}

		public void SetInvisible()
		{
			iFadeState = ReelFadeStates.INVISIBLE;
		}

		/// <summary>
		/// The handler the reel tells of its landing (with its id) when the reel it is part of lands it.
		/// </summary>
		public void AttachHandleReelLandedEventDelegate(DelegateHandleReelLandedEvent handler)
		{
			delegateHandleReelLanded = handler;
		}

		public void BroadcastReelLanded()
		{
			if (delegateHandleReelLanded != null) { delegateHandleReelLanded(iReelID); }
		}

		public void Spin(int stop)
		{
			SetReelPosition(stop);
			bSpinning = true;
			fStopTime = -1f;
		}

		/// <summary>
		/// The reel lands at the given time (ms of PhantomUtil.PhantomGetTimeMS).
		/// </summary>
		public void StopAt(float fTime)
		{
			if (bSpinning) { fStopTime = fTime; }
		}

		/// <summary>
		/// The reel lands after the delay (ms).
		/// </summary>
		public void Stop(float fDelay)
		{
			StopAt(PhantomUtil.PhantomGetTimeMS() + fDelay);
		}

		public bool IsSpinning()
		{
			return bSpinning;
		}

		/// <summary>
		/// Lands the reel when its stop time has come; true on the frame it lands.
		/// </summary>
		public virtual bool Update(float fNow)
		{
			if (!bSpinning || fStopTime < 0f || fNow < fStopTime) { return false; }
			bSpinning = false;
			fStopTime = -1f;
			if (pSample_ReelStop != null) { pSample_ReelStop.Play(); }
			return true;
		}
	}
}
