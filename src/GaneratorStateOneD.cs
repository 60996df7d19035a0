/*
 * Spawns one object per entry of the generator's spawn-time list, each 18 units ahead of the
 * player on x; on exit it stops spawning and disables the colliders of objects still alive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GaneratorStateOneD : FiniteState
{
	Generator self;
	Coroutine spawnCor;
	GameObject stuffRes;
	float lastSpawnTime;
	int index;

	List<GameObject> stuffs = new List<GameObject>();
	public override void Init()
	{
		self = subject as Generator;
		// The coroutine runs only up to its first wait here, so stuffRes is loaded before Generate
		// needs it.
		spawnCor = self.StartCoroutine(Spawn());

		stuffRes = Resources.Load<GameObject>("Stuff_1");
	}

	private void Generate()
	{
		GameObject stuff = Object.Instantiate(stuffRes);
		stuff.transform.position  = new Vector3(self.player.position.x + 18, 0, 0);
		stuffs.Add(stuff);
	}

	IEnumerator Spawn()
	{
		while(true)
		{
			if(index == self.stuffSpawnTime.Length)
				break;
			
			// Spawn times are absolute, so it waits only the gap since the last spawn: times 2 and
			// 5 wait 2 s, then 3 s.
			yield return new WaitForSeconds(self.stuffSpawnTime[index] - lastSpawnTime);
			lastSpawnTime = self.stuffSpawnTime[index];
			index++;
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
