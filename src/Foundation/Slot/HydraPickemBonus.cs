namespace RENNOTIA.Foundation.Slot
{
	using RENNOTIA.Foundation.Slot.Hydra;

	/// <summary>
	/// A pick'em round: it runs its media controller through the states of HydraPickemBonusEnums,
	/// each state lasting the time its Play call returns, and waits in STATE_WAIT_FOR_PICK until a
	/// button of its palette is pressed; the pressed button's event id is the pick.
	/// </summary>
	public class HydraPickemBonus
	{
		IPickemBonusMediaController m_pMediaController;
		HydraPhantomButtonPalette   m_pPalette;
		int   m_iState = HydraPickemBonusEnums.STATE_INITIAL;
		float m_fStateEndTime;
		int   m_iPickedID = -1;

		public HydraPickemBonus(IPickemBonusMediaController pMediaController, HydraPhantomButtonPalette pPalette)
		{
			m_pMediaController = pMediaController;
			m_pPalette         = pPalette;
			m_pPalette.SetEnabled(false);
			m_pPalette.AttachHandleButtonEventDelegate(HandleButtonPressed);
		}

		void HandleButtonPressed(ButtonEvent e)
		{
			if (m_iState == HydraPickemBonusEnums.STATE_WAIT_FOR_PICK && m_iPickedID < 0)
			{
				m_iPickedID = e.button.GetEventID();
			}
		}

		void EnterState(int iState, float fDuration)
		{
			m_iState        = iState;
			m_fStateEndTime = HydraTime.Time + fDuration;
		}

		bool IsStateOver()
		{
			return HydraTime.Time >= m_fStateEndTime;
		}

		void WaitForPick()
		{
			m_iPickedID = -1;
			m_iState    = HydraPickemBonusEnums.STATE_WAIT_FOR_PICK;
			m_pPalette.SetEnabled(true);
		}

		/// <summary>
		/// The round's logic, each frame of the bonus.
		/// </summary>
		public void UpdateBonus()
		{
			float fTime = HydraTime.Time;
			switch (m_iState)
			{
				case HydraPickemBonusEnums.STATE_INITIAL:
					EnterState(HydraPickemBonusEnums.STATE_PLAY_INTRO, m_pMediaController.PlayIntro(fTime));
					break;
				case HydraPickemBonusEnums.STATE_PLAY_INTRO:
					if (IsStateOver()) { EnterState(HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS, m_pMediaController.PlayActivateButtons(fTime)); }
					break;
				case HydraPickemBonusEnums.STATE_ACTIVATE_BUTTONS:
					if (IsStateOver()) { WaitForPick(); }
					break;
				case HydraPickemBonusEnums.STATE_WAIT_FOR_PICK:
					m_pPalette.Update();
					if (m_iPickedID >= 0)
					{
						m_pPalette.SetEnabled(false);
						EnterState(HydraPickemBonusEnums.STATE_SHOW_PICKED, m_pMediaController.PlayShowPicked(fTime, m_iPickedID));
					}
					break;
				case HydraPickemBonusEnums.STATE_SHOW_PICKED:
					if (!IsStateOver()) { break; }
					if (m_pMediaController.ShouldPickAgain(m_iPickedID))
					{
						WaitForPick();
					}
					else
					{
						EnterState(HydraPickemBonusEnums.STATE_SHOW_GREY, m_pMediaController.PlayShowUnpicked(fTime));
					}
					break;
				case HydraPickemBonusEnums.STATE_SHOW_GREY:
					if (IsStateOver()) { EnterState(HydraPickemBonusEnums.STATE_PLAY_OUTRO, m_pMediaController.PlayOutro(fTime)); }
					break;
				case HydraPickemBonusEnums.STATE_PLAY_OUTRO:
					if (IsStateOver()) { EnterState(HydraPickemBonusEnums.STATE_PAY_AND_LEAVE, m_pMediaController.PlayPayAndLeave(fTime)); }
					break;
				case HydraPickemBonusEnums.STATE_PAY_AND_LEAVE:
					if (IsStateOver())
					{
						m_pMediaController.DeInit();
						m_iState = HydraPickemBonusEnums.STATE_LIMBO;
					}
					break;
			}
		}

		/// <summary>
		/// The round is over (its media controller has paid and left).
		/// </summary>
		public bool IsFinished()
		{
			return m_iState == HydraPickemBonusEnums.STATE_LIMBO;
		}

		/// <summary>
		/// Back to the start, graphics cleared and no pick made.
		/// </summary>
		public void ResetState()
		{
			m_pMediaController.ResetGFX();
			m_pPalette.SetEnabled(false);
			m_iPickedID = -1;
			m_iState    = HydraPickemBonusEnums.STATE_INITIAL;
		}

		public void Update()
		{
			m_pMediaController.Update();
		}

		public void Draw()
		{
			m_pMediaController.Draw();
		}
	}
}
