/*
 * Builds one string of 500 random full names when the component starts and prints it. Each name is
 * a random line of the firstnames resource, a space, then a random line of the secondnames
 * resource, ended by '|'. Both resources are split on '\n' only, so a trailing '\r' or an empty
 * last line stays in the pool.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BuildNameList : MonoBehaviour
{
	public TextAsset FirstNames;

	public string[] SeperatedNames;

	public TextAsset SecondNames;

	public string[] SeperatedNames2;

	public string NamesOut;

	public BuildNameList()
	{
		NamesOut = string.Empty;
	}

	public virtual void Start()
	{
		// Loaded here, as the engine allows no resource loading in a component's constructor.
		FirstNames = Resources.Load("firstnames") as TextAsset;
		SeperatedNames = FirstNames.text.Split('\n');
		SecondNames = Resources.Load("secondnames") as TextAsset;
		SeperatedNames2 = SecondNames.text.Split('\n');
		// Example: picks "Ann" and "Lee" append "Ann Lee|". Random.Range with int bounds excludes
		// the upper bound, so every index is valid.
		for (int i = 0; i < 500; i++)
		{
			NamesOut = RuntimeServices.op_Addition(NamesOut, SeperatedNames[UnityEngine.Random.Range(0, SeperatedNames.Length)]);
			NamesOut = RuntimeServices.op_Addition(NamesOut, " ");
			NamesOut = RuntimeServices.op_Addition(NamesOut, SeperatedNames2[UnityEngine.Random.Range(0, SeperatedNames2.Length)]);
			NamesOut = RuntimeServices.op_Addition(NamesOut, "|");
		}
		print(NamesOut);
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
