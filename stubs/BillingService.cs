// Stand-in for the in-app billing service: every product is unpaid; only a test marks one paid, in paid.
using System.Collections.Generic;

public static class BillingService {

	public static readonly HashSet<string> paid = new HashSet<string>();

	public static bool Purchase(string productId) {
		return paid.Contains(productId);
	}

	public static IEnumerable<string> OwnedProducts() {
		return paid;
	}
}
