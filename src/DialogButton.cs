/*
 * A sprite button read by raycasting the pointer from the HUD camera each frame. Pressing on its
 * own collider swaps it to texture2 and shrinks it with an elastic iTween, and releasing restores
 * its size and texture1. TouchDown_Click_Event fires only if the release ray still hits the
 * collider that was pressed. Start adjusts the scale and position for the aspect ratio before it
 * caches px and py as the resting size. SetActive(false) stops all input handling, while
 * SetDisable(true) hides the press feedback but still lets clicks fire.
 */
using UnityEngine;
public class DialogButton: MonoBehaviour {
	public Sprite texture1,texture2;
	private bool isTouchDown;
	public bool hasTexture;
	private bool disabled;
	private SpriteRenderer render;
	private bool isActive=true;
	public float offsetX=0.5f,offsetY=0.5f;
	public Camera cam;
	private Transform selected;
	private float px,py;
	public bool MultiresPosition=true;
	public bool MultiresScale=true;
	public int DefaultScreenHeight=640;
	public int DefaultScreenWidth=960;
	public int Tagging;
	public event System.Action<GameObject> TouchDown_Click_Event;
	
	void Start(){
		// Each button forces landscape orientation when it starts.
		Screen.orientation=ScreenOrientation.Landscape;
		if(cam==null)
		{
			// With no camera assigned, an object tagged HUDCamera must exist.
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
		}
		if (MultiresScale && MultiresPosition) {
				makeMultiresolution(true, true);		
		} else if (MultiresPosition) {
				makeMultiresolution(false, true);
		} else if (MultiresScale) {
				makeMultiresolution(true, false);
		}
		// The resting scale is captured after the multiresolution adjustment, so presses shrink
		// relative to the adjusted size.
		px=transform.localScale.x;
		py=transform.localScale.y;
		render=(SpriteRenderer) gameObject.GetComponent<SpriteRenderer>().renderer;
		
	}
	public void SetActive(bool value){
		isActive=value;
	}
	public bool GetActive(){
		return isActive;
	}
	public void SetDisable(bool s){
		disabled=s;
	}
	public bool isDisabled(){
		return disabled;
	}
	public void Normal(){
		if(hasTexture)
			render.sprite=texture1;
	}
	public void Selected(){
		if(hasTexture)
			render.sprite=texture2;
	}
	void Update() {
		if(isActive)
		{
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			Vector2 v = new Vector2 (Input.mousePosition.x,Screen.height-Input.mousePosition.y);
			if (Input.GetMouseButtonDown (0)) {
					// Only 3D colliders within 100 units of the camera are hit.
					if (Physics.Raycast (ray, out hit,100)) {				
						if (hit.collider.transform == transform) { 
								selected = transform;
								isTouchDown = true;
								if(!disabled)
								{
										if(hasTexture)
											render.sprite=texture2;
										iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px-offsetX,"y", py-offsetY,"time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
										
								}
								
						}
					}
			}
			
			
			// While the pointer is held over the pressed collider, the shrink tween is issued
			// again every frame.
			if (Input.GetMouseButton(0) && selected && !disabled) {
						if (Physics.Raycast (ray, out hit,100) && selected == hit.collider.transform) {								
							if (isTouchDown) {
										if(hasTexture)
											render.sprite=texture2;
										iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px-offsetX,"y", py-offsetY,"time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							
							} else {
										iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px,"y", py,"time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
							}
					}
			} else if (Input.GetMouseButtonUp(0) && selected) {
				if (isTouchDown) {
				
						isTouchDown=false;
						if(!disabled)
						{
								iTween.ScaleTo(transform.gameObject, iTween.Hash("x",px, "y", py,"time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
								if (hasTexture)
									render.sprite = texture1;
						}

				}
				if (Physics.Raycast (ray, out hit,100) && TouchDown_Click_Event != null && selected == hit.collider.transform) {
						TouchDown_Click_Event(transform.gameObject);	
				}
						selected = null;
			}
		}
	}
	/// <summary>
	/// Builds a screen rectangle centred on the sprite, with y flipped to GUI coordinates and sizes
	/// scaled through Utils.
	/// </summary>
	Rect createRect() {
		return new Rect (cam.WorldToScreenPoint(transform.position).x-Utils.getX(render.sprite.rect.width)/2, Screen.height- cam.WorldToScreenPoint(transform.position).y-Utils.getY(render.sprite.rect.height)/2,Utils.getX(render.sprite.textureRect.width),Utils.getY(render.sprite.textureRect.height));
	}
	
	/// <summary>
	/// Multiplies the x scale and x position by (DefaultScreenHeight / DefaultScreenWidth) ×
	/// (Screen.width / Screen.height). With the 960×640 defaults on an 1136×640 screen, that is
	/// 0.667 × 1.775 ≈ 1.18, so an x scale of 1 becomes about 1.18.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition){
		float _Width=Screen.width;
		float _Height=Screen.height;
		float tmpX=transform.localScale.x;
		float tmpY=transform.localScale.y;
		float X=tmpX*DefaultScreenHeight/DefaultScreenWidth*_Width/_Height;
		float Y=tmpY*DefaultScreenWidth/DefaultScreenHeight*_Width/_Height;
		if(MultiresScale){
			transform.localScale=new Vector3(X, transform.localScale.y,transform.localScale.z);
		}
		if(MultiresPosition){
			float tmpPosX=transform.localPosition.x*DefaultScreenHeight/DefaultScreenWidth*_Width/_Height;
			transform.localPosition=new Vector3(tmpPosX,transform.localPosition.y,transform.localPosition.z);
		}
		
	}
}
