// Plays the Unity player's part with blank art: builds the scenes, hands input lines to the scripts, prints the scene.
using System;
using System.Linq;
using System.Reflection;
using Levels;
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// These fields are filled each time scene 1 is built, so that Show can report the end screens,
    /// the coin text and the x5 button of the scene that is loaded now.
    /// </summary>
    private static GameObject winScreen, loseScreen, x5Btn;
    private static TMP_Text coinsText;

    public static void Main()
    {
        // A single stage object is shared as the prefab of every stage of every level, and it
        // carries one of each component that the stage scripts look up.
        var prefab = new GameObject("Stage", typeof(PlayableDirector), typeof(DirectorCommunicator), typeof(Animator), typeof(CharacterAnimationController));
        // Each entry in correctChoices becomes one stage whose sprites and clips are named by
        // level, stage (counted from 1) and button index. For example, NewLevel(1, 0, 1) gives two
        // stages with right answers 0 and 1, and their assets include L1S1btn0, L1S2clip1 and
        // L1intro.
        Level NewLevel(int number, params int[] correctChoices) => new Level
        {
            initClip = new PlayableAsset { name = $"L{number}intro" },
            stages = correctChoices.Select((choice, s) => new Stage
            {
                correctChoice = choice,
                btnImages = new[] { 0, 1 }.Select(i => new Sprite { name = $"L{number}S{s + 1}btn{i}" }).ToArray(),
                clips = new[] { 0, 1 }.Select(i => new PlayableAsset { name = $"L{number}S{s + 1}clip{i}" }).ToArray(),
            }).ToArray(),
            stagesPrefabs = correctChoices.Select(c => prefab).ToArray(),
        };
        // Level 1 has two stages with right answers 0 then 1, and level 2 has one stage with right
        // answer 1.
        Level[] levels = { NewLevel(1, 0, 1), NewLevel(2, 1) };
        // Index 0 builds the menu and index 1 builds the game scene; LoadScene runs the builder
        // and then Awake on every object it made.
        SceneManager.scenes = new Action[]
        {
            () => new GameObject("Menu", typeof(MenuController)),
            () =>
            {
                var buttons = new[] { 0, 1 }.Select(i => new GameObject($"Button{i}", typeof(Button), typeof(Image))).ToArray();
                var marks = new[] { 0, 1 }.Select(i => new GameObject($"Mark{i}", typeof(Image))).ToArray();
                winScreen = new GameObject("WinScreen");
                coinsText = new GameObject("Coins", typeof(TMP_Text)).GetComponent<TMP_Text>();
                x5Btn = new GameObject("X5", typeof(Button));
                loseScreen = new GameObject("LoseScreen");
                // Answer buttons, marks and both end screens start hidden, while the coin text and
                // the x5 button stay active.
                buttons.Concat(marks).Append(winScreen).Append(loseScreen).ToList().ForEach(o => o.SetActive(false));
                // The tag lets other scripts reach this object through GameObject.FindWithTag.
                var levelManager = new GameObject("LevelManager", typeof(LevelManager)) { tag = "LevelManager" }.GetComponent<LevelManager>();
                var fields = new (string, object)[]
                {
                    ("_levels", levels), ("Buttons", buttons), ("_answerImages", marks.Select(m => m.GetComponent<Image>()).ToArray()),
                    ("rightSprite", new Sprite { name = "right" }), ("wrongSprite", new Sprite { name = "wrong" }),
                    ("winScreen", winScreen), ("loseScreen", loseScreen), ("coinsText", coinsText), ("x5Btn", x5Btn),
                };
                foreach (var (field, value) in fields)
                {
                    // The serialized fields are private, so they are written by reflection. This
                    // happens inside the scene builder, so the values are in place before
                    // LoadScene calls Awake.
                    typeof(LevelManager).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(levelManager, value);
                }
            },
        };
        SceneManager.LoadScene(0);
        Show();
        string line;
        // Each line is a public method name followed by its arguments, separated by single spaces,
        // and the loop ends when input runs out.
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ');
            // Scripts are searched in scene order (objects in creation order, components in the
            // order given), and the last one that has a public method of that name is chosen.
            var script = Object.FindObjectsOfType<MonoBehaviour>().LastOrDefault(s => s.GetType().GetMethod(words[0]) != null);
            if (script == null)
            {
                Console.WriteLine($"no script has {words[0]}");
            }
            else
            {
                var method = script.GetType().GetMethod(words[0]);
                // Each following word is converted to the matching parameter's type, so
                // "MakeChoice 0" passes the int 0, and any extra words are ignored.
                method.Invoke(script, method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray());
            }
            // The state is printed after every line, including lines that matched no script.
            Show();
        }
    }

    private static void Show()
    {
        var shown = $"scene {SceneManager.GetActiveScene().buildIndex}";
        foreach (var director in Object.FindObjectsOfType<PlayableDirector>())
        {
            // A director with no clip playing prints an empty clip name, and an animator with no
            // trigger set prints "-".
            shown += $", clip {director.playing?.name}, trigger {director.GetComponent<Animator>().trigger ?? "-"}";
        }
        // Only active images are listed, so hidden buttons and marks leave no trace, and a button
        // that is not interactable is marked "locked".
        foreach (var image in Object.FindObjectsOfType<Image>().Where(i => i.gameObject.activeSelf))
        {
            shown += $", {image.gameObject.name} {image.sprite.name}" + (image.GetComponent<Button>()?.interactable == false ? " locked" : "");
        }
        // The end screens only exist in scene 1; the win screen adds the coin text, plus "x5"
        // while the x5 button is active.
        if (SceneManager.GetActiveScene().buildIndex == 1)
        {
            shown += (loseScreen.activeSelf ? ", lose" : "") + (winScreen.activeSelf ? $", win {coinsText.text}" + (x5Btn.activeSelf ? " x5" : "") : "");
        }
        Console.WriteLine(shown);
    }
}
