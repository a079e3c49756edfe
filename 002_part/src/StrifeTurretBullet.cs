/*
 * Moves a turret projectile forward at a constant speed and destroys it when its life runs out.
 * Hitting an object tagged Player damages it through its PlayerDamageReciver, spawns a hit
 * particle handed to the scene's ForceScroll, and plays a hit sound. Hitting an object tagged Sky
 * spawns the same particle and plays a flak sound. Either hit destroys the bullet.
 */
using UnityEngine;

[System.Serializable]
public class StrifeTurretBullet : MonoBehaviour {
	public float speed = 1;
	public float life = 0.2f;
	public GameObject exploationPrefab;
	public Vector3 shootDirection = new Vector3();
	public GameObject bulletHole;
	public GameObject playerHitPrefab;
	
	public string playerHitParticalName = string.Empty;
	
	public int damage = 1;
	
	private GameManager  gameManager;
	
	public string[] hitExploationSounds = new string[0];
	public string[] flakExploationSounds = new string[0];
	
	// Use this for initialization
	public virtual void Start () {
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		
		// The first frame only caches the manager and still moves the bullet; later frames skip
		// movement while paused.
		if(gameManager == null)
			gameManager = GameManager.GetInstance();
		else if(gameManager.GetPaused() == true)
			return;
		// Because forward is normalized, the bullet covers speed units per second.
		transform.position = ((transform.position+((transform.forward.normalized*speed)* Time.deltaTime)));
		
		// The check runs before the decrement, so the bullet is destroyed on the first frame after
		// life drops below zero.
		if(life<0)
		Destroy(gameObject);
		life -= Time.deltaTime;
	}
	
	public virtual void OnCollisionEnter (Collision collision){
		if(collision.transform.tag == "Player")
		{
			PlayerDamageReciver playerHealth = collision.gameObject.GetComponent(typeof(PlayerDamageReciver)) as PlayerDamageReciver;
			if(playerHealth!=null)
				playerHealth.TakeDamage(damage, true);
			// The effect is gated on playerHitPrefab being assigned, but the particle is requested
			// from ParticleManager by playerHitParticalName.
			if(playerHitPrefab != null)
			{
				GameObject exploationEffect = ParticleManager.RequestPartical(playerHitParticalName, transform.position, Quaternion.identity) as GameObject;
				if(exploationEffect != null)
				{
					exploationEffect.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
					ForceScroll scroller = FindObjectOfType<ForceScroll>() as ForceScroll;
					if(scroller != null)
					{
						scroller.AddMover(exploationEffect.transform);
					}
				}
			}
			GameObject sound = SFXSpawn.PlaySound(transform.position, hitExploationSounds, 10, 100) as GameObject;
			if(sound != null)
			{
				sound.transform.position = transform.position;
			}
			Destroy(gameObject);
		}
		else if(collision.transform.tag == "Sky")
		{
			// This effect is gated on exploationPrefab and uses the same particle name as the
			// player hit.
			if(exploationPrefab != null)
			{
				GameObject exploationEffect = ParticleManager.RequestPartical(playerHitParticalName, transform.position, Quaternion.identity) as GameObject;
				if(exploationEffect != null)
				{
					exploationEffect.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				}
			}
			GameObject sound = SFXSpawn.PlaySound(transform.position, flakExploationSounds, 10, 100) as GameObject;
			if(sound != null)
			{
				sound.transform.position = transform.position;
			}
			Destroy(gameObject);
		}
	}
}
