/*
 * One second after Start, loads the scene named by GM.currentSceneName.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour 
{
	// Use this for initialization
	void Start()
	{
		Init(1f);
	}

	public void Init(float waitTime) 
	{
		Invoke("GoToNextScene", waitTime);
	}
	
	void GoToNextScene () 
	{
		Debug.Log("scene");
		Application.LoadLevel(GM.currentSceneName);
	}
}
