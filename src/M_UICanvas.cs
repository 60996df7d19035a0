/*
 * In-game UI. It shows the music time every frame and keeps the score text and both scene buttons
 * hidden until GameManager calls Finish, which reveals them with the final score. Each button
 * loads its scene asynchronously and fades in the mask.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class M_UICanvas : MonoBehaviour
{
	public Text count;

	public Text bgmTimeTxt;

	public Button btnSalt;
	public Button btnScheol;

	public Image mask;

	GameManager gm;

	void Start()
	{
		gm = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameManager>();

		btnSalt.onClick.AddListener(() => 
		{
			SceneManager.LoadSceneAsync("OriginSalt");
			StartCoroutine(ShowMask());
		});

		btnScheol.onClick.AddListener(() => 
		{
			SceneManager.LoadSceneAsync("OriginScheol");
			StartCoroutine(ShowMask());
		});

		btnSalt.gameObject.SetActive(false);
		btnScheol.gameObject.SetActive(false);
		count.gameObject.SetActive(false);
	}

	/// <summary>
	/// The score is read once here, so hits after Finish do not change the shown count.
	/// </summary>
	public void Finish()
	{
		btnSalt.gameObject.SetActive(true);
		btnScheol.gameObject.SetActive(true);
		count.gameObject.SetActive(true);
		count.text = gm.GetScore().ToString();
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

	void Update()
	{
		bgmTimeTxt.text = gm.GetBGMTime().ToString();

	}
}
