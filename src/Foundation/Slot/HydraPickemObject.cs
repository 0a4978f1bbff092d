namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A pickable object of a pick-em bonus: it hides a prize under its overlay until it is picked;
	/// the pick plays its reveal and hands its prize to the bonus.
	/// </summary>
	public class HydraPickemObject
	{
		/// <summary>
		/// The object's id, the prize it hid and how long (ms) its reveal plays.
		/// </summary>
		public delegate void TransferPrizeInfo(int iPrizeID, int iPrizeValue, float fRevealDuration);

		PhantomRect       m_rect;
		TransferPrizeInfo m_transferPrizeInfo;
		int   m_iPrizeValue;
		int   m_iPrizeID;
		bool  m_bInstaSpinsEnabled;
		bool  m_bButtonEnabled;
		bool  m_bActive;
		bool  m_bPicked;
		bool  m_bShowUnpickedToPlayRevealSprite;
		PhantomSprite m_pSprite_Overlay = new PhantomSprite();
		PhantomSprite m_pSprite_Intro   = new PhantomSprite();
		PhantomSprite m_pSprite_Reveal  = new PhantomSprite();
		PhantomSprite m_pSprite_Prize   = new PhantomSprite();
		AnimatingTileMap m_pAnim_Reveal;

		public HydraPickemObject(PhantomRect rect, TransferPrizeInfo transferPrizeInfo, int iPrizeValue, int iPrizeID)
		{
			m_rect              = rect;
			m_transferPrizeInfo = transferPrizeInfo;
			m_iPrizeValue       = iPrizeValue;
			m_iPrizeID          = iPrizeID;
		}

		public void SetInstaSpinsEnabled(bool bEnabled)
		{
			m_bInstaSpinsEnabled = bEnabled;
		}

		public void AddOverlayAnimation(AnimatingTileMap pAnim)
		{
			AddSprite(m_pSprite_Overlay, pAnim, 1f);
		}

		public void AddIntroAnimation(AnimatingTileMap pAnim)
		{
			AddSprite(m_pSprite_Intro, pAnim, 0f);
		}

		public void AddRevealAnimation(AnimatingTileMap pAnim)
		{
			m_pAnim_Reveal = pAnim;
			AddSprite(m_pSprite_Reveal, pAnim, 0f);
		}

		public void AddPrizeTexture(PhantomTexture pTexture)
		{
			m_pSprite_Prize.CreateFromPhantomTexture(pTexture);
			m_pSprite_Prize.SetMidPosition(m_rect.Center());
			m_pSprite_Prize.SetFadeLevel(0f);
		}

		void AddSprite(PhantomSprite sprite, AnimatingTileMap pAnim, float fFadeLevel)
		{
			sprite.CreateFromAnimatingTileMap(pAnim);
			sprite.SetMidPosition(m_rect.Center());
			sprite.SetFadeLevel(fFadeLevel);
		}

		/// <summary>
		/// Whether ShowUnpicked plays the reveal of an object that was not picked.
		/// </summary>
		public void SetShowUnpickedToPlayRevealSprite(bool bShow)
		{
			m_bShowUnpickedToPlayRevealSprite = bShow;
		}

		/// <summary>
		/// The object comes into play: its intro plays.
		/// </summary>
		public void ActivateButton()
		{
			m_bActive = true;
			if (!m_bInstaSpinsEnabled)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				m_pSprite_Intro.SetFadeLevel(1f);
				m_pSprite_Intro.QueueStartAnimation(fTime);
			}
		}

		public void SetButtonEnabled(bool bEnabled)
		{
			m_bButtonEnabled = bEnabled;
		}

		public bool GetButtonEnabled()
		{
			return m_bButtonEnabled;
		}

		/// <summary>
		/// Shows the prize through the overlay, each at its own fade level.
		/// </summary>
		public void SetPrizeVisibility(float fPrizePercent, float fOverlayPercent)
		{
			m_pSprite_Prize.SetFadeLevel(fPrizePercent);
			m_pSprite_Overlay.SetFadeLevel(fOverlayPercent);
		}

		/// <summary>
		/// The player picks the object (or the game picks for the player).
		/// </summary>
		public void Handle_AutomatedClick()
		{
			if (!m_bActive || !m_bButtonEnabled || m_bPicked) { return; }
			m_bPicked        = true;
			m_bButtonEnabled = false;
			float fDuration  = Reveal(PhantomUtil.PhantomGetTimeMS());
			if (m_transferPrizeInfo != null) { m_transferPrizeInfo(m_iPrizeID, m_iPrizeValue, fDuration); }
		}

		/// <summary>
		/// Shows the prize of an object that was not picked; returns how long (ms) that takes.
		/// </summary>
		public float ShowUnpicked(float fTime)
		{
			if (m_bPicked) { return 0f; }
			if (!m_bShowUnpickedToPlayRevealSprite)
			{
				m_pSprite_Overlay.QueueFade(fTime, 0f, 0f);
				m_pSprite_Prize.QueueFade(fTime, 1f, 0f);
				return 0f;
			}
			return Reveal(fTime);
		}

		/// <summary>
		/// The overlay gives way to the reveal, and the prize shows once the reveal is over.
		/// </summary>
		float Reveal(float fTime)
		{
			float fDuration = m_bInstaSpinsEnabled || m_pAnim_Reveal == null || m_pAnim_Reveal.GetFrameRate() <= 0f
				? 0f : 1000f * (m_pAnim_Reveal.GetEndFrame() + 1) / m_pAnim_Reveal.GetFrameRate();
			m_pSprite_Intro.QueueFade(fTime, 0f, 0f);
			m_pSprite_Overlay.QueueFade(fTime, 0f, 0f);
			m_pSprite_Reveal.QueueFade(fTime, 1f, 0f);
			m_pSprite_Reveal.QueueStartAnimation(fTime);
			m_pSprite_Reveal.QueueFade(fTime + fDuration, 0f, 0f);
			m_pSprite_Prize.QueueFade(fTime + fDuration, 1f, 0f);
			return fDuration;
		}

		/// <summary>
		/// A release of the pointer over the object picks it.
		/// </summary>
		public void Update()
		{
			if (m_bButtonEnabled && PhantomUtil.IsMouseButtonUp() && m_rect.Contains(PhantomUtil.GetCurrentMouseCoord()))
			{
				Handle_AutomatedClick();
			}
			m_pSprite_Intro.Update();
			m_pSprite_Overlay.Update();
			m_pSprite_Reveal.Update();
			m_pSprite_Prize.Update();
		}

		public void Draw()
		{
			if (!m_bActive) { return; }
			m_pSprite_Intro.Draw();
			m_pSprite_Overlay.Draw();
			m_pSprite_Reveal.Draw();
			m_pSprite_Prize.Draw();
		}
	}
}
