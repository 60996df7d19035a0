/*
 * Runs the timed game flow. On Start it finds the tagged camera and player, plays the background
 * music and moves camera, player and generator into their first phase together. A coroutine then
 * advances all three to the second and third phases and finally tells the UI to show the finish
 * screen, while number keys can force a phase at any time. Score counts hits reported by spawned
 * objects, and the UI reads it along with the music's playback time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	private CamControl cam;
	private MainBody player;

	public Generator generator;

	float timer;

	Coroutine flowCor;
	Coroutine startGameCheckCor;

	AudioSource audio;

	[SerializeField] AudioClip bgMusic;

	[SerializeField] float one2twoTime = 21;
	[SerializeField] float two2threeTime = 68;
	[SerializeField] float three2overTime = 122;

	[SerializeField] M_UICanvas ui;

	int score;

	void Awake()
	{
		audio = GetComponent<AudioSource>();	
	}
	void Start()
	{
		Application.targetFrameRate = 60;

		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CamControl>();
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<MainBody>();

		StartGame();
	}

	void Update()
	{
		DebugSwitch();
	}

	/// <summary>
	/// Starts a coroutine that waits for the first left click, then calls StartGame and stops.
	/// </summary>
	public void StartGameCheckor()
	{
		startGameCheckCor = StartCoroutine(StartGameCheckCoroutine());
	}

	IEnumerator StartGameCheckCoroutine()
	{
		while(true)
		{
			if(Input.GetMouseButtonDown(0))
			{
				StartGame();
				break;
			}
			yield return null;
		}
	}

	public void StartGame()
	{
		audio.clip = bgMusic;
		audio.Play();

		ChangeState(State.OneD);
		flowCor = StartCoroutine(FlowCoroutine());
	}

	/// <summary>
	/// The times are absolute seconds from StartGame, so each wait is a difference. With the
	/// defaults it waits 21 s, then 68 − 21 = 47 s, then 122 − 68 = 54 s, finishing 122 s after the
	/// start.
	/// </summary>
	IEnumerator FlowCoroutine()
	{
		yield return new WaitForSeconds(one2twoTime);
		ChangeState(State.TwoD);
		yield return new WaitForSeconds(two2threeTime - one2twoTime);
		ChangeState(State.ThreeD);
		yield return new WaitForSeconds(three2overTime - two2threeTime);
		ui.Finish();
	}


	/// <summary>
	/// Switches camera, player and generator in the same order for every phase so the three stay in
	/// step; DebugSwitch repeats the same calls.
	/// </summary>
	private void ChangeState(State state)
	{
		switch(state)
		{
			case State.OneD:
			{
				cam.ChangeState(CamControl.State.OneD);
				player.ChangeState(MainBody.State.OneD);
				generator.sm.SwitchTo<GaneratorStateOneD>();
				break;
			}

			case State.TwoD:
			{
				cam.ChangeState(CamControl.State.TwoD);
				player.ChangeState(MainBody.State.TwoD);
				generator.sm.SwitchTo<GeneratorStateTwoD>();
				break;
			}

			case State.ThreeD:
			{
				cam.ChangeState(CamControl.State.ThreeD);
				player.ChangeState(MainBody.State.ThreeD);
				generator.sm.SwitchTo<GeneratorStateThreeD>();
				break;
			}
		}
	}

	/// <summary>
	/// Keys 1 to 3 jump straight to a dimension.
	/// </summary>
	private void DebugSwitch()
	{
		if(Input.GetKeyDown(KeyCode.Alpha1))
		{
			cam.ChangeState(CamControl.State.OneD);
			player.ChangeState(MainBody.State.OneD);
			generator.sm.SwitchTo<GaneratorStateOneD>();
		}

		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			cam.ChangeState(CamControl.State.TwoD);
			player.ChangeState(MainBody.State.TwoD);
			generator.sm.SwitchTo<GeneratorStateTwoD>();
		}

		if(Input.GetKeyDown(KeyCode.Alpha3))
		{
			cam.ChangeState(CamControl.State.ThreeD);
			player.ChangeState(MainBody.State.ThreeD);
			generator.sm.SwitchTo<GeneratorStateThreeD>();
		}
	}

	public void Score()
	{
		score++;
	}

	public int GetScore()
	{
		return score;
	}

	/// <summary>
	/// Playback position of the current clip in seconds, which the UI shows every frame.
	/// </summary>
	public float GetBGMTime()
	{
		return audio.time;
	}

	enum State
	{
		OneD,
		TwoD,
		ThreeD
	}
}
