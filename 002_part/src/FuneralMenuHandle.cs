/*
 * Runs the gravestone screen for the selected player. On start it writes the player's rank and
 * name onto the stone and hides the continue button. Update then slides the stone from the start
 * marker to the end marker over graveMovementTime seconds, shaped by movementCurve, and shows the
 * button when the move ends. Leaving the screen applies the casualty changes and saves.
 */
using UnityEngine;

[System.Serializable]
public class FuneralMenuHandle : MobileMenuHandle {
	public Transform		graveStoneRoot;
	public Transform		graveStoneStartPos;
	public Transform		graveStoneEndPos;
	public float			graveMovementTime = 3;
	public AnimationCurve	movementCurve = new AnimationCurve();
	
	public TextMesh 		graveStoneText;
	public GameObject		continueButton;
	
	private float			currentMovementTime = 0;
	private bool			done = false;
	public override void StartMenu () {
		base.StartMenu();
		
		currentMovementTime = 0;
		done = false;
		
		
		if(graveStoneText != null)
			graveStoneText.text = CharRec.GetPlayerRank(GlobalVars.PlayerSellected) + "\n" + CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
			
		if(continueButton != null)
			continueButton.SetActive(false);
	}
	
	public override void EndMenu () {
		base.EndMenu ();
		
		// Runs before saving so that whatever AcceptAndSet changes is included in what
		// SaveCurrentData writes.
		CasualtiesStatics.AcceptAndSet();
		SaveLoadData.SaveCurrentData();
	}
	
	public void Update(){
		if(!done){
			if(currentMovementTime < graveMovementTime){
				// InverseLerp turns elapsed time into a 0–1 fraction, e.g. 1.5 s of the default 3
				// s gives 0.5, which movementCurve then reshapes.
				SetGravePosition(Mathf.InverseLerp(0, graveMovementTime , currentMovementTime));
				currentMovementTime += Time.deltaTime;
			}else{
				// Forces the exact end position, since the last fraction sampled in the branch
				// above was below 1.
				SetGravePosition(1);
				
				if(continueButton != null)
					continueButton.SetActive(true);
					
				// Stops further updates until StartMenu resets the flag.
				done = true;
			}
		}
	}
	
	void SetGravePosition(float pos){
		pos = Mathf.Clamp(pos, 0, 1f);
		
		if(graveStoneRoot != null && graveStoneStartPos != null && graveStoneEndPos != null)
			graveStoneRoot.position = Vector3.Lerp(graveStoneStartPos.position, graveStoneEndPos.position, movementCurve.Evaluate(pos));
	}
}
