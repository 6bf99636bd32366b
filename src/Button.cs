/*
 * Sprite button driven by the mouse or primary touch, tested each frame against its on-screen
 * rect. A press inside sets isTouchDown, swaps to texture2 when hasTexture is set and scales the
 * button up slightly. Dragging out while held scales it back. Release restores texture1 and raises
 * TouchDown_Click_Event when the pointer is inside. SetActive turns this handling off without
 * hiding the object.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    public Sprite texture1;
    public Sprite texture2;
    public bool hasTexture = false;
    public event System.Action TouchDown_Click_Event;

    private bool isTouchDown = false;
    private SpriteRenderer render;
    /// <summary>
    /// Original local scale from Start; the pressed state aims at these plus 0.05.
    /// </summary>
    private float px;
    private float py;
    # region Active and Disable Block
    private bool isActive = true;
    public void SetActive(bool s)
    {
        isActive = s;
    }
    public bool GetActive()
    {
        return this.isActive;
    }
    #endregion

    // Use this for initialization
    void Start () {

		// Every button also forces landscape-left orientation when it starts.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
        Utils.makeMultiresObject(this.transform);
        px = this.transform.localScale.x;
        py = this.transform.localScale.y;
        this.render = (SpriteRenderer)this.gameObject.GetComponent<SpriteRenderer>().renderer;
    }
    
    // Update is called once per frame
    void Update () {
        if (isActive)
        {

            // Flips y to a top-left origin so the point matches the rect built by createRect.
            Vector2 point = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            if (Input.GetMouseButtonDown(0))
            {
                if (createRect().Contains(point))
                {
                    isTouchDown = true;
                    if (hasTexture)
                    {
                        render.sprite = texture2;
                    }
                    iTween.ScaleTo(this.gameObject, iTween.Hash("x", px + 0.05f, "y", py + 0.05f, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                }
            }
            if (Input.GetMouseButton(0))
            {
                if (createRect().Contains(point) && isTouchDown)
                {
                    if (hasTexture)
                    {
                        render.sprite = texture2;
                    }
                    iTween.ScaleTo(this.gameObject, iTween.Hash("x", px + 0.05f, "y", py + 0.05f, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                }
                else
                {
                    iTween.ScaleTo(this.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (hasTexture)
                {
                    render.sprite = texture1;
                }

                if (isTouchDown)
                {
                    isTouchDown = false;
                    iTween.ScaleTo(this.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                }
                // Raises the click on any release inside the rect, whether or not isTouchDown was
                // set.
                if (createRect().Contains(point))
                {
                    if (TouchDown_Click_Event != null)
                    {
                        TouchDown_Click_Event();
                    }
                }
            }

        }
    }

    //create button rect
    private Rect createRect()
    {
        // Centres a rect of the sprite's pixel size, scaled through Utils.getX and getY, on the
        // object's screen position with y flipped. A centre at (400,300) on a 600-high screen with
        // a scaled size of 100x50 gives Rect(350, 275, 100, 50).
        return new Rect(Camera.main.WorldToScreenPoint(this.transform.position).x - Utils.getX(render.sprite.rect.width) / 2, Screen.height - Camera.main.WorldToScreenPoint(this.transform.position).y - Utils.getY(render.sprite.rect.height) / 2, Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height));
    }

}
