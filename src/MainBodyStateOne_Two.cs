using UnityEngine;

public class MainBodyStateOne_Two : FiniteState
{
	private MainBody self;

	private float radius;

	private float delta = 0.05f;

	public override void Init()
	{
		self = subject as MainBody;

		self.sphere.GetComponent<TrailRenderer>().enabled = true;
	}

	/// <summary>
	/// Grows radius from 0 toward minRadius at 0.05 per second, then hands over to the 2D state.
	/// </summary>
	public override void Update()
	{
		self.MoveSelf(self.speed_2);
		self.RotateSelf(self.rotate_2);

		radius = Mathf.MoveTowards(radius, self.minRadius, delta * Time.deltaTime);

		Vector3 sphereAxis = self.sphere.localPosition;
		sphereAxis.z = radius;
		self.sphere.localPosition = sphereAxis;

		// MoveTowards lands exactly on the target, so this equality is reached.
		if(radius == self.minRadius)
		{
			self.sm.SwitchTo<MainBodyStateTwoD>();
		}
	}
}
