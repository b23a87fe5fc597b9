using UnityEngine;

/// <summary>
/// The scenes the game loads, registered by name with the engine stand-in.
/// </summary>
public static class Scenes {
    public static void Register() {
        Engine.RegisterScene("Menu", MenuScene.Build);
        Engine.RegisterScene(GM.LoadingName, Loading);
        for (int c = 1; c <= 6; c++) {
            for (int l = 1; l <= 5; l++) {
                string level = "InitLevel_" + c + "_" + l;
                Engine.RegisterScene(LevelScene.SceneOf(level), () => LevelScene.Build(level));
            }
        }
        Engine.RegisterScene("YoumiDemo", Demo);
    }

    /// <summary>
    /// The offer wall's test screen (YoumiDemo's buttons and labels) under a camera.
    /// </summary>
    static void Demo() {
        Make.Obj(null, "Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Make.Add<YoumiDemo>(null, "YoumiDemo");
    }

    /// <summary>
    /// The scene Loading: LoadScene goes on to GM.currentSceneName.
    /// </summary>
    static void Loading() {
        Make.Obj(null, "Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Make.Add<LoadScene>(null, "LoadScene");
    }
}
