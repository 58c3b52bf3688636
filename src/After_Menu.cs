/*
 * Runs the ready-screen countdown and scene change. Start finds the After_Menu_Controller and
 * disables the global parameter trigger on "MainThemeParamter". Once the controller's ready count
 * equals the player count, Update shows the counter light and accumulates time. When the countdown
 * runs out, it re-enables the trigger, starts the fade and schedules LoadNextLvl 3.3 seconds
 * later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using FMODUnity;
using FMOD.Studio;

public class After_Menu : MonoBehaviour {

	After_Menu_Controller aftercontroller;

	public bool[] playerReadyArray;
	public float delayBetweenScenes = 1.5f;
	public bool countdownToStart;
	public Text countdown;
	public GameObject counterLight;
	private float countdownTime = 1;
	private float countdownCount;
	private bool nextLvlInvoked;
	public Animator FadePanelAnim;
	


	// Use this for initialization
	void Start () {
		aftercontroller = FindObjectOfType<After_Menu_Controller> ();
		// Four slots, one per joystick; After_Menu_Controller sets them by index.
		playerReadyArray = new bool[4];


		GameObject.Find ("MainThemeParamter").GetComponent<StudioGlobalParameterTrigger> ().enabled = false;

	}

	// Update is called once per frame
	void Update () {
		if (aftercontroller.doYouWantToStartCounter == GameManager.player.Count) {
			countdownToStart = true;
		}

		if (countdownToStart) {
			StartCoroutine (WaitforCountdown ());
			countdownCount += Time.deltaTime;
			counterLight.SetActive (true);
		}

		 // With countdownTime 1, this fires about one second after every player is ready;
		 // nextLvlInvoked keeps the fade and Invoke to a single run.
		 if (countdownTime - countdownCount <= 0 && !nextLvlInvoked) {


			GameObject.Find ("MainThemeParamter").GetComponent<StudioGlobalParameterTrigger> ().enabled = true;

			FadePanelAnim.SetBool ("isReady", true);
			Invoke ("LoadNextLvl", 3.3f);
			nextLvlInvoked = true;


		
		}
	}

	public void LoadNextLvl() {
		GameManager.startedFirstTime = true;
		GameManager.spielbrett ();
	}

	IEnumerator WaitforCountdown() {
		yield return new WaitForSeconds (1);

	}
}
