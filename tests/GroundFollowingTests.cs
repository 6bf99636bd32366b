/*
 * Checks that GravityScript brings a body onto a Dirt-tagged collider from above or below. A dead
 * body settles by its deadOriginOffset point, and ground on another layer is fallen through.
 * Ground makes that collider on the given layer at the given x.
 */
using UnityEngine;
using Xunit;

public class GroundFollowingTests : EngineTest {
	[Theory]
	[InlineData(3f)]
	[InlineData(-3f)]
	public void ABodyComesToTheDirtGround(float y) {
		Ground(9, 0);
		Make("deer", null, 0, y).AddComponent<GravityScript>().canUseGravity = true;
		Host.Run(1);
		// The dirt top is at y 0. The range lets the body end up to half a unit into it.
		Assert.InRange(GameObject.Find("deer").transform.position.y, -0.51f, 0.01f);
	}

	[Fact]
	public void ADeadBodySettlesByItsOffsetPoint() {
		// Dirt centered at x 7 spans x 2 to 12, so it lies under the offset point at x 4 but not
		// under the body's origin at x 0.
		Ground(9, 7);
		GravityScript body = Make("deer", null, 0, 3).AddComponent<GravityScript>();
		body.isDead = true;
		body.deadOriginOffset = new Vector3(4, 0, 0);
		Host.Run(1);
		Assert.InRange(body.transform.position.y, -0.51f, 0.01f);
	}

	[Fact]
	public void GroundOnAnotherLayerIsFallenThrough() {
		Ground(0, 0);
		GravityScript body = Make("deer", null, 0, 3).AddComponent<GravityScript>();
		body.canUseGravity = true;
		Host.Run(1);
		Assert.True(body.transform.position.y < -5);
	}

	// Dirt 10 wide whose top is at y 0.
	static void Ground(int layer, float x) {
		GameObject dirt = Make("dirt", null, x, -0.5f);
		dirt.layer = layer;
		dirt.tag = "Dirt";
		dirt.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
	}
}
