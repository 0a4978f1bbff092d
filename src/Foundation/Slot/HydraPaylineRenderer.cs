namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Draws the paylines and win boxes of a reel set (with the renderer stand-in, nothing is drawn).
	/// </summary>
	public class HydraPaylineRenderer
	{
		public HydraPaylineRenderer(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
		{
		}

		public void SetPaylineThickness(float thickness)
		{
		}

		public virtual void Draw()
		{
		}

		/// <summary>
		/// Takes the winning line to show.
		/// </summary>
		public virtual void CreatePayline(WinningLineInfo payline)
		{
		}

		/// <summary>
		/// Drops the line shown.
		/// </summary>
		public virtual void Reset()
		{
		}

		public virtual void Update()
		{
		}

		/// <summary>
		/// Draws what the renderer shows under the symbols.
		/// </summary>
		public virtual void RenderPreSymbolsLayer()
		{
		}

		/// <summary>
		/// The game's assets are loaded: the renderer takes what it draws with.
		/// </summary>
		public virtual void InitPostAssetVariables()
		{
		}
	}
}
