/*
 * Counts level time with pause support, fires a repeating interval signal through Toggle and draws
 * a shrinking time bar in OnGUI. StartTime zeroes the pause totals and starts the bar shrinking.
 * Pause and Resume fold each paused span into paused_seconds, which both the elapsed time and the
 * bar width subtract.
 */
using UnityEngine;

public class GameTimer: MonoBehaviour
{
    /// <summary>
    /// Level time, in seconds since load, that elapsed time is measured from; Increment and
    /// Decrement shift it.
    /// </summary>
    private double start = -1;
    /// <summary>
    /// Elapsed second at which Toggle last returned true.
    /// </summary>
    private double startTime = -1;

    private double seconds = -1;
    private double start_paused_seconds = -1;
    private double paused_seconds = -1;

    private bool isStarted = false;
    public bool isPaused = false;

    private float timeDelay;
    /// <summary>
    /// Bar shrink rate in texture pixels per second, set by SetTimeDuration.
    /// </summary>
    private float offsetx;

    public Texture2D texture_gameplay_timebar_clock;
    public Texture2D texture_gameplay_timebar;
    public Texture2D texture_gameplay_timerbar_back;

    private Rect timebar_rect;

    public GameTimer()
    {
        texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock", typeof(Texture2D));
        texture_gameplay_timebar = (Texture2D)Resources.Load("GamePlay/timebar", typeof(Texture2D));
        texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back", typeof(Texture2D));
        timebar_rect = new Rect(Utils.getX(525), Utils.getY(25), Utils.getX(texture_gameplay_timebar.width), Utils.getX(texture_gameplay_timebar.height));
    }

    public void ResetTime()
    {
        timebar_rect.width = Utils.getX(texture_gameplay_timebar.width);
        start = Time.timeSinceLevelLoad;
    }

    void OnGUI()
    {
        // Lower depth values draw on top, so this layer sits behind GUI drawn at a depth below 2.
        GUI.depth = 2;

        DrawBackground(520, 20, texture_gameplay_timerbar_back, -5, -5);
        DrawTimeBarBackground(525, 25, texture_gameplay_timebar, -5, -5);
        DrawBackground(445, 0, texture_gameplay_timebar_clock, -10, -10);
    }

    void DrawBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
    {
        // Offsets are percentages of the texture size; for example, offsetY -5 on a texture 40
        // pixels high gives -2, so it is drawn 38 high before Utils.getY scaling.
        offsetX = texture_.width * (offsetX / 100);
        offsetY = texture_.height * (offsetY / 100);

        GUI.DrawTexture(new Rect(Utils.getX(x), Utils.getY(y), Utils.getX(texture_.width), Utils.getY(texture_.height + offsetY)), texture_);
    }

    void DrawTimeBarBackground(float x, float y, Texture2D texture_, float offsetX, float offsetY)
    {
        offsetX = Utils.getX(texture_.width) * (offsetX / 100);
        offsetY = Utils.getY(texture_.height) * (offsetY / 100);

        if (!isPaused && isStarted)
        {
            // Width drops by Utils.getX(offsetx) per unpaused second. With a 200 pixel bar and
            // SetTimeDuration(50), offsetx is 4, so after 25 seconds the width is getX(200) minus
            // getX(4) times 25. While paused or stopped, the last width is kept.
            timebar_rect.width = Utils.getX(texture_gameplay_timebar.width) - Utils.getX(offsetx) * (float)(Time.timeSinceLevelLoad - start - paused_seconds);
        }

        GUI.DrawTexture(timebar_rect, texture_);
    }

    public void reset()
    {
        ResetTime();

        isStarted = false;
        isPaused = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        start = Time.timeSinceLevelLoad;
        startTime = 0;
    }

	/// <summary>
	/// Start Timer
	/// </summary>
	public void StartTime()
    {

        reset();

        startTime = 0;
        start = Time.timeSinceLevelLoad;

        isStarted = true;
    }

    public void Pause()
    {
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }

    public void Resume()
    {
        isPaused = false;
        paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
        offsetx = (texture_gameplay_timebar.width / timeDelay);
    }

    public void Increment(float t)
    {
        start += t;

        // Moving start forward lowers elapsed time. If that would push start past the current
        // time, the timer is reset and left stopped.
        if (start > Time.timeSinceLevelLoad)
        {
            reset();
        }
    }

    public void Decrement(float t)
    {
        start -= t;

        // Decrement raises elapsed time; if start would fall below zero, the timer resets.
        if (start < 0)
        { 
            reset();
        }
    }

	public int GetElapsedTime()
    {
        if (!isPaused)
        {
            seconds = (Time.timeSinceLevelLoad - start) - (paused_seconds);
            return (int)(seconds);
        }
		// While paused, this returns the value computed on the last unpaused call.
		return (int)(seconds);
    }
	
	/// <summary>
	/// return true if time elapsed
	/// </summary>
	public bool Toggle()
    {
        if (!isPaused)
        { 
            seconds = (Time.timeSinceLevelLoad - start) - (paused_seconds);
            // Fires once per timeDelay seconds. For example, with timeDelay 10, seconds of 10.2
            // returns true and sets startTime to 10.2, so the next true comes at 20.2 or later.
            if (seconds - startTime >= timeDelay)
            {
                startTime = seconds;
                return true;
            }
		}
        return false;		
	}
}
