using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour {
	
	public float XOffset;//The height and width offsets we will place the bullets at.
	public float YOffset;
	public float Life = 0.4f;
	public float BulletSpeed = 100;
	public int framesOpen =0;
	
	public void Start () {
		transform.localScale = new Vector3(1, 1, 1);
	}
	
	public void Update () {
		framesOpen ++;
		if(DogfightController.GlobalSpeed != 0){
			// The bullet is kept at scale 1 for its first frame, then grows to 10 from the second.
			if(framesOpen >= 2){
				transform.localScale = new Vector3(10, 10, 10);
			}
			if(transform.localScale.z >= 10){
				transform.localScale = new Vector3(10, 10, 10);
			}
			// Lifetime only runs down while the game is not paused.
			Life -= Time.deltaTime;				//Bullets decay over their life then vanish.
			if(Life <= 0){
				Destroy(gameObject);}
			// Velocity is set again every frame in local space, scaled by LevelSize, so the shot
			// follows the bullet's own rotation.
			rigidbody.velocity = transform.TransformDirection(new Vector3(XOffset*100*DogfightController.LevelSize,YOffset*100*DogfightController.LevelSize,BulletSpeed*DogfightController.LevelSize));	
		}else{rigidbody.velocity = new Vector3(0,0,0);}
		
	}
}
