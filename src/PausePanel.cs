using UnityEngine;
using UnityEngine.SceneManagement;

public class PausePanel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void ShowPausePanel(){
		gameObject.SetActive (true);
	}
	public void Restart(){
		SceneManager.LoadScene ("Arcade");
	}
	public void MainMenu(){
		// Time scale is reset to 1 so the menu runs at normal speed.
		Time.timeScale = 1;
		SceneManager.LoadScene ("Main Menu");
	}
	public void Return(){
		gameObject.SetActive (false);
	}
}
