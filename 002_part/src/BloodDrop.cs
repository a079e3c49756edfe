/*
 * Half-transparent drop that waits out its life, then fades, unregisters from its BloodOillGen and
 * destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class BloodDrop : MonoBehaviour {

public BloodOillGen TargetScrip;

public float LifeRemaining;

public Texture2D[] PotentialSprites;

public int DropplettID = 999;

void Start()
{

// Integer arguments pick the integer overload, whose upper bound is exclusive, so the life is
// always 1 second.
LifeRemaining = Random.Range(1,2);

	renderer.material.mainTexture = PotentialSprites[Random.Range(0,PotentialSprites.Length)];

var t1 = 0.5f;

var c1 = renderer.material.color;

c1.a = t1;

renderer.material.color = c1;

}

void Update()
{

LifeRemaining -= Time.deltaTime;

if(LifeRemaining <= 0)
{
// Alpha starts at 0.5 and loses 0.5 per second, so it reaches 0.1 after about 0.8 seconds.
var t1 = renderer.material.color.a - Time.deltaTime * 0.5f;

var c1 = renderer.material.color;

c1.a = t1;

renderer.material.color = c1;

	if(renderer.material.color.a <= 0.1f)
	{
	TargetScrip.KillDrop(transform);
	Destroy(gameObject);
	}
	
}



}
}
