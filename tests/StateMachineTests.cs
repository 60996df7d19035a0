/*
 * Exercises StateMachine transitions by having every Step subclass append its lifecycle calls to
 * one static log, then comparing that log with the expected call order.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StateMachineTests
{
	/// <summary>
	/// Shared by all states and tests, so it is cleared per machine and test parallelization is
	/// disabled above.
	/// </summary>
	static string log;

	class Step : FiniteState
	{
		public override void Init()
		{
			log += GetType().Name + ".Init ";
		}

		public override void Update()
		{
			log += GetType().Name + ".Update ";
		}

		public override void Exit()
		{
			log += GetType().Name + ".Exit ";
		}
	}

	class First : Step
	{
	}

	class Second : Step
	{
	}

	class Detour : Step
	{
		public Detour()
		{
			// Marks Detour as a state that Back may leave.
			isBackEnable = true;
		}
	}

	static StateMachine Machine()
	{
		log = "";
		return new StateMachine(new GameObject("subject").AddComponent<InputUnit>());
	}

	[Fact]
	public void SwitchToExitsTheOldStateThenInitsTheNew()
	{
		StateMachine sm = Machine();
		sm.SwitchTo<First>();
		sm.SwitchTo<Second>();
		sm.Update();
		Assert.Equal("First.Init First.Exit Second.Init Second.Update ", log);
	}

	[Fact]
	public void BackReturnsWithoutInitFromABackEnabledStateOnly()
	{
		StateMachine sm = Machine();
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		sm.SwitchTo<First>();
		// First is not back-enabled, so this only prints a warning and adds nothing to the log.
		sm.Back();
		sm.SwitchTo<Detour>();
		// Returns to First with no First.Init logged.
		sm.Back();
		sm.Update();
		// Restored before asserting so a failure still leaves the console usable.
		Console.SetOut(console);
		Assert.Equal("First.Init First.Exit Detour.Init Detour.Exit First.Update ", log);
		Assert.StartsWith("不要在处于不能返回的状态中调用Back", output.ToString());
	}
}
