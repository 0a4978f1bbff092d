#pragma warning restore CS1591
namespace Newtonsoft.Json.ObservableSupport
{
	/// <summary>
	/// Represents the method that will handle the <see cref="E:System.Windows.Data.CollectionView.AddingNew"/>  event.
	/// </summary>
	/// <param name="sender">The source of the event.</param>
	/// <param name="e">A <see cref="T:System.Windows.Data.AddingNewEventArgs"/> that contains the event data.</param>
	public delegate void AddingNewEventHandler(object sender, AddingNewEventArgs e);
}
