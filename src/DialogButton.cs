/*
 * Turns a sprite GameObject into a pressable button, using touches on Android and the mouse
 * elsewhere. Each frame Update raycasts from the pointer through cam. A press on this object's
 * collider swaps to the pressed sprite, shrinks it with an iTween elastic tween and raises
 * TouchDown_Click_Event. The matching release restores the sprite and size and raises
 * TouchUp_Click_Event, and both events pass this GameObject to listeners, which subscribe in their
 * own Start. Start first adapts scale and x position to the screen aspect, then records the result
 * as the rest size the tweens return to.
 */
using UnityEngine;
using System;

public class DialogButton : MonoBehaviour 
{
	/// <summary>
	/// Each raise checks for null first, so a button with no listeners only logs on touch and does
	/// nothing on mouse.
	/// </summary>
	public event Action<GameObject> TouchDown_Click_Event;
	public event Action<GameObject> TouchUp_Click_Event;
	
	//Textures to switch
	public Sprite texture1;
	public Sprite texture2;
	
	/// <summary>
	/// Set when a press begins on this button and cleared on release; it is set even while
	/// disabled, and the release then only clears it.
	/// </summary>
	private bool isTouchDown = false;
	public bool hasTexture = false; //Is there sprites in this GameObject
	public bool disabled = false; //Means if disabled don't run button action event
	
	/// <summary>
	/// Assigned in Start; Normal, Selected and every sprite swap in Update need Start to have run.
	/// </summary>
	SpriteRenderer render;
	
	public Camera cam;
	/// <summary>
	/// Gates all input handling in Update; when false the button ignores presses but keeps its
	/// current sprite and scale.
	/// </summary>
	public bool isActive = true;
	/// <summary>
	/// Holds this transform between press and release; its truth test uses Unity's object
	/// conversion, false when null.
	/// </summary>
	Transform selected;
	
	//Original scale factor
	float px;
	float py;
	
	/// <summary>
	/// Subtracted from the rest scale while pressed: a rest scale of 1.0 with offset 0.5 tweens to
	/// 0.5.
	/// </summary>
	public float offsetX= 0.5f;
	public float offsetY= 0.5f;
	public int Tagging;
	
	//Multiresolution on default 960x640
	public bool MultiresPosition= true;
	public bool MultiresScale= true;
	/// <summary>
	/// makeMultiresolution uses only the ratio of these two values.
	/// </summary>
	public int DefaultScreenHeight = 640;
	public int DefaultScreenWidth = 960;

    void Start()
    {
        Screen.orientation = ScreenOrientation.Landscape;
		// Falls back to the object tagged HUDCamera; if none exists, the GetComponent call throws
		// a NullReferenceException.
		if(cam == null){
			cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();	
			//Get the reference of cam
		}
        
        // When both flags are false, nothing is adjusted.
        if (MultiresScale && MultiresPosition)
        {
            //Scale and position 

            makeMultiresolution(true, true);
        }
        else if (MultiresPosition)
        {
            //Only position
            makeMultiresolution(false, true);
        }
        else if(MultiresScale)
        {
            //Only scale
            makeMultiresolution(true, false);
        }
        // Read after the adjustment above; moving these lines before it would make release tweens
        // restore the unadjusted scale.
        px = transform.localScale.x;
        py = transform.localScale.y;

        render = this.gameObject.GetComponent<SpriteRenderer>();
	}


	/// <summary>
	/// Unlike GameObject.SetActive, this only toggles input handling, and the object stays visible.
	/// </summary>
	public void SetActive(bool s)
	{
		isActive = s;
	}
	public bool GetActive()
	{
		return isActive;
	}
	/// <summary>
	/// A disabled button still tracks press and release internally but shows no feedback and raises
	/// no events.
	/// </summary>
	public void SetDisable(bool s)
	{
		disabled = s;
	}
	public bool isDisabled()
	{
		return disabled;
	}
	
	/// <summary>
	/// Normal and Selected force the rest or pressed sprite without changing scale or firing
	/// events.
	/// </summary>
	public void Normal(){
		//Switch to normal texture
		if(hasTexture){
			render.sprite = texture1;
		}
	}
	public void Selected(){
		//Switch to selected texture
		if(hasTexture){
			render.sprite = texture2;
		}
	}


    void Update()
    {
        if (isActive)
        {
            // Built from the mouse every frame; on Android it is replaced per touch below.
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;

            // Only Android reads touches; every other platform, the editor included, takes the
            // mouse path.
            if (Application.platform == RuntimePlatform.Android)
            {
                // Handle finger movements based on touch phase.
                for (int i = 0; i < Input.touchCount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    ray = cam.ScreenPointToRay(touch.position);

                    switch (touch.phase)
                    {

                        // Record initial touch position.
                        case TouchPhase.Began:
                            // A press counts only if the first collider hit is tagged Button and
                            // is this very object, so a button behind another collider is not
                            // pressed.
                            if (Physics.Raycast(ray, out hitInfo) && hitInfo.collider.tag == "Button" && hitInfo.collider.transform == transform)
                            {
                                selected = transform;
                                isTouchDown = true;
                                if (!disabled)
                                {
                                    // Pressing the freemode or challange buttons also hides the
                                    // native ad before the event fires.
                                    if (transform.gameObject.name == "freemode" || transform.gameObject.name == "challange")
                                    {
                                        GssAdSdk.MelrovikAds.hideNativeAd();
                                    }
                                    Debug.Log("Button Clicked1");
                                    if (hasTexture)
                                    {
                                        render.sprite = texture2;
                                    }
                                    iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                                    if (TouchDown_Click_Event != null)
                                    {
                                        Debug.Log("Touch Down Event");
                                        TouchDown_Click_Event(transform.gameObject);
                                    }
                                    else
                                    {
                                        Debug.Log("No Touch Down Event");
                                    }
                                }
                            }
                                

                            break;
                        // Detect release
                        case TouchPhase.Ended:
                            // Any touch ending while a press is pending counts as the release,
                            // whichever finger it was and wherever it lifts, so TouchUp fires even
                            // if the finger slid off the button.
                            if (isTouchDown)
                            {
                                isTouchDown = false;
                                if (!disabled)
                                {
                                    Debug.Log("Button Clicked2");
                                    iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                                    if (hasTexture)
                                    {
                                        render.sprite = texture1;
                                    }

                                    if (TouchUp_Click_Event != null)
                                    {
                                        Debug.Log("Touch Up Event");
                                        TouchUp_Click_Event(transform.gameObject);
                                    }
                                    else
                                    {
                                        Debug.Log("No Touch Up Event");
                                    }
                                }
                            }
                            selected = null;

                            break;
                    }

                }

            }
            else
            {
                // Unlike the touch path, this does not check the Button tag; any hit on this
                // object's collider counts.
                if (Input.GetMouseButtonDown(0))
                {
                    if (Physics.Raycast(ray, out hitInfo) && hitInfo.collider.transform == transform)
                    {
                        selected = transform;
                        isTouchDown = true;
                        if (!disabled)
                        {
                            Debug.Log("GetMouseButton");
                            if (hasTexture)
                            {
                                render.sprite = texture2;
                            }
                            iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            if (TouchDown_Click_Event != null)
                            {
                                TouchDown_Click_Event(transform.gameObject);
                            }
                        }
                    }

                }


                // While the button is held over the selected object, the pressed sprite and shrink
                // tween are reapplied every frame.
                if (Input.GetMouseButton(0) && selected && !disabled)
                {
                    if (Physics.Raycast(ray, out hitInfo))
                    {
                        if (selected == hitInfo.collider.transform)
                        {
                            if (isTouchDown)
                            {
                                Debug.Log("GetMouse Button TouchDown");
                                if (hasTexture)
                                {
                                    render.sprite = texture2;
                                }
                                iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            }
                            else
                            {
                                Debug.Log("GetMouse Button No TouchDown");
                                iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));

                            }
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0) && selected)
                {
                    // As on touch, the release fires TouchUp wherever the cursor is.
                    if (isTouchDown)
                    {
                        Debug.Log("Get Mouse Button TouchDown && Selected");
                        isTouchDown = false;
                        if (!disabled)
                        {
                            iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                            if (hasTexture)
                            {
                                render.sprite = texture1;
                            }
                            if (TouchUp_Click_Event != null)
                            {
                                TouchUp_Click_Event(transform.gameObject);
                            }
                        }
                    }
                    
                    // Cleared even for a disabled button, so the next press starts fresh.
                    selected = null;
                }


            }
        }
    }	

	/// <summary>
	/// Builds a rectangle in GUI coordinates (origin top-left, hence Screen.height minus y) centred
	/// on the sprite's projected position, with sizes passed through Utils.getX and Utils.getY.
	/// </summary>
	Rect createRect()
	{
		return new Rect(cam.WorldToScreenPoint(transform.position).x-Utils.getX(render.sprite.rect.width)/2,
			Screen.height-cam.WorldToScreenPoint(transform.position).y-Utils.getY(render.sprite.rect.height)/2,
				Utils.getX(render.sprite.textureRect.width),Utils.getY(render.sprite.textureRect.height));
	}

	/// <summary>
	/// The parameters shadow the fields of the same name. Scale x and local x are multiplied by the
	/// current aspect over the 960x640 aspect; y and z are untouched. At 1280x720 the factor is 1.0
	/// × 640/960 × 1280/720 ≈ 1.185, so a local x of 3 becomes about 3.56, and at exactly 3:2
	/// nothing changes. The current values are multiplied, so a second call compounds the change.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		
		//scale
		float scale = transform.localScale.x;
		float scaleX = (scale * DefaultScreenHeight / DefaultScreenWidth) * screenWidth / screenHeight;
		
		if (MultiresScale) {
			transform.localScale = new Vector3 (scaleX, transform.localScale.y, transform.localScale.z);
		}
		//position
		if (MultiresPosition) {
			float xMult = (transform.localPosition.x * DefaultScreenHeight / DefaultScreenWidth )* screenWidth / screenHeight;
			transform.localPosition = new Vector3(xMult, transform.localPosition.y, transform.localPosition.z);
		}
                
                
	}		
}
