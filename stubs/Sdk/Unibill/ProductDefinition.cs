// Stand-in for Unibill's ProductDefinition: a product id the store is initialised with.
public class ProductDefinition
{
	public ProductDefinition(string id, PurchaseType type)
	{
		Id = id;
	}

	public string Id { get; private set; }
}
