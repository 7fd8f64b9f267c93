// Stand-in for the phone carrier's billing (payment) service, which can't be had here: it never charges anyone and answers "not paid" unless a test's own call sets Paid.
using System;

public static class CarrierBillingService
{
	//只由测试设置
	public static bool Paid;

	public static bool Pay(string item)
	{
		Console.WriteLine("CarrierBillingService: " + item + " -> " + (Paid ? "paid" : "not paid"));
		return Paid;
	}
}
