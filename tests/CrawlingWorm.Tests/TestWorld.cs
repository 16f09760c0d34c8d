// Shared by the test files: one world at a time (the stand-in and the singletons are static).
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public static class TestWorld
{
    public static IPrefsManage Prefs { get { return ManageTemplate<IPrefsManage>.Instance; } }

    /// <summary>A fresh world (first-run data saved by scene 0), the menu reached, then the game scene loaded
    /// and one frame run. (Loading scene 2 from scene 0 lets Main's pending menu load replace it.)</summary>
    public static void GameScene()
    {
        Host.Boot();
        // Waits for the menu (build index 1), but stops after 600 frames so a boot that never
        // reaches it cannot hang the test.
        for (int i = 0; i < 600 && SceneManager.GetActiveScene().buildIndex != 1; i++) StandIn.Frame();
        SceneManager.LoadScene(2);
        StandIn.Frame();
    }

    /// <summary>Frames for that long, calling each after every frame.</summary>
    public static void Frames(float seconds, System.Action each)
    {
        // Counts 60 frames per second, rounded up: 0.5 s gives 30 frames, 0.01 s gives 1, and zero
        // gives none.
        for (int i = 0; i < (int)System.Math.Ceiling(seconds * 60f); i++)
        {
            StandIn.Frame();
            each();
        }
    }
}
