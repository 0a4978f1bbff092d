/*
 * Declares six read-only assets: two envelope sprites, a queued action, a tally text sprite, a
 * text setter and a sprite manager.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.RedEnvelope
{
	public interface IRedEnvelopeAssets
	{
		PhantomSprite LeftEnvelopeSprite { get; }
		PhantomSprite RightEnvelopeSprite { get; }
		IQueuedAction RedEnvelopeBonusActions { get; }
		PhantomSprite TallyTextSprite { get; }
		TextStringSetter RedTallyTextSetter { get; }
		SpriteManager RedEnvelopeSpriteManager { get; }
	}
}
