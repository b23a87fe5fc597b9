/*
 * Holds the loading scene name and the horizontal x limits of the game and battle scenes.
 */
using UnityEngine;

public static class GlobalVar
{
    public static string LOADING_LEVEL_NAME = "Loading";
    public static float GAME_SCENE_XMIN = -2.5f;
    public static float GAME_SCENE_XMAX = 2.5f;

    public static float BATTLE_SCENE_XMIN = -2f;
    public static float BATTLE_SCENE_XMAX = 2f;
}
