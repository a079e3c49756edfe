/*
 * Drives an arrow that bounces between a start point and a left or right end point, rotated to
 * match its direction. SetArrowLocation and HideArrow start a fade-out of the renderer's alpha at
 * one unit per second. When alpha reaches zero, the arrow either jumps to the queued position and
 * direction and fades back in, or stays hidden and stops bouncing. Each frame Update runs the
 * bounce before the fade step.
 */
using UnityEngine;

[System.Serializable]
public class MobileArrowBounce : MonoBehaviour {
    public Transform    target;
    public Transform    startPoint;
    public Transform    endPointLeft;
    public Transform    endPointRight;
    
    public float        timeCount           = 1.0f;
    
    public bool         pointsLeft          = false;
    public float        pointLeftAngle  = 90;
    public float        pointRightAngle = -90;
    
    private float       currentArrowTime    = 0;
    
    public Renderer     arrowRenderer;
    
    private bool        arrowVisible        = true;
    
    private bool        changingArrowLocation = false;
    private float       currentArrowAlpha = 0;
    private bool        fadingOut = false;
    
    private bool        hidingArrow = false;
    
    private Vector3     nextArrowLocation;
    private bool        nextLeftPointing = false;
	
	public void SetArrowLocation(Vector3 position, bool leftPointing){
		
	    // The move is only queued: position and direction change when the fade-out reaches zero.
	    nextArrowLocation = position;
		nextLeftPointing = leftPointing;
		
		changingArrowLocation = true;
		fadingOut = true;
		hidingArrow = false;
		
		if(arrowRenderer != null)
			currentArrowAlpha = arrowRenderer.material.color.a;
	}
	
	public void HideArrow(){
		// Reuses the fade-out path, but hidingArrow makes it end hidden instead of moving.
		changingArrowLocation = true;
		hidingArrow = true;
		fadingOut = true;
		
		if(arrowRenderer != null)
			currentArrowAlpha = arrowRenderer.material.color.a;
	}
	
    public void Start () {
        
    }
    
    public void Update () {
        UpdateArrowMovement();
        
        UpdateArrowPosition();
    }
	
	void UpdateArrowPosition(){
		if(changingArrowLocation){
			if(arrowRenderer != null){
				if(fadingOut){
					currentArrowAlpha -= Time.deltaTime;
					
					if(currentArrowAlpha <= 0){
						currentArrowAlpha = 0;
						// Resetting the bounce timer makes the arrow reappear at startPoint,
						// because the sine of 0 is 0.
						currentArrowTime = 0;
						
						if(hidingArrow){
							changingArrowLocation = false;
							arrowVisible = false;
						}else{
							arrowVisible = true;
							transform.position = nextArrowLocation;
							pointsLeft = nextLeftPointing;
							
							fadingOut = false;
						}
					}
				}else{
					// Fades in at one unit per second, so from zero the arrow is fully opaque
					// after one second.
					currentArrowAlpha += Time.deltaTime;
					
					if(currentArrowAlpha >= 1){
						currentArrowAlpha = 1;
						arrowVisible = true;
						changingArrowLocation = false;
					}
				}
			
				Color arrowColor = arrowRenderer.material.color;
				arrowColor.a = currentArrowAlpha;
				arrowRenderer.material.color = arrowColor;
			}else{
				// Without a renderer the move applies at once with no fade. changingArrowLocation
				// stays set, so this branch repeats every frame.
				arrowVisible = true;
				transform.position = nextArrowLocation;
				pointsLeft = nextLeftPointing;
			}
		}
	}
	
    void UpdateArrowMovement () {
        if(arrowVisible)
            if(target != null && startPoint != null && endPointLeft != null && endPointRight != null){
                float newTimePeriod = 0;
                
                Vector3 targetAngles = target.eulerAngles;
                
                if(pointsLeft){
                    targetAngles.z = pointLeftAngle;
                }else{
                    targetAngles.z = pointRightAngle;
                }
                
                // The rotation is forced every frame to the angle for the current direction.
                target.eulerAngles = targetAngles;
                
                currentArrowTime += Time.deltaTime;
                
                // The absolute sine gives a 0→1→0 bounce with period π/timeCount, about 3.14 s at
                // the default of 1.
                newTimePeriod = Mathf.Abs(Mathf.Sin(timeCount * currentArrowTime));
            
                if(pointsLeft)
                    target.position = Vector3.Lerp(startPoint.position, endPointLeft.position, newTimePeriod); 
                else
                    target.position = Vector3.Lerp(startPoint.position, endPointRight.position, newTimePeriod); 
            
                
            }
    }
}
