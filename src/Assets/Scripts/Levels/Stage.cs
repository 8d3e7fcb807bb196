/*
 * Holds one stage: button sprites and clips matched by choice index, plus the index of the correct
 * choice.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Levels
{
    [CreateAssetMenu(fileName = "Stage", menuName = "Stage", order = 1)]
    public class Stage : ScriptableObject
    {
        public Sprite[] btnImages = new Sprite[2];
        public PlayableAsset[] clips = new PlayableAsset[2];
        public int correctChoice;
    }
}
