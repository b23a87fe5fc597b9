using UnityEngine;

public class AppPauseEvent : MonoBehaviour 
{
	/// <summary>
	/// Unity calls this on pause and on resume; a pause saves and a resume loads.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
            if (!pause)
            {
                GM.LoadPlayerData();
                if (GameCtrl.self != null)
                {
                    GM.LoadBattleData();
                }
            }
            else
            {
                GM.SavePlayerData();
                if (GameCtrl.self != null)
                {
                    GM.SaveBattleData();
                }
            }
	}
}
