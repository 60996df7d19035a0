/*
 * First-phase player behaviour: the body moves right each frame with only the halo visible, and a
 * left click shows the hidden sphere and swaps the halo sprite for vanishDuration seconds before
 * hiding the sphere again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainBodyStateOneD : FiniteState
{
	private Transform sphere;
	private Transform halo;

	private MainBody self;

	public override void Init()
	{
		self = subject as MainBody;

		sphere = self.sphere;
		sphere.GetComponent<MeshRenderer>().enabled = false;
		sphere.gameObject.SetActive(false);
		self.parti.Play();

		halo = self.halo;
		halo.gameObject.SetActive(true);
	
		sphere.GetComponent<SphereCollider>().radius = 0.3f;
	}

	public override void Update()
	{
		// Pulls the sphere's local position back to zero at 10 units per second.
		if(sphere.transform.position.x != 0)
		{
			sphere.transform.localPosition = Vector3.MoveTowards(sphere.transform.localPosition, Vector3.zero, 10 * Time.deltaTime);
		}

		// The click is ignored while the sphere is already active, so the hide coroutines never
		// overlap.
		if(Input.GetMouseButtonDown(0) && !sphere.gameObject.activeSelf)
		{
			sphere.gameObject.SetActive(true);

			// 切换不同的外圈

			halo.GetComponent<SpriteRenderer>().sprite = self.click;


			self.StartCoroutine(LetSphereEmerge(self.vanishDuration));
		}

		self.MoveSelf(self.speed_1);

		halo.transform.position = sphere.transform.position;
	}

	IEnumerator LetSphereEmerge(float duration)
	{
		yield return new WaitForSeconds(duration);

		halo.GetComponent<SpriteRenderer>().sprite = self.normal;

		sphere.gameObject.SetActive(false);
	}
}
