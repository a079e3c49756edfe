/*
 * While the dogfight runs, this spawns background flak bursts far outside the play area every 1 to
 * 2 seconds. On a separate 0.1 to 0.2 second timer, it builds a ground-level position in the same
 * way.
 */
using UnityEngine;

[System.Serializable]
public class Flaklauncher : MonoBehaviour
{
	public float NextFlak;
	public Transform FlakEffect;
	public float NextGroundFlak;
	public Transform GroundFlak;
	public Flaklauncher()
	{
	}
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
		if (DogfightController.GlobalSpeed != 0)
		{
			NextFlak -= Time.deltaTime;
			if (!(NextFlak > 0))
			{
				NextFlak = Random.Range(1f, 2f);
				var RandomPos = new Vector3();
				RandomPos.x = Random.Range(-3000, 3000);
				// Pushing each axis away from zero by 3000 puts bursts between 3000 and 6000 units
				// out on x and z; for example, 1200 becomes 4200 and 0 becomes -3000. Height is
				// 500..1499.
				if (!(RandomPos.x <= 0))
				{
					RandomPos.x = RandomPos.x + 3000;
				}
				else
				{
					RandomPos.x = RandomPos.x - 3000;
				}
				RandomPos.z = Random.Range(-3000, 3000);
				if (!(RandomPos.z <= 0))
				{
					RandomPos.z = RandomPos.z + 3000;
				}
				else
				{
					RandomPos.z = RandomPos.z - 3000;
				}
				RandomPos.y = Random.Range(500, 1500);
				UnityEngine.Object.Instantiate(FlakEffect, RandomPos, transform.rotation);
			}
			NextGroundFlak -= Time.deltaTime;
			if (!(NextGroundFlak > 0))
			{
				NextGroundFlak = Random.Range(0.1f, 0.2f);
				var RandomPos = new Vector3();
				RandomPos.x = Random.Range(-2000, 2000);
				if (!(RandomPos.x <= 0))
				{
					// Uses the same scheme with a push of 2500, giving 2500..4500 units out at
					// height 0.
					RandomPos.x = RandomPos.x + 2500;
				}
				else
				{
					RandomPos.x = RandomPos.x - 2500;
				}
				RandomPos.z = Random.Range(-2000, 2000);
				if (!(RandomPos.z <= 0))
				{
					RandomPos.z = RandomPos.z + 2500;
				}
				else
				{
					RandomPos.z = RandomPos.z - 2500;
				}
				RandomPos.y = 0;
			}
		}
	}
	public virtual void Main()
	{
	}
}
