/*
 * Destroys itself after 10 seconds. When the sphere enters its trigger, it adds a point, spawns a
 * 50-particle blast that is removed after 2 seconds, and destroys itself.
 */
using UnityEngine;

public class StuffOneD : MonoBehaviour
{
	void Start()
	{
		Destroy(gameObject, 10);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Sphere"))
		{
			GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>().Score();

			var blast = Instantiate(Resources.Load<GameObject>("Blast"));
			blast.transform.position = transform.position;
			blast.GetComponent<ParticleSystem>().Emit(50);
			Destroy(blast, 2);
			Destroy(gameObject);
		}
	}
}
