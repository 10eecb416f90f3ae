/*
 * Runs each job as typed commands through Program.Run and then checks the scene that the static
 * Engine holds. The constructor calls Program.Start before every test, which rebuilds the prefabs
 * and the scenes and opens the options from nothing. Type captures what the commands print. Find,
 * Angles and Blocks read positions, label texts and block layouts straight from Engine.objects.
 * Screen points in the commands are pixels on the 1050 by 500 screen that Engine.Reset sets.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each job as a user types it into the example.
public class JobTests
{
    /// <summary>
    /// Medium 2 is set to 1 and media 3 and 4 to 8, while medium 1 keeps its starting value; the
    /// first data row of the layout test expects just an Air block and a Glass block from this
    /// choice.
    /// </summary>
    static readonly string[] AirAndGlass = { "select 2 1", "select 3 8", "select 4 8", "press Start" };

    /// <summary>
    /// xUnit makes a new instance for each test, so every test starts with a reset engine and the
    /// options scene loaded.
    /// </summary>
    public JobTests() => Program.Start();

    // Runs the commands and returns what they printed.
    static string Type(params string[] lines)
    {
        var output = new StringWriter();
        // Console output is redirected for the rest of the test run and is not restored, so each
        // call collects only its own lines.
        Console.SetOut(output);
        foreach (string line in lines)
            Program.Run(line);
        return output.ToString();
    }

    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test at once.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.First(o => o.name == name);

    static void AssertAt(float x, float y, Vector3 position)
    {
        Assert.Equal(x, position.x, 0.01f);
        Assert.Equal(y, position.y, 0.01f);
    }

    /// <summary>
    /// The medium copy has no TextMesh of its own, so index 2 is its third label, Label3.
    /// </summary>
    static string Angles(string medium) => Find(medium).GetComponentsInChildren<TextMesh>()[2].text;

    // The media blocks, each as its name, centre x and width.
    static string Blocks() => string.Join(", ", Engine.objects.Where(o => o.transform.localScale.y == 7)
        .Select(o => string.Create(CultureInfo.InvariantCulture, $"{o.name} {o.transform.position.x} {o.transform.localScale.x}")));

    [Theory]
    [InlineData("1 8 8", "Air(Clone) 7 7, Glass(Clone) 14 7")]
    [InlineData("1 2 8", "Air(Clone) 4 6, Glass(Clone) 10 6, Water(Clone) 16 6")]
    [InlineData("0 0 0", "Air(Clone) 2.5 5, Air(Clone) 7.5 5, Air(Clone) 12.5 5, Air(Clone) 17.5 5")]
    public void OptionsLayTheChosenMediaSideBySide(string media2To4, string blocks)
    {
        string[] media = media2To4.Split(' ');
        Type("select 2 " + media[0], "select 3 " + media[1], "select 4 " + media[2], "press Start");
        Assert.Equal("RefractionScene", SceneManager.activeSceneName);
        Assert.Equal(blocks, Blocks());
        Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Placeholder") && o.activeSelf);
    }

    [Fact]
    public void ClickOnTheBoundaryBendsTheRayBySnellsLaw()
    {
        Type(AirAndGlass);
        Assert.Contains("Label (175, 425, 20, 0) \" 17\"", Type("click 525 250", "show"));
        Assert.Equal("Exit Angle = 17", Angles("Air(Clone)"));
        Assert.Equal("Entry Angle = 17", Angles("Glass(Clone)"));
        // 200 frames at 0.02 seconds each let 4 seconds pass, and no handler may print an
        // exception in that time.
        Assert.DoesNotContain("Exception", Type("frames 200"));
        AssertAt(17.5f, 5.655f, Find("Ray").transform.position);
        // Two copies of the line prefab are expected after the ray crosses the boundary.
        Assert.Equal(2, Engine.objects.Count(o => o.name == "Line(Clone)"));
    }

    [Fact]
    public void ThreeMediaRayRisesInEachMediumByItsOwnAngle()
    {
        Type("select 2 1", "select 3 2", "select 4 8", "press Start");
        string output = Type("click 350 225", "frames 200");
        // ElementAt(1) is the second line made, because Engine.objects keeps creation order.
        AssertAt(13, 4.847f, Engine.objects.Where(o => o.name == "Line(Clone)").ElementAt(1).transform.position);
        AssertAt(19, 6.989f, Find("Ray").transform.position);
        Assert.DoesNotContain("Exception", output);
    }

    [Fact]
    public void ClickAwayFromTheBoundaryOpensTheErrorPanelUntilOk()
    {
        Type(AirAndGlass);
        // This click is away from the boundary; after OK, a click on the boundary must still work.
        Type("click 250 325");
        Assert.True(Find("ErrorPanel").activeSelf);
        Type("press OK");
        Assert.False(Find("ErrorPanel").activeSelf);
        Type("click 525 250");
        Assert.Equal("Exit Angle = 17", Angles("Air(Clone)"));
        // Reset reloads the scene, and the click afterwards must not reopen the error panel.
        Type("press Reset", "click 950 475");
        Assert.False(Find("ErrorPanel").activeSelf);
    }

    [Fact]
    public void RayLeavingTheViewOpensTheOutOfBoundsPanelAndStops()
    {
        Type(AirAndGlass);
        Type("click 525 425", "frames 200");
        Assert.True(Find("OutOfBoundsPanel").activeSelf);
        Vector3 stopped = Find("Ray").transform.position;
        Type("frames 10");
        // Once stopped, the ray stays put through 10 more frames.
        AssertAt(stopped.x, stopped.y, Find("Ray").transform.position);
        // Glass into air past the critical angle: total internal reflection
        Type("press Back", "select 1 1", "select 2 0", "select 3 8", "select 4 8", "press Start", "click 525 400", "frames 200");
        Assert.True(Find("OutOfBoundsPanel").activeSelf);
        AssertAt(3.5f, 0, Find("Ray").transform.position);
    }

    [Fact]
    public void BackOffersTheOptionsAgainAndResetReloads()
    {
        Type(AirAndGlass);
        Type("press Back");
        Assert.Equal("OptionsScene", SceneManager.activeSceneName);
        Type("select 1 2", "select 2 3", "select 3 8", "select 4 8", "press Start");
        Assert.Equal("Water(Clone) 7 7, Oil(Clone) 14 7", Blocks());
        Type("click 525 250", "frames 10", "press Reset");
        AssertAt(3.5f, 0, Find("Ray").transform.position);
        // After the reload, the Water block's third label is empty again.
        Assert.Equal("", Angles("Water(Clone)"));
    }

    [Fact]
    public void TutorialStepsThroughItsTextsThenReturns()
    {
        Type("press Tutorial");
        Assert.Equal("RefractionTutorialScene", SceneManager.activeSceneName);
        // Steps 0 to 6 take seven presses of Next, and the last one returns to the options scene.
        for (int step = 0; step <= 6; step++)
        {
            // Exactly one enabled Text is expected at each step, and its name is Text followed by
            // the step number.
            Assert.Equal("Text" + step, string.Join(",", Engine.objects.Where(o => o.GetComponent<Text>()?.enabled == true).Select(o => o.name)));
            Assert.Equal(step >= 1 && step < 4, Find("ButtonPanel").activeSelf);
            Assert.Equal(step < 4, Find("Panel").activeSelf);
            Assert.Equal(step >= 4, Find("InteractionPanel").activeSelf);
            Type("press Next");
        }
        Assert.Equal("OptionsScene", SceneManager.activeSceneName);
    }

    [Fact]
    public void DragMovesTheObjectOntoTheBoundary()
    {
        Type("press Tutorial");
        string output = Type("drag 150 475 250 475");
        AssertAt(5, 8, Find("Draggable").transform.position);
        // Debug.Log writes to the console here, so whatever the scene logs during the drag shows
        // up in the captured output.
        Assert.Contains("HOBBBBAAAA LAALAAA", output);
    }
}
