/*
 * Drives the Bloom effect's intensity on PC builds and removes itself on any other build. Normally
 * bloom grows as BloomTarget sits in front of the camera and near screen centre. When the static
 * Flashing flag is raised, as the bullet and damage scripts do on a hit, bloom spikes to 5 for 0.2
 * s. The flag is cleared once bloom fades back below 0.1.
 */
using UnityEngine;

[System.Serializable]
public class CamScript : MonoBehaviour {
	public float MaxBloom = 2;  
	public Transform BloomTarget;
	public Bloom BloomScript;
	public Camera cam;
	public float CounterVal;

	[System.NonSerialized]
	public static bool Flashing;
	public bool FlashOn = true;
	public float FlashTimer = 0.0f;
	private float Intensity = 1;
	// Use this for initialization
	public void Start () {camera.transparencySortMode = TransparencySortMode.Orthographic;
	}
	public void Update (){
		if(GlobalVars.BuildDevice() != buildDevices.PC){Destroy(this);}else{
		float Makebloomshow = 0; //bloom will only show up if we are infront of the object.
			var ScreenPointPosition = cam.WorldToScreenPoint(BloomTarget.position);
		if(!Flashing){
				Intensity = 1;
				if(Vector3.Distance(BloomTarget.position,transform.position + (transform.forward * 1)) < Vector3.Distance(BloomTarget.position,transform.position)){ ;
				// Each axis scores 0.5 at screen centre, falling to 0 at the edge, so a target
				// dead centre gives (0.5 + 0.5) * MaxBloom = 2 with the default, and one near a
				// corner gives close to 0.
				if(!(ScreenPointPosition.x <= 0)){if(!(ScreenPointPosition.x >= Screen.width)){if(!(ScreenPointPosition.y <= 0)){if(!(ScreenPointPosition.y >= Screen.height)){var Percenty = 0.5f - Mathf.Abs((ScreenPointPosition.y / Screen.height) - 0.5f);var Percentx =  0.5f - Mathf.Abs((ScreenPointPosition.x / Screen.width) - 0.5f);Makebloomshow = (Percenty + Percentx) * MaxBloom;					}}}}
				}
				FlashTimer = 0;
		}else{
			if(FlashOn == true){
			FlashTimer += Time.deltaTime;
			if(FlashTimer < 0.2f){Makebloomshow = 5;Intensity = 5;}else{Makebloomshow = 0;Intensity = 5;if(BloomScript.bloomIntensity <= 0.1f){Flashing = false;}}
			}else{FlashTimer = 0;}
		}
		BloomScript.bloomIntensity = Mathf.Lerp(BloomScript.bloomIntensity,Makebloomshow,Time.deltaTime * Intensity);
		}
	}		
}
