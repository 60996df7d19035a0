/*
 * Menu with two buttons; each starts loading a named scene asynchronously and fades in a mask by
 * raising its alpha 16 per second, a loop that never exits on its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Initial_UI : MonoBehaviour
{
	public Button salt;

	public Button scheol;

	public Image mask;
	void Start()
	{
		salt.onClick.AddListener(() => 
		{
			SceneManager.LoadSceneAsync("OriginSalt");
			StartCoroutine(ShowMask());
		});

		scheol.onClick.AddListener(() => 
		{
			SceneManager.LoadSceneAsync("OriginScheol");
			StartCoroutine(ShowMask());
		});
	}

	IEnumerator ShowMask()
	{
		while(true)
		{
			Color cm = mask.color;
			cm.a += 16 * Time.deltaTime;
			mask.color = cm;
			yield return null;
		}
	}
}
