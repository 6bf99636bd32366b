/*
 * Calls DoDamage again and again on an OilTank and a Vehicle; it returns true only on the tank's
 * third call and the car's fifth, and false before and after.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DamageCounterTests : EngineTest {
	[Fact]
	public void DestroyedOnTheThirdOrFifthHitOnly() {
		OilTank tank = Make("Tank").AddComponent<OilTank>();
		Vehicle car = Make("Car").AddComponent<Vehicle>();
		Assert.Equal(new[] { false, false, true, false }, Enumerable.Range(0, 4).Select(i => tank.DoDamage()));
		Assert.Equal(new[] { false, false, false, false, true, false }, Enumerable.Range(0, 6).Select(i => car.DoDamage()));
	}
}
