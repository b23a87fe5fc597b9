using UnityEngine;

public class CameraMove : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        Init();
	}
	
    void Init()
    {
        // Moves the camera back and forth along a path called "path" at linear speed, each pass
        // taking 240 seconds.
        iTween.MoveTo(gameObject, iTween.Hash("path",iTweenPath.GetPath("path"),"time",240f,"LoopType","pingPong","EaseType","linear"));
    }

	// Update is called once per frame
	void Update () {
	
	}
}
