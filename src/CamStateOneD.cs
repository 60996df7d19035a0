/*
 * Finite state with empty Start and Update bodies, so entering it changes nothing by itself.
 */
using UnityEngine;

public class CamStateOneD : FiniteState
{
	void Start()
	{
		
	}

	void Update()
	{
		
	}
}
