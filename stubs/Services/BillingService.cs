// Stand-in for Google Play billing behind InAppIntegration: there is no store here, so every purchase answers unpaid.
// AnswerPaid is for tests only: a test sets it in its own code to see the paid path; nothing else sets it.
using System;
using UnityEngine;

namespace Services
{
	public static class BillingService
	{
		public static bool AnswerPaid = false;

		public static void Initialize(string[] productIds)
		{
			Debug.Log("Billing: initialized with " + string.Join(", ", productIds));
		}

		public static void Purchase(string productId, Action<string, bool> answer)
		{
			Debug.Log("Billing: purchase " + productId + (AnswerPaid ? " paid" : " not paid"));
			answer(productId, AnswerPaid);
		}
	}
}
