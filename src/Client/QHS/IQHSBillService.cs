/*
 * Purchase service contract. Initialise takes an item list with optional success and failure
 * callbacks, and Purchase<T> takes a verify-purchase request with success, failure and cancel
 * callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace RENNOTIA.Client.QHS
{
	public interface IQHSBillService : IDisposable, ISGLogging, ISGService
	{
		/// <summary>
		/// Success and cancel both receive the typed response T, while failure receives only an
		/// Exception.
		/// </summary>
		void Purchase<T>(IQHSVerifyPurchaseRequest request, UnityAction<T> onPurchaseSuccessDelegate = null, UnityAction<Exception> onPurchaseFailedDelegate = null, UnityAction<T> onPurchaseCanceldDelegate = null) where T : class, IQHSVerifyPurchaseResponse;

		void Initialise(List<string> items, UnityAction onInitialiseSuccessDelegate = null, UnityAction<Exception> onInitialiseFailedDelegate = null);
	}
}
