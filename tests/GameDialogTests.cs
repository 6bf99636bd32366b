/*
 * Builds the game-over and pause dialogs from named children and checks what their calls show.
 * Dialog adds a HUD-tagged camera and gives each button name a SpriteRenderer and a DialogButton
 * and each other name a TextMesh. It adds the dialog component last, once all children exist.
 * Child and Text read a child back by name.
 */
using System;
using UnityEngine;
using Xunit;

public class GameDialogTests : EngineTest {
	const string OverButtons = "gameover_button_quit gameover_button_restart gameover_button_next gameover_button_mainmenu";
	const string OverTexts = "gameover_failed_bg gameover_complete_bg text_headshot_value text_reward_value text_target_objective text_total_points_value";

	[Fact]
	public void TheMissionsEndShowsTheMatchingBackground() {
		GameOverDialog dialog = Dialog<GameOverDialog>(OverButtons, OverTexts);
		FPS fps = Make("Rifle").AddComponent<FPS>();
		fps.gameOverDialog = dialog;
		// One step lets the weapon and dialog start before MissionFailed is called.
		Host.Step();
		// A failed mission ends the game and shows only the failed background. Show(true) then
		// swaps it for the complete background.
		fps.MissionFailed();
		Assert.True(GameConstants.isGameOver);
		Assert.True(Child(dialog, "gameover_failed_bg").activeSelf);
		Assert.False(Child(dialog, "gameover_complete_bg").activeSelf);
		dialog.Show(true);
		Assert.False(Child(dialog, "gameover_failed_bg").activeSelf);
		Assert.True(Child(dialog, "gameover_complete_bg").activeSelf);
	}

	[Fact]
	public void TheGameOverTextsAreSetAndTheHeadshotsKept() {
		GameOverDialog dialog = Dialog<GameOverDialog>(OverButtons, OverTexts);
		Host.Step();
		// Headshots are passed as a number and kept for GetHeadshots. The other values are passed
		// as strings and shown as given.
		dialog.SetHeadshotText(4);
		dialog.SetRewardValue("500");
		dialog.SetTargetObjectiveText("Hunt 3");
		dialog.SetTotalPoints("900");
		Assert.Equal(4, dialog.GetHeadshots());
		Assert.Equal("4 500 Hunt 3 900", string.Join(" ", Text(dialog, "text_headshot_value"), Text(dialog, "text_reward_value"), Text(dialog, "text_target_objective"), Text(dialog, "text_total_points_value")));
	}

	[Fact]
	public void ThePauseDialogHidesShowsAndSetsItsObjective() {
		GamePauseDialog dialog = Dialog<GamePauseDialog>("pause_resume_button pause_quit_button pause_restart_button", "pause_objective_text");
		Host.Step();
		// Hide deactivates the dialog's own object, and Show activates it again.
		dialog.Hide();
		Assert.False(dialog.gameObject.activeSelf);
		dialog.Show();
		dialog.SetTargetObjectiveText("Hunt 3");
		Assert.True(dialog.gameObject.activeSelf);
		Assert.Equal("Hunt 3", Text(dialog, "pause_objective_text"));
	}

	// Buttons get a DialogButton, which needs the HUD camera; the other children a TextMesh.
	static T Dialog<T>(string buttons, string others) where T : MonoBehaviour {
		Make("hud").AddComponent<Camera>().tag = "HUDCamera";
		GameObject dialog = Make("dialog");
		foreach (string name in buttons.Split(' ')) {
			GameObject button = Make(name, dialog);
			button.AddComponent<SpriteRenderer>();
			button.AddComponent<DialogButton>();
		}
		foreach (string name in others.Split(' ')) {
			Make(name, dialog).AddComponent<TextMesh>();
		}
		// Added last, so every named child is already under the dialog.
		return dialog.AddComponent<T>();
	}

	static GameObject Child(Component dialog, string name) {
		// FindChild searches direct children, where Dialog places every child.
		return dialog.transform.FindChild(name).gameObject;
	}

	static string Text(Component dialog, string name) {
		return Child(dialog, name).GetComponent<TextMesh>().text;
	}
}
