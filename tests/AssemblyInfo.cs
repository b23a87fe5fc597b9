// GM, PlayerPrefs and the engine are static: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests {

    static class PrefsFile {

        // PlayerPrefs go to a file of the test run's own, not to the working directory.
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Init() {
            System.Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", System.IO.Path.GetTempFileName());
        }
    }
}
