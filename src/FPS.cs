using UnityEngine;

/// <summary>
/// The weapon in play, on the object named after the selected weapon and tagged FPS.
/// </summary>
public class FPS : MonoBehaviour {
	public int gunPower;
	public GameOverDialog gameOverDialog;
	private float minX, maxX, minY, maxY;
	private int totalKills;

	void Start () {
		// No wave spawns until the areas know the player.
		foreach (Area area in FindObjectsOfType<Area>()) {
			area.SetPlayer(this);
		}
	}

	public void SetPlayerLimits(float minX_, float maxX_, float minY_, float maxY_) {
		minX = minX_;
		maxX = maxX_;
		minY = minY_;
		maxY = maxY_;
	}

	public void SetFireEnable(bool enable) {
		GameConstants.isFireEnabled = enable;
	}

	public void SetTotalKills(int kills) {
		totalKills = kills;
	}

	public void MissionSuccessfull() {
		GameConstants.isGameOver = true;
		gameOverDialog.Show(true);
	}

	public void MissionFailed() {
		GameConstants.isGameOver = true;
		gameOverDialog.Show(false);
	}

	void playerGoAttacked() {
		SetFireEnable(false);
	}
}
