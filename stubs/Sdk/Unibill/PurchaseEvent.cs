// Stand-in for Unibill's PurchaseEvent: a completed purchase.
public class PurchaseEvent
{
	internal PurchaseEvent(PurchasableItem item)
	{
		PurchasedItem = item;
	}

	public PurchasableItem PurchasedItem { get; private set; }
}
