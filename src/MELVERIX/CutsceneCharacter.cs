/*
 * Wraps the ActorBase of a character spawned for a cutscene so callers can play animation clips on
 * it through QCommon. CutsceneCharacterTitle pairs such a character's GameObject with the name
 * text that the cutscene UI shows above it.
 */
using UnityEngine;


using ProtoBuf;
using MELVERIX;


namespace MELVERIX
{
    public class CutsceneCharacter : MonoBehaviour
    {
        ActorBase actorBase;

        public void Init(ActorBase ab)
        {
            actorBase = ab;
        }

        bool hasActor
        {
            get
            {
                return actorBase != null && actorBase.Instance != null;
            }
        }

        /// <summary>
        /// Returns 0 and plays nothing when Init was never called or the actor has no live
        /// instance; otherwise it returns what QCommon.PlayAnimation returns.
        /// </summary>
        public float PlayAction(string clipName, bool loop = false, float speed = -1.0f)
        {
            if (hasActor)
            {
                return QCommon.PlayAnimation(actorBase, clipName, loop, speed);
            }
            return 0;
        }
    }
    public class CutsceneCharacterTitle
    {
        public GameObject instance;
        public string title;
    }
}
