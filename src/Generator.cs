/*
 * Owns the generator state machine, built in Awake so GameManager can switch it in Start, and
 * holds the spawn data its states read.
 */
using UnityEngine.Assertions.Must;
using UnityEngine;

public class Generator : MonoBehaviour
{
	public StateMachine sm;

	[HideInInspector]
	public Transform player;

	[Header("1D")]
	public float[] stuffSpawnTime;

	[Header("2D")]
	public Spawn2D[] stuffSpawn2D;


	void Awake()
	{
		sm = new StateMachine(this);
	}

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void Update()
	{
		sm.Update();
	}

	[System.Serializable]
	public struct Spawn2D
	{
		public float time;
		public float yAxis;
	}
}
