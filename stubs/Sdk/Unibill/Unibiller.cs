// Stand-in for Unibill's Unibiller: it initialises with the client's products; a purchase of one of them is answered unpaid (cancelled) unless a test sets AnswerPaid, any other fails.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Unibill.Impl;

public static class Unibiller
{
	static readonly List<string> s_products = new List<string>();

	public static bool AnswerPaid;

	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
	public static event Action<PurchasableItem> onPurchaseCancelled;
	public static event Action<PurchasableItem> onPurchaseFailed;

	public static UnibillError[] Errors
	{
		// This is always empty here, whereas Unibill lists the errors it found in its setup.
		get { return new UnibillError[0]; }
	}

	public static BillingPlatform BillingPlatform
	{
		get { return BillingPlatform.GooglePlay; }
	}

	public static void Initialise(List<ProductDefinition> products)
	{
		s_products.Clear();
		foreach (ProductDefinition product in products) s_products.Add(product.Id);
		if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
	}

	public static void initiatePurchase(string productId)
	{
		if (!s_products.Contains(productId)) Raise(onPurchaseFailed, new PurchasableItem(productId, null));
		else if (!AnswerPaid) Raise(onPurchaseCancelled, new PurchasableItem(productId, null));
		else if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent(new PurchaseEvent(new PurchasableItem(productId, Receipt(productId))));
	}

	static void Raise(Action<PurchasableItem> handler, PurchasableItem item)
	{
		if (handler != null) handler(item);
	}

	static string Receipt(string productId)
	{
		string order = Guid.NewGuid().ToString("N");
		string json = JsonSerializer.Serialize(new Dictionary<string, object>
		{
			{ "orderId", order },
			{ "productId", productId },
			{ "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
			{ "purchaseState", 0 },
			{ "purchaseToken", order }
		});
		// The signature is left empty, whereas a Google Play receipt carries the store's signature
		// over json.
		return JsonSerializer.Serialize(new Dictionary<string, string>
		{
			{ "productId", productId },
			{ "json", json },
			{ "signature", "" }
		});
	}
}

public enum UnibillState
{
	SUCCESS,
	SUCCESS_WITH_ERRORS,
	CRITICAL_ERROR
}

public enum UnibillError
{
}

public enum PurchaseType
{
	Consumable
}

namespace Unibill.Impl
{
	public enum BillingPlatform
	{
		GooglePlay,
		AmazonAppstore,
		AppleAppstore
	}
}
