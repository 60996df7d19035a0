/*
 * Drives one FiniteState per owner: SwitchTo exits the current state, builds a fresh one, gives it
 * the owner and calls Init, and Update forwards each frame. A stack keeps earlier states for
 * states flagged as able to go back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Assertions;
using UnityEngine;

public class StateMachine
{
	FiniteState state;
	MonoBehaviour subject;

	/// <summary>
	/// 由上到下表不同的栈状态
	/// </summary>
	Stack<FiniteState> pushdown = new Stack<FiniteState>();
	public StateMachine(MonoBehaviour subject)
	{
		Assert.IsNotNull<MonoBehaviour>(subject, "subject is null");
		this.subject = subject;
	}
	
	public void SwitchTo<T>() where T : FiniteState, new()
	{
		if(state != null)
			state.Exit();
		
		FiniteState newState = new T();
		// The flag is read right after construction, so a state must set it in a field initializer
		// or constructor, not in Init.
		if(newState.isBackEnable)
		{
			pushdown.Push(state);
		}
		else
		{
			pushdown.Clear();
		}

		state = newState;
		state.subject = subject;
		state.Init();
	}

	public void Back()
	{
		Assert.IsNotNull<FiniteState>(state, subject.name + " state is null");

		if(state.isBackEnable)
		{
			state.Exit();

			state = pushdown.Pop();

			Debug.Log(state);
		}
		else
		{
			Debug.Log("不要在处于不能返回的状态中调用Back");
		}
	}

	public void Update()
	{
		if(state != null)
			state.Update();
	}
}
