using UnityEngine;

public class AppPauseEvent : MonoBehaviour 
{
	int enter = 1;
	
	/// <summary>
	/// Unity calls this on pause and on resume; the counter makes calls alternate between saving
	/// and loading.
	/// </summary>
	void OnApplicationPause()
	{
		  enter++;
            if (enter == 1)
            {
                GM.LoadPlayerDate();
                if (GameCtrl.self != null)
                {
                    GM.LoadBattleData();
                }
            }
            else if (enter > 1)
            {
                enter = 0;
                GM.SavePlayerData();
                if (GameCtrl.self != null)
                {
                    GM.SaveBattleData();
                }
            }
	}
}
