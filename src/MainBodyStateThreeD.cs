/*
 * Third-phase player behaviour: holding the left button widens the sphere's orbit radius and
 * releasing it shrinks the radius, at radiusDelta per second within minRadius and maxRadius, while
 * the body keeps moving and rotating.
 */
using UnityEngine;

public class MainBodyStateThreeD : FiniteState
{
	private MainBody self;

	float radius;

	public override void Init()
	{
		self = subject as MainBody;

		// Stops the first-phase hide coroutine so it cannot deactivate the sphere after it is
		// shown here.
		self.StopAllCoroutines();

		self.sphere.gameObject.SetActive(true);
		radius = self.sphere.transform.localPosition.z;

		self.parti_2.Play();

		self.sphere.GetComponent<SphereCollider>().radius = 1f;

		self.sphere.GetComponent<MeshRenderer>().enabled = true;
	}

	public override void Update()
	{
		if(Input.GetMouseButton(0))
		{
			radius  = Mathf.Clamp(radius + self.radiusDelta * Time.deltaTime, self.minRadius, self.maxRadius);
		}
		else
		{
			radius  = Mathf.Clamp(radius - self.radiusDelta * Time.deltaTime, self.minRadius, self.maxRadius);
		}

		Vector3 sphereAxis = self.sphere.localPosition;
		sphereAxis.z = radius;
		self.sphere.localPosition = sphereAxis;

		self.MoveSelf(self.speed_3);
		self.RotateSelf(self.rotate_3);
	}
}
