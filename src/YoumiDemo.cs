/*
 * Immediate-mode GUI test screen. Its fixed buttons call the wrapper's wall, spot ad and online
 * parameter functions, and its labels show the last parameter lookup and the points balance.
 */
using UnityEngine;
public class YoumiDemo : MonoBehaviour
{
	public string LabelText;
	public string onLineLabelText; 
	
	// Use this for initialization
	void Start()
	{
		// Points are read once at start and no button refreshes them, so the label keeps the start
		// value.
		UpdatePoints();
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	void OnGUI()
	{
		if( GUI.Button( new Rect( 20, 44, 120, 120 ), "init wall" ) )
		{
			KMYouMi.InitYouMiWall();
		}
		
		if( GUI.Button( new Rect( 200, 44, 120, 120 ), "show wall" ) )
		{
			KMYouMi.ShowYouMiWall();
		}
		
		if( GUI.Button( new Rect( 20, 200, 120, 120 ), "request spot ADs" ) )
		{
			KMYouMi.RequestSpotADs();
		}
		
		if( GUI.Button( new Rect( 200, 200, 120, 120 ), "show spot" ) )
		{
			KMYouMi.ShowSpot();
		}
		
		if( GUI.Button( new Rect( 20, 400, 120, 120 ), "onLine Parame" ) )
		{
			string onlineParam = KMYouMi.Onlineparame("testCh");
			// In the editor this shows "online parameter:NULL" from the wrapper's fallback.
			onLineLabelText = string.Format("online parameter:{0}",onlineParam);
		}	
		GUI.Label( new Rect( 200, 400, 320, 80 ), onLineLabelText );
		GUI.Label( new Rect( 20, 600, 120, 80 ), LabelText );
	}

	void UpdatePoints()
	{
		// Editor runs show "0 Points Remained".
		LabelText = string.Format( "{0} Points Remained", KMYouMi.PointsRemained() );
	}
}
