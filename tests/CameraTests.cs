/*
 * Checks the main camera's mapping after one frame of a scene that holds only the camera. The test
 * expects world (21, 8.5) at the top right corner of the 800 by 600 screen, and the screen centre
 * to map back to the camera's (10.5, 3.5). That means a visible span of 21 by 10 world units.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CameraTests
{
    [Fact]
    public void CameraKeepsTheVisibleWidthAtAspectTimesTheHeight()
    {
        Engine.Reset();
        Screen.width = 800;
        Screen.height = 600;
        SceneManager.AddScene("CameraScene", () =>
        {
            var camera = new GameObject("Main Camera") { tag = "MainCamera" };
            camera.transform.position = new Vector3(10.5f, 3.5f, -10);
            camera.AddComponent<Camera>().orthographicSize = 5;
            camera.AddComponent<CameraScript>();
        });
        SceneManager.LoadScene("CameraScene");
        // This frame loads the pending scene and runs CameraScript's Awake, Start and Update
        // before the mapping is read.
        Engine.Frame(0.02f);

        Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(21, 8.5f, 0));
        Vector3 world = Camera.main.ScreenToWorldPoint(new Vector3(400, 300, 10));
        Assert.Equal(800, screen.x, 0.01f);
        Assert.Equal(600, screen.y, 0.01f);
        Assert.Equal(10.5f, world.x, 0.01f);
        Assert.Equal(3.5f, world.y, 0.01f);
    }
}
