// Plain stand-in for Prime31's IAP combo plug-in (Google Play billing): no store is reachable, so a purchase
// answers unpaid through its callback on the next frame, unless a test sets IAP.testPays = true.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public class IAPProduct
	{
		public string productId;
	}

	public static class IAP
	{
		// test hooks: whether the stand-in store pays, and the products asked for (in order)
		public static bool testPays;
		public static readonly List<string> purchaseRequests = new List<string>();

		public static void testReset ()
		{
			testPays = false;
			purchaseRequests.Clear();
		}

		public static void init (string androidPublicKey)
		{
		}

		// no store to ask: the product list comes back empty
		public static void requestProductData (string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			PluginRunner.Later(() => completionHandler(new List<IAPProduct>()));
		}

		public static void purchaseConsumableProduct (string productId, Action<bool, string> completionHandler)
		{
			purchaseRequests.Add(productId);
			bool pays = testPays;
			PluginRunner.Later(() =>
			{
				if (pays) completionHandler(true, null);
				else completionHandler(false, "purchase not paid (billing stand-in)");
			});
		}
	}
}
