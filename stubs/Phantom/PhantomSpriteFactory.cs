// Stand-in for the renderer: makes the sprites of compositions, particle systems, textures and fonts.
namespace RENNOTIA.Foundation
{
	public static class PhantomSpriteFactory
	{
		public static PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition pComp, PhantomPoint midPosition, float fFadeLevel = 1f)
		{
			return new PhantomSprite(pComp, null, null, null, midPosition, fFadeLevel);
		}

		public static PhantomSprite CreateParticleSprite(ParticleSystem pParticles, PhantomPoint midPosition, float fFadeLevel, bool bStartAnimating, bool bLoops)
		{
			return CreateParticleSprite((NewPhantomParticleSystem)pParticles, midPosition, fFadeLevel, bStartAnimating, bLoops);
		}

		public static PhantomSprite CreateParticleSprite(NewPhantomParticleSystem pParticles)
		{
			return CreateParticleSprite(pParticles, new PhantomPoint(), 1f, false, false);
		}

		public static PhantomSprite CreateParticleSprite(NewPhantomParticleSystem pParticles, PhantomPoint midPosition)
		{
			return CreateParticleSprite(pParticles, midPosition, 1f, false, false);
		}

		public static PhantomSprite CreateParticleSprite(NewPhantomParticleSystem pParticles, PhantomPoint midPosition, float fFadeLevel, bool bStartAnimating)
		{
			return CreateParticleSprite(pParticles, midPosition, fFadeLevel, bStartAnimating, false);
		}

		public static PhantomSprite CreateParticleSprite(NewPhantomParticleSystem pParticles, PhantomPoint midPosition, float fFadeLevel, bool bStartAnimating, bool bLoops)
		{
			var sprite = new PhantomSprite(null, pParticles, null, null, midPosition, fFadeLevel);
			if (bStartAnimating) { sprite.StartAnimation(); }
			return sprite;
		}

		public static PhantomSprite CreateTextureSprite(PhantomTexture pTexture, PhantomPoint midPosition, float fFadeLevel)
		{
			return new PhantomSprite(null, null, pTexture, null, midPosition, fFadeLevel);
		}

		public static PhantomSprite CreateFontSprite(PhantomFont pFont, PhantomPoint midPosition, float fFadeLevel, string text, float fScale = 1f)
		{
			var sprite = new PhantomSprite(null, null, null, pFont, midPosition, fFadeLevel);
			sprite.SetText(text);
			return sprite;
		}
	}
}
