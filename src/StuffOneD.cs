using UnityEngine;

public class StuffOneD : MonoBehaviour
{
	/// <summary>
	/// Items that are never caught are removed after 10 seconds.
	/// </summary>
	void Start()
	{
		Destroy(gameObject, 10);
	}

	/// <summary>
	/// Only a collider tagged Sphere scores, then the burst plays and the item is destroyed.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Sphere"))
		{
			GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>().Score();

			var bpf = Instantiate(Resources.Load<GameObject>("Blast"));
			bpf.transform.position = transform.position;
			bpf.GetComponent<ParticleSystem>().Emit(50);
			Destroy(bpf, 2);
			Destroy(gameObject);
		}
	}
}
