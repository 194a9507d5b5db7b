// Stand-in for AndroidManager, the bridge to the device's billing and clock. Billing is not
// served here: Buy prints the product and that it was not paid, and grants nothing.
// NetWorkAutoTime is the device's automatic-time setting, true unless a test sets it.
using System;

public class AndroidManager {
	public static readonly AndroidManager Instance = new AndroidManager();

	public bool NetWorkAutoTime = true;

	public void Buy(string productId) { Console.WriteLine("billing: " + productId + " not paid"); }
}
