/*
 * Spawns objects every 0.1 to 1.8 seconds at random, 15 units ahead of the player at a whole y
 * from -4 to 3, and trims destroyed ones from the front of its list after each spawn. On exit it
 * stops spawning and disables the colliders of the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeneratorStateTwoD : FiniteState
{
	/// <summary>
	/// 记录自己
	/// </summary>
	Generator self;

	/// <summary>
	/// 记录生成协程，以便退出状态停掉协程
	/// </summary>
	Coroutine spawnCor;
	
	/// <summary>
	/// 记录所有物块
	/// </summary>
	List<GameObject> stuffs = new List<GameObject>();

	/// <summary>
	/// 资源缓存
	/// </summary>
	GameObject stuffRes;

	/// <summary>
	/// 上一个对象的生成时间
	/// </summary>
	float lastSpawnTime;

	public override void Init()
	{
		self = subject as Generator;
		spawnCor = self.StartCoroutine(Spawn());

		stuffRes = Resources.Load<GameObject>("Stuff_2");
	}

	private void Generate(float yAxis)
	{
		GameObject stuff = Object.Instantiate(stuffRes);
		stuff.transform.position  = new Vector3(self.player.position.x + 15, yAxis, 0);
		stuffs.Add(stuff);
	}

	IEnumerator Spawn()
	{
		while(true)
		{
			yield return new WaitForSeconds(Random.Range(0.1f, 1.8f));

			Generate(Random.Range(-4, 4));

			// Only leading entries are dropped: a destroyed object behind a live one stays in the
			// list until everything before it is gone, and Exit skips such entries.
			while(stuffs.Count > 0)
			{
				// 在销毁的情况下（比如碰到了物体销毁）
				if(stuffs[0])
					break;
				
				stuffs.RemoveAt(0);
			}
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
