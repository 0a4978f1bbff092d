/*
 * Declares a query for whether a symbol index is sliding, set-up steps and per-overlay slide
 * steps, and three calls that play or clear overlay animations.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
	public interface ISymbolOverlaySlider
	{
		bool	IsSlidingSymbolIndex( int iSymbolIndex );

		void	SettingUpClipRectsAndSymbolMovers();
		void	SetSymbolOverlaysEndLocations();
		void	SlideSingleOverlayPieceToTargetLocation( int iOverlayIndexToSlide );
		void	SetSymbolsBehindOverlays( int iTargetOverlayIndex );

		void	PlaySlideFinishedOverlayAnimations();
		void	PlaySlideOverlaysPayingAnimations();
		void	ClearSlideOverlayAnimations();
	}
}
