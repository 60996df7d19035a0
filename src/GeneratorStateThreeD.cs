/*
 * Spawns objects at random intervals of 0.3 to 2 seconds, 80 units ahead of the player with random
 * y and z; exit stops spawning and disables colliders still alive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeneratorStateThreeD : FiniteState
{
	Generator self;
	Coroutine spawnCor;
	
	List<GameObject> stuffs = new List<GameObject>();

	GameObject stuffRes;

	public override void Init()
	{
		self = subject as Generator;
		spawnCor = self.StartCoroutine(Spawn());

		stuffRes = Resources.Load<GameObject>("Stuff_3");
	}

	private void Generate()
	{
		GameObject stuff = Object.Instantiate(stuffRes);
		// The integer overload of Range excludes its max, so y and z are whole values from -4 to
		// 3.
		stuff.transform.position  = new Vector3(self.player.position.x + 80, Random.Range(-4, 4), Random.Range(-4, 4));
		stuffs.Add(stuff);
	}

	IEnumerator Spawn()
	{
		while(true)
		{
			 yield return new WaitForSeconds(Random.Range(0.3f, 2f));

			 Generate();
		}
	}

	public override void Exit()
	{
		self.StopCoroutine(spawnCor);

		for(int i = 0; i < stuffs.Count; i++)
		{
			GameObject stuff = stuffs[i];
			if(!stuff)
				continue;
			
			
			stuff.GetComponent<Collider>().enabled = false;
		}
	}
}
