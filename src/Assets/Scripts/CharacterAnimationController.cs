/*
 * Wraps the Animator on the same GameObject, firing triggers by name or the fixed Animate and
 * Empty triggers.
 */
using UnityEngine;

public class CharacterAnimationController : MonoBehaviour
{
    private Animator _animator;

    private void Awake()
    {
        // Needs an Animator on this GameObject.
        _animator = GetComponent<Animator>();
    }

    public void PlayAnimation(string triggerName)
    {
        _animator.SetTrigger(triggerName);
    }

    public void PlayObjectAnimation()
    {
        _animator.SetTrigger("Animate");
    }

    public void TurnOffObjectAnimation()
    {
        _animator.SetTrigger("Empty");
    }
}
