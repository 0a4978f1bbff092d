namespace RENNOTIA.Client
{
	/// <summary>
	/// A view that shows its model's progress; subclasses decide how the displayed value is drawn.
	/// </summary>
	public abstract class SGUIProgressView<T> : SGUIView<T> where T : SGUIProgressViewModel<T>
	{
		protected virtual float DisplayedValue { get; set; }

		internal override void OnModelUpdate(T model)
		{
			base.OnModelUpdate(model);
			DisplayedValue = model.Progress;
		}
	}
}
