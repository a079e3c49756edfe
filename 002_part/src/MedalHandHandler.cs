/*
 * Animates a hand presenting a medal. SetupHand picks the texture and caption for
 * MedalGet.MedalGotType, puts the medal in the hand and resets to WAITING. SetStartMovement then
 * starts the state machine that Update runs. In FORWARD the hand moves along the curve. In PLACING
 * the handler waits for the 2D animation to end, then moves the medal to its attach point. BACK
 * retraces the path, and DONE idles. Only types 1 to 5 choose a medal; any other value leaves the
 * texture unchanged, the caption empty and the hand waiting.
 */
using UnityEngine;

[System.Serializable]
public class MedalHandHandler : MonoBehaviour {
	public Transform 			handTarget;
	public Transform 			startPoint; 
	public Transform 			endPoint; 
	public AnimationCurve		movementCurve = new AnimationCurve();
	public float				handMovementTime;
	private float				currenthandMovementTime;
	
	public string 				animationName = string.Empty;
	public TwoDAnimation 		animatorManager;
	
	public Transform 			medalRoot; 
	public Transform 			medalAttachPoint; 
	public Transform 			handAttachPoint; 
	public Renderer 			medalRenderer;  
	public Texture2D 			militaryCrossTexture;
	public Texture2D			croixDeGuerreTexture;
	public Texture2D			distinguishedServiceTexture;
	public Texture2D			legionDeHonourTexture;
	public Texture2D			victoriaCrossTexture;
	
	public string 				militaryCrossText = string.Empty;
	public string				croixDeGuerreText = string.Empty;
	public string				distinguishedServiceText = string.Empty;
	public string				legionDeHonourText = string.Empty;
	public string				victoriaCrossText = string.Empty;
	
	public TextMesh 			medalNameText;
	
	public CurrntState currntState = CurrntState.WAITING;
	
	public void SetupHand(){
		switch(MedalGet.MedalGotType){
		case 1:
			SetMedalTexture(militaryCrossTexture);
			break;
		case 2:
			SetMedalTexture(croixDeGuerreTexture);
			break;
		case 3:
			SetMedalTexture(distinguishedServiceTexture);
			break;
		case 4:
			SetMedalTexture(legionDeHonourTexture);
			break;
		case 5:
			SetMedalTexture(victoriaCrossTexture);
			break;
		}
		
		if(medalRoot != null && handAttachPoint != null){
			// Parenting the medal to the hand makes it follow the hand during FORWARD, and a zero
			// localPosition snaps it onto the hand's attach point.
			medalRoot.parent = handAttachPoint;
			medalRoot.localPosition = Vector3.zero;
		}
		
		// Resetting the timer makes a repeated setup start again from startPoint.
		currenthandMovementTime = 0;
			
		currntState = CurrntState.WAITING;
		
		SetMedalText();
	}
	
	public void SetStartMovement(){
		// Any other type leaves the state at WAITING, so Update returns at once and nothing moves.
		if(MedalGet.MedalGotType > 0 && MedalGet.MedalGotType <= 5)
			currntState = CurrntState.FORWARD;
	}
	
	void Update () {
		switch(currntState){
			
		case CurrntState.WAITING:
			return;
			
		case CurrntState.FORWARD:
			currenthandMovementTime += Time.deltaTime;
			// The fraction is elapsed time over handMovementTime, e.g. 0.5 s of 2 s gives 0.25
			// before the curve. InverseLerp clamps, so overshoot just holds the hand at endPoint.
			handTarget.position = Vector3.Lerp(startPoint.position, endPoint.position, movementCurve.Evaluate(Mathf.InverseLerp(0, handMovementTime , currenthandMovementTime)));
			
			// The switch to PLACING starts the placing animation only once. Without
			// animatorManager the state never leaves PLACING.
			if(currenthandMovementTime >= handMovementTime){
				currntState = CurrntState.PLACING;
				
				if(animatorManager != null)
					animatorManager.StartAnimation(animationName, false); 
				
			}
			break;
			
		case CurrntState.PLACING:
			if(animatorManager != null){
				// An empty name from GetAnimationPlaying is taken to mean the placing animation
				// has ended.
				if(animatorManager.GetAnimationPlaying().Length == 0){
					currntState = CurrntState.BACK;
					
					// Reparenting before BACK leaves the medal at its attach point while the hand
					// withdraws.
					if(medalRoot != null && medalAttachPoint != null)
						medalRoot.parent = medalAttachPoint;
				}
			}
			break;
			
		case CurrntState.BACK:
			// Counts the same timer down, so the return retraces the forward path in reverse over
			// the same duration.
			currenthandMovementTime -= Time.deltaTime;
			handTarget.position = Vector3.Lerp(startPoint.position, endPoint.position, movementCurve.Evaluate(Mathf.InverseLerp(0, handMovementTime , currenthandMovementTime)));
			
			if(currenthandMovementTime <= 0)
				currntState = CurrntState.DONE;
			break;
			
		case CurrntState.DONE:
			break;
		}
	}
	
	void SetMedalTexture(Texture2D texture){
		// A missing texture or renderer leaves the current texture in place.
		if(medalRenderer != null && texture != null && medalRenderer.material != null)
			medalRenderer.material.mainTexture = texture;	
	}
	
	public void SetMedalText(){
		if(medalNameText != null){
			// Cleared first, so an unrecognised type shows no old caption.
			medalNameText.text = string.Empty;
			
			switch(MedalGet.MedalGotType){
			case 1:
				medalNameText.text = militaryCrossText;
				break;
			case 2:
				medalNameText.text = croixDeGuerreText;
				break;
			case 3:
				medalNameText.text = distinguishedServiceText;
				break;
			case 4:
				medalNameText.text = legionDeHonourText;
				break;
			case 5:
				medalNameText.text = victoriaCrossText;
				break;
			}
		}
	}
}
