/*
 * A MonoBehaviour, not a FiniteState, with empty Start and Update bodies, so it does nothing.
 */
using UnityEngine;

public class CamStateWaitBegin : MonoBehaviour
{
	void Start()
	{
		
	}

	void Update()
	{
		
	}
}
