/*
 * Pause panel that switches its own GameObject on in Show and off in Hide, and writes the
 * objective text. Start looks up the three buttons and the objective text mesh by child name, so
 * it must run before SetTargetObjectiveText.
 */
using UnityEngine;

public class GamePauseDialog : MonoBehaviour 
{
    public DialogButton pause_resume_button;
    public DialogButton pause_quit_button;
    public DialogButton pause_restart_button;
    private TextMesh text_target_objective;

	void Start () 
    {
        // Inspector-assigned buttons are replaced by these child lookups.
        pause_resume_button = transform.FindChild("pause_resume_button").GetComponent<DialogButton>();
        pause_quit_button = transform.FindChild("pause_quit_button").GetComponent<DialogButton>();
        pause_restart_button = transform.FindChild("pause_restart_button").GetComponent<DialogButton>();
        text_target_objective = transform.FindChild("pause_objective_text").GetComponent<TextMesh>();
	}

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void SetTargetObjectiveText(string value)
    {
        text_target_objective.text = value;
    }
}
