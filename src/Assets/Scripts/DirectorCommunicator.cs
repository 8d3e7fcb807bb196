/*
 * Forwards each public call unchanged to a LevelManager located by tag.
 */
using UnityEngine;

public class DirectorCommunicator : MonoBehaviour
{
    [SerializeField]
    private LevelManager _levelManager;

    private void Awake()
    {
        // Awake replaces any reference set in the Inspector, so an object tagged LevelManager that
        // has this component must exist when this wakes.
        _levelManager = GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>();
    }

    public void ShowButtons()
    {
        _levelManager.ShowButtons();
    }

    public void MakeChoice(int index)
    {
        _levelManager.MakeChoice(index);
    }

    public void HideButton()
    {
        _levelManager.HideButton();
    }

    public void ShowAnswer()
    {
        _levelManager.ShowAnswer();
    }

    public void LoadNextLevel()
    {
        _levelManager.LoadNextLevel();
    }

    public void ShowFinalScreen()
    {
        _levelManager.ShowFinalScreen();
    }
}
