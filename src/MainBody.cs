/*
 * Player body driven by its own state machine: GameManager picks a phase through ChangeState, and
 * the current state moves and rotates the body each frame using the tuning fields here. After each
 * state update, both particle systems are moved onto the sphere.
 */
using UnityEngine;
using UnityEngine.Assertions.Must;

public class MainBody : MonoBehaviour
{
	private InputUnit input;

	public StateMachine sm;

	public Transform halo;
	public Transform sphere;

	public ParticleSystem parti;
	public ParticleSystem parti_2;

	public Sprite normal;
	public Sprite click;

	[Header("1D")]
	public float vanishDuration = 0.5f;
	public float speed_1 = 5;

	[Header("2D")]
	public float speed_2 = 7;
	public float rotate_2 = 360;

	[Header("3D")]
	public float speed_3 = 15;
	public float rotate_3 = 360;
	
	[Space]
	public float minRadius = 0.2f;
	public float maxRadius = 4.5f;
	public float radiusDelta = 2;

	


	void Awake()
	{
		sm = new StateMachine(this);
	}

	void Start()
	{
		input = GetComponentInChildren<InputUnit>();

		sphere.GetComponent<TrailRenderer>().enabled = false;
	}

	void Update()
	{
		sm.Update();
		
		parti.transform.position = sphere.position;
		parti_2.transform.position = sphere.position;
	}

	public void ChangeState(State state)
	{
		switch(state)
		{
			case State.OneD:
			{
				sm.SwitchTo<MainBodyStateOneD>();
				break;
			}
			
			case State.TwoD:
			{
				// The 2D phase enters a transition state first, which switches to the 2D state
				// once the sphere reaches minRadius.
				sm.SwitchTo<MainBodyStateOne_Two>();
				break;
			}

			case State.ThreeD:
			{
				sm.SwitchTo<MainBodyStateThreeD>();
				break;
			}
		}
	}

	public void MoveSelf(float speed)
	{
		transform.Translate(Vector2.right * speed * Time.deltaTime);
	}

	/// <summary>
	/// Rotates about the local x axis, the direction of travel, so a sphere offset along local z
	/// circles the path.
	/// </summary>
	public void RotateSelf(float speed)
	{
		transform.Rotate(Vector2.right * speed * Time.deltaTime);	
	}


	public enum State
	{
		OneD,
		TwoD,
		ThreeD
	}

}
