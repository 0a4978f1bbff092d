namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MajesticStagHD
{
	/// <summary>
	/// How a paychart element is made.
	/// </summary>
	[System.Flags]
	public enum PaychartCreateFlags
	{
		/// <summary>
		/// The element is drawn by the renderer over the whole page.
		/// </summary>
		IS_FULLPHANTOM = 1
	}
}
