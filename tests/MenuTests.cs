/*
 * Drives the menu through Engine.Frame with the same lines Program reads, and asserts on the
 * scene, the shown panels, the stored PlayerPrefs, the sounding clips and the button colours. Menu
 * brings a fresh engine to Level1 with one key frame, and Logged captures what a single frame
 * writes to the console. PlayerPrefs values carry over from test to test, and entering the menu is
 * expected to reset them, which the third test checks.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// PlayerPrefs, Input and SceneManager are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    /// <summary>
    /// The key frame lets the title script request Level1, which loads within that same Frame, so
    /// buttons 1 to 19 exist and have already run Start.
    /// </summary>
    static Engine Menu()
    {
        var engine = new Engine();
        engine.Frame("key");
        return engine;
    }

    /// <summary>
    /// Swaps Console.Out for one frame so that Debug.Log output is captured; the status Frame
    /// returns is not written, and finally restores the console even if Frame throws.
    /// </summary>
    static string Logged(Engine engine, string line)
    {
        var output = new StringWriter();
        TextWriter before = Console.Out;
        Console.SetOut(output);
        try { engine.Frame(line); }
        finally { Console.SetOut(before); }
        return output.ToString();
    }

    [Fact]
    public void AKeyOnTheTitleScreenLoadsTheMenu()
    {
        var engine = new Engine();
        engine.Frame("key");
        Assert.Equal("Level1", engine.scene);
    }

    [Fact]
    public void AFrameWithNoKeyLoadsNothing()
    {
        var engine = new Engine();
        // With no key down, the title script requests no scene.
        engine.Frame("frame");
        Assert.Equal("Title", engine.scene);
    }

    [Fact]
    public void EnteringTheMenuResetsTheChoicesStartsMainmusicAndSetsNormalColor()
    {
        // Non-default values are set first, so the asserts below prove a reset rather than values
        // that were never stored.
        PlayerPrefs.SetInt("tiempo", 15);
        PlayerPrefs.SetInt("isla", 3);
        PlayerPrefs.SetString("audio", "zenmeditation");
        Engine engine = Menu();
        Assert.Equal(5, PlayerPrefs.GetInt("tiempo"));
        Assert.Equal(1, PlayerPrefs.GetInt("isla"));
        Assert.Equal("painrelief", PlayerPrefs.GetString("audio"));
        // 1-18 stop Audio1 before mainmusic, 19 does not: two mainmusic in all.
        Assert.Equal("mainmusic+mainmusic", Engine.Sounding(engine.buttons[1].Audio1));
        // Text colours start at default(Color), so this shows that each button's Start set
        // NormalColor.
        Assert.All(engine.buttons.Values, button => Assert.Equal(button.NormalColor, button.Texto.color));
    }

    [Fact]
    public void OnlyButton19sStartLeavesWhatAudio1Sounds()
    {
        Engine engine = Menu();
        // All buttons share one Audio1, so entering 11 leaves uno playing, button 19's Start adds
        // mainmusic after it, and 18's Start stops it first.
        engine.Frame("enter 11");
        Engine.Call(engine.buttons[19], "Start");
        Assert.Equal("uno+mainmusic", Engine.Sounding(engine.buttons[19].Audio1));
        Engine.Call(engine.buttons[18], "Start");
        Assert.Equal("mainmusic", Engine.Sounding(engine.buttons[18].Audio1));
    }

    [Fact]
    public void GazeOnATrackButtonPreviewsItsTrackAndLeavingBringsMainmusicBack()
    {
        Engine engine = Menu();
        // Indexed by number minus 11: button 11 previews uno and button 17 previews siete.
        string[] previews = { "uno", "dos", "tres", "cuatro", "cinco", "seis", "siete" };
        for (int number = 11; number <= 17; number++)
        {
            VRButton button = engine.buttons[number];
            engine.Frame("enter " + number);
            Assert.Equal(previews[number - 11], Engine.Sounding(button.Audio1));
            // EndsWith is used because Audio2 may still list pasar from earlier iterations.
            Assert.EndsWith("pasar", Engine.Sounding(button.Audio2));
            Assert.Equal(button.Highlight, button.Texto.color);
            engine.Frame("exit " + number);
            Assert.Equal("mainmusic", Engine.Sounding(button.Audio1));
            Assert.Equal(button.NormalColor, button.Texto.color);
        }
    }

    [Fact]
    public void GazeOnAButtonOutside11To17LeavesAudio1AsItWas()
    {
        Engine engine = Menu();
        VRButton button = engine.buttons[5];
        engine.Frame("enter 5");
        Assert.Equal("mainmusic+mainmusic", Engine.Sounding(button.Audio1));
        Assert.Equal("pasar", Engine.Sounding(button.Audio2));
        Assert.Equal(button.Highlight, button.Texto.color);
        engine.Frame("exit 5");
        Assert.Equal("mainmusic+mainmusic", Engine.Sounding(button.Audio1));
        Assert.Equal(button.NormalColor, button.Texto.color);
    }

    [Fact]
    public void EachPanelButtonShowsItsPanelAndHidesTheRest()
    {
        Engine engine = Menu();
        // Frame does not check which panel is shown, so each click works from the panel that the
        // previous click left.
        foreach (var (number, panel) in new[] { (1, "submenu"), (2, "meditationTime"), (6, "Islands"), (10, "sounds") })
        {
            engine.Frame("click " + number);
            Assert.Equal(panel, engine.Shown());
        }
    }

    [Fact]
    public void ChoosingATimeStoresLogsItAndShowsSubmenu()
    {
        Engine engine = Menu();
        // Pairs a button with the time it stores; 3 comes last because entering the menu already
        // stores 5.
        foreach (var (number, tiempo) in new[] { (4, 10), (5, 15), (3, 5) })
        {
            engine.Frame("click 2");
            // Debug.Log writes through Console.WriteLine, hence the trailing newline.
            Assert.Equal("Se ha guardado " + tiempo + Environment.NewLine, Logged(engine, "click " + number));
            Assert.Equal(tiempo, PlayerPrefs.GetInt("tiempo"));
            Assert.Equal("submenu", engine.Shown());
        }
    }

    [Fact]
    public void ChoosingAnIslandStoresLogsItAndShowsSubmenu()
    {
        Engine engine = Menu();
        // Button 7 comes last, as 1 is the island already stored on entering the menu.
        foreach (var (number, isla) in new[] { (8, 2), (9, 3), (7, 1) })
        {
            engine.Frame("click 6");
            Assert.Equal("Se ha guardado " + isla + Environment.NewLine, Logged(engine, "click " + number));
            Assert.Equal(isla, PlayerPrefs.GetInt("isla"));
            Assert.Equal("submenu", engine.Shown());
        }
    }

    [Fact]
    public void ChoosingATrackAfterItsPreviewStoresLogsItAndPutsMainmusicBack()
    {
        Engine engine = Menu();
        string[] tracks = { "painrelief", "depressionrelief", "relaxingmeditation", "shamanicmeditation", "sofeggioscale", "yogameditation", "zenmeditation" };
        // 11 last, as entering the menu already stores painrelief.
        foreach (int number in new[] { 12, 13, 14, 15, 16, 17, 11 })
        {
            engine.Frame("click 10");
            // The preview puts the track on Audio1, so choosing it must bring mainmusic back on
            // its own.
            engine.Frame("enter " + number);
            Assert.Equal("Se ha guardado " + tracks[number - 11] + Environment.NewLine, Logged(engine, "click " + number));
            Assert.Equal(tracks[number - 11], PlayerPrefs.GetString("audio"));
            Assert.Equal("submenu", engine.Shown());
            Assert.Equal("mainmusic", Engine.Sounding(engine.buttons[number].Audio1));
        }
    }

    [Fact]
    public void LeavingTheMenuLoadsMainOrTheTitleScreen()
    {
        Engine engine = Menu();
        VRButton button = engine.buttons[18];
        // Entering first highlights the text, so the check below shows that the click restored it.
        engine.Frame("enter 18");
        engine.Frame("click 18");
        // Main builds no scripts, but the button kept from Level1 still holds its sources.
        Assert.Equal("Main", engine.scene);
        Assert.Equal(button.NormalColor, button.Texto.color);
        Assert.Equal("click", Engine.Sounding(button.Audio2));

        engine = Menu();
        // Button 19 returns to Title, and a key there builds Level1 again.
        engine.Frame("click 19");
        Assert.Equal("Title", engine.scene);
        engine.Frame("key");
        Assert.Equal("Level1", engine.scene);
    }

    [Fact]
    public void AButtonOutside1To19OnlyResetsItsTextAndPlaysClick()
    {
        Engine engine = Menu();
        // Added after Load: it is wired from named, but its Start is never called here.
        VRButton button = engine.AddButton(20);
        // Showing Islands first lets the test confirm that clicking 20 changes no panel.
        engine.Frame("click 6");
        engine.Frame("enter 20");
        Assert.Equal(button.Highlight, button.Texto.color);
        engine.Frame("click 20");
        Assert.Equal(button.NormalColor, button.Texto.color);
        Assert.Equal("click", Engine.Sounding(button.Audio2));
        Assert.Equal("mainmusic+mainmusic", Engine.Sounding(button.Audio1));
        Assert.Equal("Islands", engine.Shown());
        Assert.Equal("Level1", engine.scene);
        // All three stay at the values stored on entering the menu.
        Assert.Equal((5, 1, "painrelief"), (PlayerPrefs.GetInt("tiempo"), PlayerPrefs.GetInt("isla"), PlayerPrefs.GetString("audio")));
    }
}
