using UnityEngine;

/// <summary>
/// The scenes the game loads, registered by name with the engine stand-in.
/// </summary>
public static class Scenes {
    public static void Register() {
        Engine.RegisterScene("Menu", MenuScene.Build);
        Engine.RegisterScene(GM.LoadingName, Loading);
        Engine.RegisterScene(LevelScene.Name, LevelScene.Build);
    }

    /// <summary>
    /// The scene Loading: LoadScene goes on to GM.currentSceneName.
    /// </summary>
    static void Loading() {
        Make.Obj(null, "Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
        Make.Add<LoadScene>(null, "LoadScene");
    }
}
