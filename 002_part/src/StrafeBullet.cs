/*
 * Moves its object forward at speed units per second and destroys it once its life, in seconds,
 * runs below zero.
 */
using UnityEngine;

[System.Serializable]
public class StrafeBullet : MonoBehaviour
{
	public float speed = 1.0F;
	public float life = 0.2F;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		// move
		this.transform.position += this.transform.forward.normalized * this.speed * Time.deltaTime;
		
		if(this.life < 0)
		{
			// destroy
			Destroy(this.gameObject);
		}
		
		// age
		this.life -= Time.deltaTime;
	}
}
