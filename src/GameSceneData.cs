/// <summary>
/// Battle data, saved under PlayerPrefs "bd" by GM.SaveBattleData.
/// </summary>
[System.Serializable]
public class GameSceneData {
}
