/*
 * Shows the end-of-level panel in a win or loss state and fills its text fields. Start resolves
 * the child backgrounds, buttons and text meshes by name, so it must run before Show or any setter
 * is called. The setters only write text, except the headshot setter, which also keeps the count
 * for later reading.
 */
using UnityEngine;

public class GameOverDialog : MonoBehaviour 
{
    public DialogButton quitButton;
    public DialogButton restartButton;
    public DialogButton nextButton;
    public DialogButton mainmenu;
    private GameObject bg_fail;
    private GameObject bg_complete;
    private TextMesh text_headshot_value;
    private TextMesh text_reward_value;
    private TextMesh text_target_objective;
    private TextMesh text_total_points_value;
    private int headshots;

	void Start () 
    {
        // Child names must match exactly; a missing child makes the lookup return null and the
        // following member access throws.
        bg_fail = this.transform.FindChild("gameover_failed_bg").gameObject;
        bg_complete = this.transform.FindChild("gameover_complete_bg").gameObject;
        // These lookups replace whatever buttons were assigned in the inspector.
        quitButton = this.transform.FindChild("gameover_button_quit").GetComponent<DialogButton>();
        restartButton = this.transform.FindChild("gameover_button_restart").GetComponent<DialogButton>();
        nextButton = this.transform.FindChild("gameover_button_next").GetComponent<DialogButton>();
        mainmenu = this.transform.FindChild("gameover_button_mainmenu").GetComponent<DialogButton>();
        text_headshot_value = this.transform.FindChild("text_headshot_value").GetComponent<TextMesh>();
        text_reward_value = this.transform.FindChild("text_reward_value").GetComponent<TextMesh>();
        text_target_objective = this.transform.FindChild("text_target_objective").GetComponent<TextMesh>();
        text_total_points_value = this.transform.FindChild("text_total_points_value").GetComponent<TextMesh>();
	}

    public void Show(bool success)
    {
        this.gameObject.SetActive(true);
        // Both backgrounds are switched off first, so a dialog reused after an earlier result
        // shows only the one picked below.
        bg_fail.SetActive(false);
        bg_complete.SetActive(false);

        if (success)
        {
            bg_complete.SetActive(true);
        }
        else
        {
            bg_fail.SetActive(true);
        }

        // The restart button is re-enabled on every show, while the next button's active state is
        // left as it was.
        restartButton.gameObject.SetActive(true);
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void SetHeadshotText(int value)
    {
        // Appending string.Empty turns the int into its decimal text, so 3 becomes "3".
        text_headshot_value.text = value + string.Empty;
        headshots = value;
    }

    /// <summary>
    /// Returns the count last given to SetHeadshotText.
    /// </summary>
    public int GetHeadshots()
    {
        return headshots;
    }

    public void SetRewardValue(string value)
    {
        text_reward_value.text = value;
    }

    public void SetTargetObjectiveText(string value)
    {
        text_target_objective.text = value;
    }

    public void SetTotalPoints(string value)
    {
        text_total_points_value.text = value;
    }      
}
