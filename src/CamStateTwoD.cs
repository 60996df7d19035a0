/*
 * Finite state with empty Start and Update bodies, so entering it changes nothing by itself.
 */
using UnityEngine;

public class CamStateTwoD : FiniteState
{
	void Start()
	{
		
	}

	void Update()
	{
		
	}
}
