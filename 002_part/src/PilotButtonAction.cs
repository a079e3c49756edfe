/*
 * One pilot button on the flight school board. PilotListManager sets its index and handle, then
 * calls SetUpButton to fit it to the board's width. OnAction forwards the index to
 * FlightSchoolHandle.PilotSelected.
 */
using UnityEngine;

[System.Serializable]
public class PilotButtonAction : BaseAction
{
		public	int		pilotIndex				= -1;
		public	FlightSchoolHandle		flightSchoolHandle;
		public	TextMesh		pilotNameMesh;
		public	float		halfWingsIconWidth		= 110;
		public	Renderer		pilotWings;
		public	Transform		background;
		public	Transform		chalkLine;
		public	float		halfSelectIconWidth		= 55;
		public	Transform	selectIcon;
		public BoxCollider	colliderArea;
		public override void OnAction()
		{
				// -1 marks an unassigned button, and a press on it, or on a button without a
				// handle, is ignored.
				if ( pilotIndex != -1 && flightSchoolHandle != null)
						flightSchoolHandle.PilotSelected(pilotIndex);
		}
	
		/// <summary>
		/// Lays out parts across a button centred on its origin. For width 400 and
		/// halfSelectIconWidth 55, the select icon sits at x -145 and the name at -90; with
		/// halfWingsIconWidth 110, the wings sit at +90.
		/// </summary>
		public	virtual void SetUpButton(string pilotName, float buttonWidth, float buttonHeight, bool wingsObtained )
		{
				if ( pilotNameMesh != null)
				{
						pilotNameMesh.text = pilotName;
						float xPos = -(buttonWidth*0.5f)+(halfSelectIconWidth*2.0f);
						Vector3 itemOffset = pilotNameMesh.transform.localPosition;
						itemOffset.x = xPos;
						pilotNameMesh.transform.localPosition = itemOffset;
				}
				if ( pilotWings != null)
				{
						// The wings renderer is shown only if wingsObtained is true, but it is
						// positioned either way.
						pilotWings.enabled = wingsObtained;
						float xPos = (buttonWidth*0.5f)-halfWingsIconWidth;
						Vector3 itemOffset = pilotWings.transform.localPosition;
						itemOffset.x = xPos;
						pilotWings.transform.localPosition = itemOffset;
				}
				if ( background != null)
				{
						// Background and chalk line are scaled in x by the raw width, not
						// positioned.
						float xPos = buttonWidth;
						Vector3 itemOffset = background.localScale;
						itemOffset.x = xPos;
						background.localScale = itemOffset;
				}
				if ( chalkLine != null)
				{
						float xPos = buttonWidth;
						Vector3 itemOffset = chalkLine.localScale;
						itemOffset.x = xPos;
						chalkLine.localScale = itemOffset;
				}
				if ( selectIcon != null)
				{
						float xPos = -(buttonWidth*0.5f)+halfSelectIconWidth;
						Vector3 itemOffset = selectIcon.localPosition;
						itemOffset.x = xPos;
						selectIcon.localPosition = itemOffset;
				}
		
				if ( colliderArea != null)
				{
						// The collider is sized width × (height − 2) × 1 and centred at −height/2,
						// so it hangs below the origin: height 50 gives a box 48 tall centred at y
						// −25.
						float xPos = buttonWidth;
						Vector3 itemOffset = colliderArea.size;
						itemOffset.x = xPos;
						colliderArea.size = itemOffset;

						float yPos = buttonHeight-2.0f;
						itemOffset = colliderArea.size;
						itemOffset.y = yPos;
						colliderArea.size = itemOffset;
				
						int zPos = 1;
						itemOffset = colliderArea.size;
						itemOffset.z = zPos;
						colliderArea.size = itemOffset;
				
						float cPosY = -(buttonHeight/2.0f);
						itemOffset = colliderArea.center;
						itemOffset.y = cPosY;
						colliderArea.center = itemOffset;
				}

		
		
		}
}
