/*
 * Switches the subject camera to perspective on entry, then each frame eases the camera's position
 * and rotation offsets toward fixed targets.
 */
using UnityEngine;

public class CamStateThreeD : FiniteState
{
	CamControl self;

	float transitionSpeed = 20;

	Vector3 posOffset3D = new Vector3(-16.6f, 3.25f, -2.8f);
	Vector3 rotOffset3D = new Vector3(13.53f, 81.91f, 0f);
	public override void Init()
	{
		self = subject as CamControl;

		self.cam.orthographic = false;
	}

	public override void Update()
	{
		self.posOffset = Vector3.MoveTowards(self.posOffset, posOffset3D, transitionSpeed * Time.deltaTime);
		// Rotation moves at three times the position rate, 60 units per second at the default
		// speed of 20.
		self.rotOffset = Vector3.MoveTowards(self.rotOffset, rotOffset3D, transitionSpeed * Time.deltaTime * 3);
	}
}
