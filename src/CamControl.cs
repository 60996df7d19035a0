using UnityEngine;

/// <summary>
/// Follows the player at posOffset, turned by rotOffset; its states ease the offsets for each dimension.
/// </summary>
public class CamControl : MonoBehaviour
{
	public Camera cam;

	StateMachine sm;

	Transform player;

	/// <summary>
	/// Starts at the pose of an orthographic camera in 1D and 2D.
	/// </summary>
	public Vector3 posOffset = new Vector3(0, 0, -10);
	public Vector3 rotOffset;

	/// <summary>
	/// The state machine is built in Awake so GameManager.Start can switch states on it.
	/// </summary>
	void Awake()
	{
		sm = new StateMachine(this);
		cam = GetComponent<Camera>();
	}

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update()
	{
		sm.Update();
	}

	/// <summary>
	/// Follows after the player has moved this frame.
	/// </summary>
	void LateUpdate()
	{
		transform.position = player.position + posOffset;
		transform.rotation = Quaternion.Euler(rotOffset);
	}

	public void ChangeState(State state)
	{
		switch(state)
		{
			case State.OneD:
			{
				sm.SwitchTo<CamStateOneD>();
				break;
			}

			case State.TwoD:
			{
				sm.SwitchTo<CamStateTwoD>();
				break;
			}

			case State.ThreeD:
			{
				sm.SwitchTo<CamStateThreeD>();
				break;
			}
		}
	}

	public enum State
	{
		OneD,
		TwoD,
		ThreeD
	}
}
