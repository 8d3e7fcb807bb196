/*
 * These tests drive Program.Main with scripted command lines and check the end of its printed
 * output. The cases cover right and wrong choices, answer marks, the win and lose screens, the
 * coin multiplier, moving between levels, revival, replay, the menu and animation triggers.
 * Because Show prints after every command, each case only checks the final lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests
{
    /// <summary>
    /// Start reaches level 1's first pair of buttons, Right answers stage 1 correctly with choice
    /// 0, and Level1Won also answers stage 2 with choice 1, which finishes level 1.
    /// </summary>
    private const string Start = "StartGame;ShowButtons;";
    private const string Right = Start + "MakeChoice 0;ShowAnswer;";
    private const string Level1Won = Right + "ShowButtons;MakeChoice 1;ShowAnswer;";

    private static string Run(string lines)
    {
        // PlayerPrefs is static and persists across runs in the same process, so it is cleared to
        // keep one case from seeing values stored by another.
        PlayerPrefs.DeleteAll();
        var output = new StringWriter();
        // Each semicolon becomes a line break, so every command is read as one input line, and the
        // end of the string ends Main's loop.
        Console.SetIn(new StringReader(lines.Replace(';', '\n')));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().TrimEnd();
    }

    /// <summary>
    /// The expected text "win 50 x5" becomes "win 250" after X5Coins, which is five times 50. The
    /// first case expects an error because ShowButtons exists on no script in the menu scene.
    /// </summary>
    [Theory]
    [InlineData("StartGame", "scene 1, clip L1intro, trigger -")]
    [InlineData(Start, "Button0 L1S1btn0, Button1 L1S1btn1")]
    [InlineData(Start + "MakeChoice 0", "Right Choice\nscene 1, clip L1S1clip0, trigger -, Button0 L1S1btn0 locked, Button1 L1S1btn1 locked")]
    [InlineData(Start + "MakeChoice 1", "Wrong Choice\nscene 1, clip L1S1clip1, trigger -, Button0 L1S1btn0 locked, Button1 L1S1btn1 locked")]
    [InlineData(Right + "HideButton", "clip L1S1clip0, trigger -")]
    [InlineData(Right + "ShowButtons", "Button0 L1S2btn0, Button1 L1S2btn1, Mark0 right, Mark1 wrong")]
    [InlineData(Start + "MakeChoice 1;ShowAnswer;ShowButtons", "Button0 L1S1btn0, Button1 L1S1btn1, Mark0 right, Mark1 wrong")]
    [InlineData(Right + "ShowFinalScreen", "Mark1 wrong, win 50 x5")]
    [InlineData(Start + "MakeChoice 1;ShowAnswer;ShowFinalScreen", "Mark1 wrong, lose")]
    [InlineData(Right + "ShowFinalScreen;X5Coins", "win 250")]
    [InlineData(Right + "LoadNextLevel;ShowButtons", "clip L1intro, trigger -, Button0 L1S2btn0, Button1 L1S2btn1")]
    [InlineData(Level1Won + "LoadNextLevel", "scene 1, clip L2intro, trigger -")]
    [InlineData(Level1Won + "LoadNextLevel;ShowButtons;MakeChoice 1;ShowAnswer;LoadNextLevel", "scene 1, clip L1intro, trigger -")]
    [InlineData(Right + "ShowButtons;MakeChoice 0;ShowAnswer;ShowFinalScreen;Revive;ShowButtons", "clip L1intro, trigger -, Button0 L1S2btn0, Button1 L1S2btn1")]
    [InlineData(Level1Won + "ShowFinalScreen;ReplayLevel", "scene 1, clip L1intro, trigger -")]
    [InlineData(Level1Won + "LoadNextLevel;ShowButtons;MakeChoice 1;ShowAnswer;ShowFinalScreen;ReplayLevel", "scene 1, clip L2intro, trigger -")]
    [InlineData("StartGame;LoadMainMenu", "scene 1, clip L1intro, trigger -\nscene 0")]
    [InlineData("StartGame;PlayAnimation Happy", "trigger Happy")]
    [InlineData("StartGame;PlayObjectAnimation", "trigger Animate")]
    [InlineData("StartGame;TurnOffObjectAnimation", "trigger Empty")]
    [InlineData("ShowButtons;StartGame", "no script has ShowButtons\nscene 0\nscene 1, clip L1intro, trigger -")]
    public void Job(string lines, string shown)
    {
        // EndsWith only checks the tail of the output, so the earlier prints that Show makes after
        // each command do not affect the result.
        Assert.EndsWith(shown, Run(lines));
    }
}
