// Stands in for the app store's billing service: it knows the products it was given and answers every purchase unpaid.
using System;
using System.Collections.Generic;

public static class InAppStore
{
	static readonly HashSet<string> products = new HashSet<string>();
	static bool answerPaid;

	public static void Initialize(IEnumerable<string> productIds)
	{
		products.Clear();
		products.UnionWith(productIds);
	}

	public static bool HasProduct(string productId)
	{
		return products.Contains(productId);
	}

	/// <summary>The store's price text in the user's currency; this store has none (null).</summary>
	public static string GetLocalizedPrice(string productId)
	{
		return null;
	}

	/// <summary>Answers (paid, receipt): unpaid, unless a test set it otherwise.</summary>
	public static void Purchase(string productId, Action<bool, string> onResult)
	{
		bool paid = answerPaid && products.Contains(productId);
		onResult(paid, paid ? "receipt-" + productId : null);
	}

	/// <summary>For tests only: makes the purchases that follow paid (true) or unpaid.</summary>
	public static void SetAnswerPaidForTest(bool paid)
	{
		answerPaid = paid;
	}
}
