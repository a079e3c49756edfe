/*
 * Rain drop that takes a shared texture from TotalDroplettTexs.DropTex and waits out its life. It
 * fades only while DogfightController.GlobalSpeed is nonzero, then unregisters from its
 * DroplettGen and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class IndividualDrop : MonoBehaviour {

public DroplettGen TargetScrip;

public float LifeRemaining;

public Texture2D[] PotentialSprites;

public int DropplettID = 999;

void Start()
{
	// The integer overload with an exclusive upper bound returns 0, so fading starts on the first
	// unpaused frame.
	LifeRemaining = Random.Range(0,1);
	
	this.renderer.material.mainTexture = TotalDroplettTexs.DropTex[Random.Range(0,TotalDroplettTexs.DropTex.Length)];

	var t1 = 0.5f;

	var c1= renderer.material.color;

	c1.a = t1;

this.renderer.material.color = c1;
}

void Update()
{

if(DogfightController.GlobalSpeed != 0)
{
	LifeRemaining -= Time.deltaTime;

	if(LifeRemaining <= 0)
	{
		var t1 = renderer.material.color.a - Time.deltaTime * 0.5f;

		var c1 = renderer.material.color;

		c1.a = t1;

		renderer.material.color = c1;

		if(renderer.material.color.a <= 0.1f)
		{
		TargetScrip.KillDrop(this.transform);

		Destroy(this.gameObject);
		}
		
	}
	
}


}
}
