/*
 * Checks two dino animation components against a model with a one-second idle clip and a
 * half-second eat clip. Each clip named in animations plays the number of times its numToPlay
 * entry gives, and the sequence starts over when isLoop is set. A hit tag on the dino, a herd
 * alert or the slow-motion bullet flag stops it. Dino builds the scene pieces, and Playing samples
 * the clip in play after each wait.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class AnimationSequenceTests : EngineTest {
	[Fact]
	public void TheClipsPlayTheirCountsInTurnAndLoop() {
		DinoAnimationScript dino = Dino().AddComponent<DinoAnimationScript>();
		dino.animations = new[] { "idle", "eat" };
		dino.numToPlay = new[] { 2, 1 };
		dino.isLoop = true;
		// Idle plays twice, from 0 to 2 s, then eat from 2 to 2.5 s. So at 1.5 s idle is playing,
		// at 2.3 s eat is playing, and at 2.9 s idle is playing again after the loop.
		Assert.Equal("idle eat idle", Playing(dino.animation, 1.5f, 0.8f, 0.6f));
	}

	[Theory]
	[InlineData("hit")]
	[InlineData("alert")]
	[InlineData("bullet")]
	public void AHitAnAlertOrTheSlowBulletEndsTheLoop(string cause) {
		DinoAnimationScript dino = Dino().AddComponent<DinoAnimationScript>();
		dino.animations = new[] { "idle" };
		dino.numToPlay = new[] { 1 };
		dino.isLoop = true;
		// One step runs before the cause is set, so idle is already playing. After the cause is
		// set, idle still shows at 0.5 s and nothing plays a second later.
		Host.Step();
		if (cause == "hit") {
			dino.transform.parent.tag = "Hitted";
		} else if (cause == "alert") {
			GameObject.Find("deer movement").GetComponent<DeerMovementScript>().deersAlerted = true;
		} else {
			GameConstants.isSlowMotionBullet = true;
		}
		Assert.Equal("idle -", Playing(dino.animation, 0.5f, 1));
	}

	[Fact]
	public void TheQueuedClipsPlayTheirCountsInTurnAndLoop() {
		DinoAnimationScript1 dino = Dino().AddComponent<DinoAnimationScript1>();
		dino.animations = new[] { "idle", "eat" };
		dino.numToPlay = new[] { 2, 1 };
		dino.isLoop = true;
		Assert.Equal("idle eat idle", Playing(dino.animation, 1.5f, 0.8f, 0.6f));
	}

	// A model (idle 1 s, eat 0.5 s) under its dino, and the herd it belongs to.
	GameObject Dino() {
		Make("blood splatter");
		Make("deer movement").AddComponent<DeerMovementScript>();
		// The model is a child of "dino", so transform.parent in the hit case is the dino object
		// that gets the Hitted tag.
		GameObject model = Make("model", Make("dino"));
		Animation anim = model.AddComponent<Animation>();
		anim.AddClip(new AnimationClip("idle", 1), "idle");
		anim.AddClip(new AnimationClip("eat", 0.5f), "eat");
		return model;
	}

	// The clip playing after each wait, "-" for none.
	static string Playing(Animation anim, params float[] waits) {
		return string.Join(" ", waits.Select(wait => {
			Host.Run(wait);
			// Takes the first clip state whose name is playing, or "-" when no state is playing.
			return anim.Cast<AnimationState>().Where(s => anim.IsPlaying(s.name)).Select(s => s.name).FirstOrDefault() ?? "-";
		}));
	}
}
