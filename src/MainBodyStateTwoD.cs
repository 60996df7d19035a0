using UnityEngine;

public class MainBodyStateTwoD : FiniteState
{
	private MainBody self;

	float radius;

	public override void Init()
	{
		self = subject as MainBody;

		// Stops any pending LetSphereEmerge so it cannot hide the sphere in 2D.
		self.StopAllCoroutines();

		self.sphere.gameObject.SetActive(true);
		// Starts from the offset the hand-over left.
		radius = self.sphere.transform.localPosition.z;
	}

	public override void Update()
	{
		// Holding widens the orbit and releasing narrows it, by radiusDelta per second within
		// minRadius to maxRadius.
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

		self.MoveSelf(self.speed_2);
		self.RotateSelf(self.rotate_2);
	}
}
