/*
 * Builds the flight school's pilot buttons. SetUpPilots destroys the buttons from an earlier call
 * and asks CharRec for the pilot count. If the board corners and root are assigned, it
 * instantiates one button per pilot down the board. Each button gets its pilot index, the
 * FlightSchoolHandle and its layout through PilotButtonAction.SetUpButton.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class PilotListManager : MonoBehaviour
{
		public	FlightSchoolHandle	flightSchoolHandle;
		public 	Transform	pilotListRoot;
		public	Transform	pilotBoardTopRight;
		public	Transform	pilotBoardBottomLeft;
		public	GameObject	pilotButtonPrefab;
		public	float		pilotButtonHeight		= 50;
		/// <summary>
		/// Buttons made by the last SetUpPilots call, destroyed at the start of the next one.
		/// </summary>
		private List<GameObject>	currentPilots	= new List<GameObject>();
	
		public void SetUpPilots()
		{
				if (currentPilots != null)
				{
						for ( int x = 0; x < currentPilots.Count; x++)
						{
								if ( currentPilots[x] != null)
								{
										Destroy(currentPilots[x]);
								}
						}
						currentPilots.Clear();
				}
		
		
				int totalPilots = CharRec.HowManyCharacters();
				// A count of 0 or 999 stops here after the old buttons were cleared, leaving the
				// board empty.
				if ( totalPilots == 0 || totalPilots == 999)
				{
						return;
				}
		
				if ( pilotBoardTopRight != null && pilotBoardBottomLeft != null && pilotListRoot != null)
				{
						// Board width and start height come from the two corner markers' world
						// positions; corners at x −300 and 300 give width 600 and buttons centred
						// at x 0.
						float screenWidth = pilotBoardTopRight.position.x-pilotBoardBottomLeft.position.x;
			
						float YOffset = pilotBoardTopRight.position.y;
			
			
						for ( int x = 0; x < totalPilots; x++)
						{
								GameObject pilotButton = (GameObject)Instantiate(pilotButtonPrefab);
								currentPilots.Add(pilotButton);
								pilotButton.transform.parent = pilotListRoot;
								float listOffset = 0;
								// Local z is set to 0 under the root, while y and x are then set
								// in world space.
								Vector3 itemOffset = pilotButton.transform.localPosition;
								itemOffset.z = listOffset;
								pilotButton.transform.localPosition = itemOffset;
								
								float YOffsetPos = YOffset;
								Vector3 currentPos = pilotButton.transform.position;
								currentPos.y = YOffsetPos;
								pilotButton.transform.position = currentPos;
								
								float xPos = pilotBoardBottomLeft.position.x+(screenWidth*0.5f);
								itemOffset = pilotButton.transform.position;
								itemOffset.x = xPos;
								pilotButton.transform.position = itemOffset;
						
						
								PilotButtonAction button = pilotButton.GetComponent<PilotButtonAction>();
								if ( button != null)
								{
										button.pilotIndex = x;
										button.flightSchoolHandle = flightSchoolHandle;
										// Wings show when RequestMissDog is not 999, the same test
										// FlightSchoolHandle uses for joining a squadron.
										button.SetUpButton(CharRec.RequestSpecificName(x),screenWidth,pilotButtonHeight
												,(CharRec.RequestMissDog(x) != 999 ));
								}
			
								// Each following button sits pilotButtonHeight lower in world y;
								// with height 50, the third button is 100 below the top corner.
								YOffset -= pilotButtonHeight;
						}
		
				}
		}
}
