// Stand-in for Unibill's PurchasableItem: the product a purchase was for, with the store's receipt when it was paid.
public class PurchasableItem
{
	internal PurchasableItem(string id, string receipt)
	{
		Id = id;
		LocalId = id;
		this.receipt = receipt;
	}

	public string Id { get; private set; }

	public string LocalId { get; private set; }

	public string receipt { get; private set; }
}
