// Stand-in for the app store's in-app billing. It answers unpaid: every purchase fails.
// Only a test's own call may set Paying; nothing in the game or the start does.
using UnityEngine;

public static class Billing
{
	public static bool Paying;

	public static bool Pay(string product)
	{
		Debug.Log("billing: " + product + (Paying ? " paid" : " unpaid"));
		return Paying;
	}
}
