/*
 * Stores a level: its intro clip, its stages and one prefab per stage, matched by index.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace Levels
{
    [CreateAssetMenu(fileName = "Level", menuName = "Level", order = 1)]
    public class Level : ScriptableObject
    {
        public PlayableAsset initClip;
        public Stage[] stages;
        public GameObject[] stagesPrefabs;
    }
}
