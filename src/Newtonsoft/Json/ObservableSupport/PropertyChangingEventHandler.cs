namespace Newtonsoft.Json.ObservableSupport
{
	/// <summary>
	/// Represents the method that will handle the <see cref="E:System.ComponentModel.INotifyPropertyChanging.PropertyChanging"/> event raised when a property is changing.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="T:System.ComponentModel.PropertyChangingEventArgs"/> that contains the event data.</param>
	public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
