// Stand-in of the billing service (UnityEngine.Purchasing: in-app purchases paid through the phone's store).
// The store sells three coin packs and shows their prices. Every purchase is refused as unpaid, and prints
// on stdout: PURCHASE <productId> <price> refused: unpaid
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class StoreService
	{
		// What the store sells, with the price it shows.
		static readonly Dictionary<string, string> prices = new Dictionary<string, string>
		{
			{ "coins_1000", "$0.99" },
			{ "coins_5000", "$2.99" },
			{ "coins_10000", "$4.99" },
		};

		// The price the store shows for a product.
		public static string Price(string productId)
		{
			return prices[productId];
		}

		// The player is asked to pay for one product; the store answers at once that it failed (paid is
		// never called).
		public static void Purchase(string productId, Action<string> paid, Action<string> failed)
		{
			Console.WriteLine("PURCHASE " + productId + " " + prices[productId] + " refused: unpaid");
			failed(productId);
		}
	}
}
