/*
 * Drives a choice-based game of levels split into stages, reloading its own scene between stages.
 * Awake restores level, stage and coins from PlayerPrefs, spawns the stage prefab and plays the
 * level's intro clip on that prefab's PlayableDirector. MakeChoice sets the shared right flag.
 * ShowAnswer uses that flag to advance StageId and LevelId, and ShowFinalScreen uses it to pick
 * the win or lose screen. LoadNextLevel and Revive save StageId so that the reloaded scene resumes
 * at that stage.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Levels;

public class LevelManager : MonoBehaviour
{
    [SerializeField]
    private PlayableDirector _playableDirector;

    [SerializeField]
    private Level[] _levels;
    [SerializeField]
    private Image[] _answerImages;
    [SerializeField]
    private Sprite rightSprite;
    [SerializeField]
    private Sprite wrongSprite;
    [SerializeField]
    private GameObject winScreen;
    [SerializeField]
    private GameObject x5Btn;
    [SerializeField]
    private TMP_Text coinsText;
    [SerializeField]
    private GameObject loseScreen;
    public int LevelId { get; protected set; }
    public int StageId { get; protected set; }
    private int coins;
    [SerializeField]
    private GameObject[] Buttons;
    private bool right;

    private void Awake()
    {
        LevelId = PlayerPrefs.GetInt("LevelId", 0);
        StageId = PlayerPrefs.GetInt("StageId", 0);
        coins = PlayerPrefs.GetInt("Coins", 0);
        // Deleting the key right after reading it means a saved stage lasts for one load only; a
        // load not preceded by LoadNextLevel or Revive starts at stage 0.
        PlayerPrefs.DeleteKey("StageId");
        // stagesPrefabs is indexed with StageId, so a level needs one prefab for each entry in
        // stages.
        GameObject stageInstance = Instantiate(_levels[LevelId].stagesPrefabs[StageId]);
        _playableDirector = stageInstance.GetComponentInChildren<PlayableDirector>();
        _playableDirector.Stop();
        _playableDirector.Play(_levels[LevelId].initClip);
    }

    public void ShowButtons()
    {
        Stage stage = _levels[LevelId].stages[StageId];
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].GetComponent<Button>().interactable = true;
            // btnImages is indexed by button, so each stage needs at least as many sprites as
            // there are Buttons.
            Buttons[i].GetComponent<Image>().sprite = stage.btnImages[i];
            Buttons[i].SetActive(true);
        }
    }

    public void HideButton()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
            _answerImages[i].gameObject.SetActive(false);
        }
    }

    public void MakeChoice(int index)
    {
        // Disabling every button first stops a second click from playing another clip or flipping
        // right.
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].GetComponent<Button>().interactable = false;
        }
        Stage stage = _levels[LevelId].stages[StageId];
        if(stage.correctChoice == index)
        {
            right = true;
            Debug.Log("Right Choice");
        }
        else
        {
            right = false;
            Debug.Log("Wrong Choice");
        }
        _playableDirector.Play(stage.clips[index]);
    }

    public void ShowAnswer()
    {
        Stage stage = _levels[LevelId].stages[StageId];
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (stage.correctChoice == i)
            {
                _answerImages[i].sprite = rightSprite;
            }
            else
            {
                _answerImages[i].sprite = wrongSprite;
            }
            _answerImages[i].gameObject.SetActive(true);
        }
        if(right)
        {
            // Example: with three stages and StageId 2, a right answer moves to stage 0 of the
            // next level, and past the last level it wraps to level 0.
            if (StageId == _levels[LevelId].stages.Length - 1)
            {
                StageId = 0;
                LevelId++;
                if (LevelId > _levels.Length - 1)
                {
                    LevelId = 0;
                }

                // Only LevelId is saved here; StageId is saved just before a reload.
                PlayerPrefs.SetInt("LevelId", LevelId);
            }
            else
            {
                StageId++;
            }
        }
    }

    public void ShowWinScreen()
    {
        winScreen.SetActive(true);
        coins += 50;
        PlayerPrefs.SetInt("Coins", coins);
        coinsText.text = coins.ToString();
    }

    public void ShowLoseScreen()
    {
        loseScreen.SetActive(true);
    }

    public void ShowFinalScreen()
    {
        if(right)
            ShowWinScreen();
        else
            ShowLoseScreen();
    }

    public void LoadNextLevel()
    {
        PlayerPrefs.SetInt("StageId", StageId);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadScene(0);
    }

    public void Revive()
    {
        PlayerPrefs.SetInt("StageId", StageId);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void X5Coins()
    {
        // Adds 200 to a total that already includes the 50 from ShowWinScreen, then hides its
        // button so it can't be pressed again this load.
        coins += 200;
        x5Btn.SetActive(false);
        PlayerPrefs.SetInt("Coins", coins);
        coinsText.text = coins.ToString();
    }

    public void ReplayLevel()
    {
        StageId = 0;
        // Steps back one level, undoing the advance ShowAnswer makes after a final stage; from
        // level 0 it wraps to the last level.
        LevelId--;
        LevelId = LevelId < 0 ? _levels.Length - 1 : LevelId;
        PlayerPrefs.SetInt("LevelId", LevelId);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
