/*
 * Base for states; StateMachine sets subject before Init, then drives Update and Exit.
 */
using UnityEngine;

public class FiniteState
{
	public bool isBackEnable;
	public MonoBehaviour subject;

	public virtual void Init()
	{
		
		
	}

	public virtual void Update()
	{
		
	}

	public virtual void Exit()
	{
		
	}
}
