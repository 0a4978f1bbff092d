namespace RENNOTIA.Client
{
	/// <summary>
	/// A view whose model flips between toggled and untoggled.
	/// </summary>
	public class SGUIToggleView<T> : SGUIView<T> where T : SGUIToggleViewModel<T>
	{
		protected virtual void Toggle()
		{
			Model.Toggle();
		}
	}
}
