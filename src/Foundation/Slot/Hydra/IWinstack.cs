/*
 * Declares the winstack display: per-frame Update and Draw, per-symbol and per-payline Add
 * overrides, fades for the whole display or one part of it, Reset, Destroy, and settings that are
 * mostly write-only.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface IWinstack
	{
		// public functions

		void	Update();
		void	Draw();

		void	AddScaleOverrideForSymbolIndex( int iSymbolIndex, float fScaleOverride );
		void	AddBonusDisplayTextForBonusID( int iBonusId, string sBonusDisplayText );
		void	AddNonWinningSymbolFadeTargetForPaylineIndex( int iPaylineIndex, float fTarget );

		void	AddSymbolUsesAECompForMiniSymbol( int iSymbolID, bool bUseAEComp = true );
		void	AddSpriteReplacementForMiniSymbol( int iSymbolID, PhantomSprite pSprite );
		void	AddSpacingFactorOverrideForSymbolIndex( int iSymbolID, float fSpaceFactor );

		void	Reset( bool bFadeInLogo = true );
		/// <summary>
		/// Optional defaults are bound at each call site from this declaration. A call through
		/// IWinstack without a duration therefore passes 0f, whatever default an implementation
		/// declares.
		/// </summary>
		void	Fade( bool bFadeIn, float fFadeDuration = 0f );
		void	FadeGridArea( bool bFadeIn, float fFadeDuration = 0f );
		void	FadeMiniSymbolsArea( bool bFadeIn, float fFadeDuration = 0f );
		void	FadePayText( bool bFadeIn, float fFadeDuration = 0f );
		void	FadeLogo( bool bFadeIn, float fFadeDuration = 0f );
		void	FadePanel( bool bFadeIn, float fFadeDuration = 0f );
		void	Destroy();

		// public properties
		IWinstackPaylineSymbolSearch		BonusPaylineSymbolSearch { set; }
		float								NonPaylineSymbolFadeTarget { set; }
		float								MiniSymbolScale { set; }
		float								MiniSymbolSpacingFactor { set; }
		bool								AnimateSymbolsInWinstack { set; }
		bool								ShowDecimalsInWinAmount { set; }
		bool								Enabled { get; set; }
	}
}
