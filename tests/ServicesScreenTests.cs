using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ServicesScreenTests : EngineTest {
	// Clicks inside the top of the button whose GUI rect (y from the top) starts at x, y.
	static void Press(float x, float y) {
		Host.Click(new Vector3(x + 75, Screen.height - y - 10));
	}

	[Fact]
	public void ButtonsReachTheServices() {
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try {
			Make("Screen").AddComponent<exampleScript>();
			Host.Step();
			Press(10, 230);
			Press(10, 330);
			InAppPurchaseAnswers.PayNextPurchase();
			Press(10, 330);
			Press(10, 430);
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("Rewarded Video Ad Shown", log.ToString());
		Assert.Contains("Purchase Cancelled with SKU::YOUR_PRODUCT_SKU", log.ToString());
		Assert.Contains("Purchase Success with SKU::YOUR_PRODUCT_SKU", log.ToString());
		Assert.Contains("Google Game Center SIgned in FAIL", log.ToString());
	}
}
