using UnityEngine;

/// <summary>
/// Button that shrinks with an iTween bounce and swaps to its hover sprite when pressed, then
/// raises TouchDown_Click_Event on press and TouchUp_Click_Event on release. Android reads touches;
/// every other platform reads the left mouse button.
/// </summary>
public class DialogButton : MonoBehaviour
{

	bool isActive = true;
	
	public Sprite texture1;			// button's normal state
	public Sprite texture2;			// button's hover state
	
	bool isTouchDown;				// used for checking the state of the button
	int touchFinger;				// the finger that pressed the button on a touch screen
	
	public bool hasTexture;			// if the button doesn't have texture just enable this bool
	
	
	public float offsetX = 0.5f;	// the amount the object will be shrinked/enlarged when pressed/clicked
	public float offsetY = 0.5f;	// same as above
	
	bool disabled;					// if disabled, it can still be clicked, but the button will not change its look or send OnTouchDown_Click()
	
	SpriteRenderer render;			// refenrece to the renderer of the object
	
	public Camera cam;				// reference to the camera.
	
	Transform selected;				// the object that is pressed currently

    public bool MultiresPosition = true;    // boolean to control whether the position of the button should be scaled appropriately in accordance with resolution independence metrics
    public bool MultiresScale = true;       // boolean to control whether the scale of the button should be scaled appropriately in accordance with resolution independence metrics
	public int DefaultScreenHeight = 640;	// default screen resolution for this game
	public int DefaultScreenWidth =  960;
	
	float px, py;
	
	public int Tagging;
	
	
	
	public event System.Action<GameObject> TouchDown_Click_Event;			// events triggered when TouchDown happens
	public event System.Action<GameObject> TouchUp_Click_Event;	// events triggered when TouchUp happens
	

      
    // Use this for initialization
    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;

        if (cam == null)
        { 
            // Falls back to the object tagged "HUDCamera", which must exist and carry a Camera, or
            // Start throws.
            cam = GameObject.FindGameObjectWithTag("HUDCamera").GetComponent<Camera>();
        }
        
		// taking care of resolution independance
		
		if(MultiresScale && MultiresPosition)
		{
			// Runs before px and py are read, so the press and release animations return to the
			// resolution-adjusted scale.
			makeMultiresolution(true, true);
		}
		else if(MultiresPosition)
		{
			makeMultiresolution(false, true);
		}
		else if(MultiresScale)
		{
			makeMultiresolution(true, false);
		}
		
		
       
		
		// Rest scale. A press shrinks to px - offsetX: with the defaults, a scale of 1 goes to
		// 0.5, and an offset at or above the scale gives zero or negative scale.
		px = transform.localScale.x;
		py = transform.localScale.y;
		
		// storing the reference of the object's renderer in the "render" variable
        render = gameObject.GetComponent<SpriteRenderer>();
    }

    
    /// <summary>
    /// Inactive makes Update return before reading any input, so no state changes and no events
    /// fire.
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
    /// Disabled still records the press in selected and isTouchDown, so releasing later works as
    /// usual.
    /// </summary>
    public void SetDisable(bool s)
    {
    	disabled = s;
    }
    
    public bool isDisabled()
    {
    	return disabled;
    }
    
    // changing button's state to Normal State
    public void Normal()
    {
    	if(hasTexture)
    	{
    		render.sprite = texture1;
    	}
    }
    
    // changing button's state to Selected/Hover State
    public void Selected()
    {
    	if(hasTexture)
    	{
			render.sprite = texture2;    		
    	}
    }
    
    
    // Update is called once per frame
    void Update()
    {
        
        
        
        // checking if the button is active
        if (!isActive)
        {


            return;
        }

        // making a ray from the camera to the mouse position
        Ray ray;
        // Mouse ray; the Android branch replaces it with one ray per touch.
        ray = cam.ScreenPointToRay(Input.mousePosition);
        
        
        // the 'hit' variable stores information about the objects that the ray will hit. 
        RaycastHit hit;
        
        
// multi touch for mobile devices
if (Application.platform == RuntimePlatform.Android)
{
		
		
		for(int x = 0; x < Input.touchCount; x++)
		{
			Touch touch = Input.GetTouch(x);
			
			
			// making a ray from the camera to the mouse position
	        ray = cam.ScreenPointToRay(touch.position);
	        		
			
			if(touch.phase == TouchPhase.Began)
			{

				// Only the nearest collider within 100 units counts, so anything in front of the
				// button blocks it.
				if(Physics.Raycast( ray, out hit, 100))
                {

					// The touch path also requires the "Button" tag; the mouse path does not.
					if(hit.collider.tag == "Button" && hit.collider.transform == this.transform)
					{
		        
		        		// setting the current selected object to this object
		        		selected = this.transform;
		        		isTouchDown = true;
		        		touchFinger = touch.fingerId;
		        		
		        		if(!disabled)
		        		{
		        			if(hasTexture)
		        			{
			            		render.sprite = texture2;
			            	}
			                iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
			            	
			            	// sending the object this script is attached to, with OnTouchDown_Click() message
			                if(TouchDown_Click_Event != null)
			                {
			                	TouchDown_Click_Event(this.transform.gameObject);
			                }
			                
		            	}
		        
					}
				}
			
			}
			else if(touch.phase == TouchPhase.Ended)
			{
				// Only the finger that pressed the button releases it.
				if(isTouchDown && touch.fingerId == touchFinger)
        		{
        			isTouchDown = false;
        			
        			if(!disabled)
        			{
        				iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                    
			            if(hasTexture)
			            {
							render.sprite = texture1;
						}
						
						if(TouchUp_Click_Event != null)
			            {
			                TouchUp_Click_Event(this.transform.gameObject);
			            }
        			}
        			
        			
        		}
        		
        		
		        // Cleared on every ended touch, even when this button was not pressed.
		        selected = null;
				
			}
			
		}			

	}
	
	
// single touch for computers
else
{
        // if the left mouse button is pressed
        if (Input.GetMouseButtonDown(0))
        {
            // if the ray hits something
            if (Physics.Raycast(ray, out hit, 100))
            {
                // if the ray hits the object that this script is attached to
                if (hit.collider.transform == this.transform)
                {
                   
                    // setting the current selected object to this object
                    selected = this.transform;
                    isTouchDown = true;
                    
                    if(!disabled)
                    {
                    	
                    	if(hasTexture)
                    	{
		                    render.sprite = texture2;
		                }
	                    iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                    	
                    	
                    	// sending the object this script is attached to, with OnTouchDown_Click() message
                        if(TouchDown_Click_Event != null)
                        {
                        	TouchDown_Click_Event(this.transform.gameObject);
                        }
                    }
   
                }
            }
        }



        // While held over the button, the press look is reapplied every frame.
        if (Input.GetMouseButton(0) && selected && !disabled)
        {
              
	            // if the ray hits the previously selected object
	            
	            if (Physics.Raycast(ray, out hit, 100))
	            {
	                if (selected == hit.collider.transform)
	                {
	                    if (isTouchDown)
	                    {
	                        if(hasTexture)
	                        {
				            	render.sprite = texture2;
				            }
			            	
			                iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px - offsetX, "y", py - offsetY, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
	                    }
	                    else
	                    {

	                        iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
	                    }
	                }
	            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Release counts only if the press began on this button; the mouse may be released
            // anywhere on screen.
            if (selected) // Only if the player previously selects the button when he/she clicks mouse left
            {
                if (isTouchDown)
                {
                    isTouchDown = false;
                    
                    if(!disabled)
        			{
        				
			            iTween.ScaleTo(transform.gameObject, iTween.Hash("x", px, "y", py, "time", 0.4f, "easetype", iTween.EaseType.easeOutElastic));
                    
			            if(hasTexture)
			            {
							render.sprite = texture1;
						}
					}
					
					// On the mouse path the release event fires even while disabled; the touch
					// path sends it only when enabled.
					if(TouchUp_Click_Event != null)
		            {
		            	// sending the object this script is attached to, with OnTouchUp_Click() message
		                TouchUp_Click_Event(this.transform.gameObject);
		            }
		            
                }
                
               selected = null;

            }
        }
}
	}
	
	
	/// <summary>
	/// Stretches X by the ratio of the current aspect to the design aspect 960x640 (1.5). At
	/// 1920x1080 (about 1.78) the factor is about 1.185, so an X of 1 becomes about 1.185. Values
	/// are read from the transform, so each call compounds.
	/// </summary>
	public void makeMultiresolution(bool MultiresScale, bool MultiresPosition)
	{
		
		// current height and width of the screen
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		
		// default X scale of the object
        float x = transform.localScale.x;
		
		// Calculating new X scale of the object according to dynamic screen resolution
		float targetScaleX = x * DefaultScreenHeight/DefaultScreenWidth * screenWidth/screenHeight;
		
		
        if(MultiresScale)
        {
        	// Only X changes; Y and Z keep their authored values.
        	transform.localScale = new Vector3(targetScaleX, transform.localScale.y, transform.localScale.z);
		}
		

		if(MultiresPosition)
		{
			// Same factor applied to local X, so the button keeps its relative horizontal distance
			// from the parent's origin.
			float positionX = transform.localPosition.x * DefaultScreenHeight/DefaultScreenWidth * screenWidth/screenHeight;
			
			transform.localPosition = new Vector3(positionX, transform.localPosition.y, transform.localPosition.z);
		}
	}
	
	
}
