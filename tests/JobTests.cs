/*
 * Drives the example's Game through typed frame lines and checks the results in the scene, in the
 * editor's Savedata and in the save file. Each test gets a new temporary working folder and a new
 * Game, whose constructor clears the shared scene and input. A key counts as pressed only on the
 * first frame it is held, so the tests put an empty line, or a line without that key, between
 * repeated presses of the same key.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state, and the native list and save file are per process and folder.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example's scene in a folder of its own and types lines into it, one a frame.
/// </summary>
public class JobTests
{
    Game game;

    public JobTests()
    {
        // The tests reach savedata.txt by relative path, so each test's own folder keeps one
        // test's save away from another's.
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
        game = new Game();
    }

    void type(params string[] lines)
    {
        foreach (string line in lines)
        {
            game.frame(line);
        }
    }

    static GameObject find(string name)
    {
        return GameObject.Find(name);
    }

    static Savedata editor
    {
        // Looked up on each use, so after a new Game it gives the new scene's editor.
        get { return find("Editor").GetComponent<Savedata>(); }
    }

    static void near(float x, float y, float z, Vector3 v)
    {
        // Precision 3 rounds both values to three decimals before comparing, which absorbs float
        // error.
        Assert.Equal(x, v.x, 3);
        Assert.Equal(y, v.y, 3);
        Assert.Equal(z, v.z, 3);
    }

    [Fact]
    public void keysAndButtonsPickTheTypeToPlace()
    {
        type("2");
        Assert.Equal(1, editor.CurrentObj);
        Assert.Equal(1, editor.tempObj);
        Assert.Null(find("New Game Object"));
        // With orthographicSize 5 a pixel is 10 / 500 = 0.02 units, so screen (600, 300) maps to
        // (100 × 0.02, 50 × 0.02) = (2, 1) around the camera at the origin. The empty frame runs
        // Update once more after the press.
        type("mouse 600 300 press loadSphere", "");
        Assert.Equal(2, editor.CurrentObj);
        Assert.Null(find("Cube(Clone)"));
        Assert.Same(editor.holder, find("Sphere(Clone)"));
        near(2, 1, 0, editor.holder.transform.position);
    }

    [Fact]
    public void heldObjectTurnsAndResizes()
    {
        type("1", "d", "d", "a", "a", "a", "w", "w", "s");
        near(0, 0, 359, editor.holder.transform.eulerAngles);
        near(1.089f, 1.089f, 1.089f, editor.holder.transform.localScale);
        // Back from play mode, with the preview dropped.
        type("tab", "", "tab", "d w m");
        Assert.True(File.Exists("savedata.txt"));
    }

    [Fact]
    public void placingSendsTheObjectAndNamesSpawns()
    {
        // Screen x 400 maps to (400 - 500) × 0.02 = -2. The empty frame releases the mouse, so the
        // second "left" counts as a new click, which gives two spawns.
        type("5", "mouse 400 200", "left", "", "left");
        Assert.Equal(2, Savedata.getSize());
        Savedata.StupidObject placed = Savedata.returnObj(0);
        Assert.Equal(4, placed.Type);
        Assert.Equal(-2, placed.Position.x, 3);
        Assert.Equal(2, Savedata.numSpawns);
        Assert.NotNull(find("Spawn(0)"));
        Assert.NotNull(find("Spawn(1)"));
        Assert.Equal("Spawn(Clone)", editor.holder.name);
    }

    [Fact]
    public void saveWritesEveryPlacedObject()
    {
        // Both clicks land on screen (550, 300), which is world (1, 1); the "4" line, which has no
        // "left", releases the mouse between them.
        type("3", "mouse 550 300", "left", "4", "left", "m");
        Assert.Equal(new[] { "2 1 1 0 0 0 0 1 1 1", "3 1 1 0 0 0 0 1 1 1" }, File.ReadAllLines("savedata.txt"));
    }

    [Fact]
    public void loadBringsBackTheSavedLevel()
    {
        type("1", "mouse 600 300 d", "left", "5", "mouse 400 200 s", "left", "m");
        // A new Game in the same folder works as a restart: the scene and static state are
        // cleared, but savedata.txt stays for "n" to read.
        game = new Game();
        type("2", "n", "tab");
        Transform platform = find("Platform(Clone)").transform;
        near(2, 1, 0, platform.position);
        near(0, 0, 1, platform.eulerAngles);
        // Screen (400, 200) maps to (-2, -1).
        near(-2, -1, 0, find("Spawn(0)").transform.position);
        near(0.9f, 0.9f, 0.9f, find("Spawn(0)").transform.localScale);
        Assert.Equal(1, Savedata.numSpawns);
        Assert.Null(find("Cube(Clone)"));
    }

    [Fact]
    public void deleteRemovesTheSaveFile()
    {
        type("1", "left", "m", "b");
        Assert.False(File.Exists("savedata.txt"));
    }

    [Fact]
    public void modesSwitchByTabAndByTheModeButton()
    {
        type("3", "tab", "");
        Text label = GameObject.FindGameObjectWithTag("GameStateIndicator").GetComponent<Text>();
        Assert.Equal("Player Mode", label.text);
        Assert.Equal("Player Mode", find("Mode Text").GetComponent<Text>().text);
        Assert.Equal(0.994f, label.color.a, 3);
        Assert.Equal(Color.green.g, find("switchStates").GetComponent<Image>().color.g);
        Assert.Null(find("loadCube"));
        Assert.Equal(-1, editor.CurrentObj);
        Assert.DoesNotContain(editor.holder, GameObject.scene);
        // 120 frames of 0.02 seconds make 2.4 seconds of game time.
        for (int i = 0; i < 120; i++)
        {
            type("");
        }
        Assert.Equal(0.4f, label.color.a, 3);
        Assert.Equal(0.4f, find("Mode Text").GetComponent<Text>().color.a, 3);

        find("Player").GetComponent<Rigidbody>().velocity = new Vector3(1, 2, 0);
        // The press runs after Update, so the empty frame runs Update once more after it.
        type("press switchStates", "");
        Assert.Equal("Edit Mode", label.text);
        Assert.Equal(Color.red, label.color);
        Assert.NotNull(find("loadCube"));
        near(0, 0.5647713f, 0, find("Player").transform.position);
        near(0, 0, 0, find("Player").GetComponent<Rigidbody>().velocity);
        Assert.False(find("Player").GetComponent<Rigidbody>().useGravity);
    }

    [Fact]
    public void deselectThenKeepTheObject()
    {
        type("3", "press deSelect", "left");
        Assert.Equal(-1, editor.CurrentObj);
        Assert.Equal(0, Savedata.getSize());
        type("press keepObject", "left");
        Assert.Equal(2, editor.CurrentObj);
        Assert.Equal(1, Savedata.getSize());
        // Back from play mode there is no preview left to place.
        type("tab", "", "tab", "press keepObject", "left");
        Assert.Equal(1, Savedata.getSize());
    }

    [Fact]
    public void cameraDragsFollowsZoomsAndResetsInPlay()
    {
        Transform camera = find("Main Camera").transform;
        type("right mousex -1", "right mousex -1", "right mousex 1");
        near(0.2f, 0, -10, camera.position);
        // Two steps of wheel -1 take the size from 5 to 7.
        type("wheel -1", "wheel -1", "f");
        Assert.Equal(7, Camera.main.orthographicSize);
        near(0, 0.565f, -10, camera.position);
        type("tab", "d", "");
        Assert.Equal(5, Camera.main.orthographicSize);
        near(0.05f, 0.565f, -10, camera.position);
    }

    [Fact]
    public void zoomStopsAtFiveAndTen()
    {
        // At 5, wheel 1 would go below 5, and seven steps of -1 would go past 10, so the sizes
        // checked are the two limits.
        type("wheel 1");
        Assert.Equal(5, Camera.main.orthographicSize);
        for (int i = 0; i < 7; i++)
        {
            type("wheel -1");
        }
        Assert.Equal(10, Camera.main.orthographicSize);
    }

    [Fact]
    public void playerMovesAndJumpsInPlayMode()
    {
        type("tab", "d", "d", "a", "w");
        Rigidbody body = find("Player").GetComponent<Rigidbody>();
        near(0.05f, 0.565f, 0, body.transform.position);
        near(0, 6, 0, body.velocity);
        Assert.True(body.useGravity);
    }

    [Fact]
    public void hazardSendsToTheActiveSpawn()
    {
        // Screen (600, 300) puts the spawn at (2, 1) and (700, 250) puts the hazard at (4, 0).
        // Touching the spawn in play mode makes it the one the hazard sends the player to.
        type("5", "mouse 600 300", "left", "4", "mouse 700 250", "left", "tab", "touch Spawn(0) Player");
        find("Player").GetComponent<Rigidbody>().velocity = new Vector3(0, -3, 0);
        type("touch Hazard(Clone) Player");
        near(2, 1, 0, find("Player").transform.position);
        near(0, 0, 0, find("Player").GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void hazardWithNoActiveSpawnSendsToTheStartPoint()
    {
        // With no spawn touched, the test expects the player left at (0, 0.57, 0) with its falling
        // velocity kept.
        type("5", "left", "4", "left", "tab", "d");
        find("Player").GetComponent<Rigidbody>().velocity = new Vector3(0, -3, 0);
        type("touch Hazard(Clone) Player");
        near(0, 0.57f, 0, find("Player").transform.position);
        near(0, -3, 0, find("Player").GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void checkpointsKeepOneSpawnActive()
    {
        // Both spawns sit at the same point; only the one touched last is expected to stay marked,
        // with the higher alpha.
        type("5", "left", "", "left", "tab", "touch Spawn(0) Player", "touch Spawn(1) Player");
        Assert.True(find("Spawn(1)").GetComponent<Spawns>().lastTouched);
        Assert.False(find("Spawn(0)").GetComponent<Spawns>().lastTouched);
        Assert.Equal(0.75f, find("Spawn(1)").GetComponent<Renderer>().material.color.a);
        Assert.Equal(0.25f, find("Spawn(0)").GetComponent<Renderer>().material.color.a);
    }

    [Fact]
    public void spawnIgnoresThePlayerInEditMode()
    {
        type("5", "left", "touch Spawn(0) Player");
        Assert.False(find("Spawn(0)").GetComponent<Spawns>().lastTouched);
    }

    [Fact]
    public void loadWithNoSaveFileBringsNothing()
    {
        type("1", "left", "n");
        Assert.Equal(0, Savedata.getSize());
        Assert.Equal(2, GameObject.scene.FindAll(o => o.name == "Platform(Clone)").Count);
    }

    [Fact]
    public void unknownTypeLoadsAsACube()
    {
        // Type 9 matches no known prefab; the test still expects its position and z angle to be
        // applied to a cube.
        File.WriteAllText("savedata.txt", "9 1 2 0 0 0 45 2 2 2\n");
        type("n");
        near(1, 2, 0, find("Cube(Clone)").transform.position);
        near(0, 0, 45, find("Cube(Clone)").transform.eulerAngles);
    }

    [Fact]
    public void hiddenButtonCannotBePressed()
    {
        // The tab hides the editor buttons, so press prints its message instead of calling
        // Buttons.loadCube.
        type("tab", "press loadCube");
        Assert.Equal(-1, editor.CurrentObj);
        Assert.Null(find("Cube(Clone)"));
    }
}
