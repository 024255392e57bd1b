/*
 * At Start, spawns a scene sound for a positive ID. It loads the SoundCfg, asks QSoundManager for
 * an instance, parents that instance here, copies every inspector setting onto its AudioSource and
 * plays it.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QSceneSound : MonoBehaviour
    {
        //配置
        [SerializeField]
        public int ID=0;
        [SerializeField]
        public bool IsLoop=false;
        /// <summary>
        /// Unity's AudioSource priority: 0 is the highest, 255 the lowest.
        /// </summary>
        [Range(0,255)]
        [SerializeField]
        public int Priority=128;
        [Range(0f,1f)]
        [SerializeField]
        public float Volume = 1;
        [Range(-3,3)]
        [SerializeField]
        public float Pitch = 1;
        [Range(0.0f, 5.0f)]
        [SerializeField]
        public float DopplerLevel = 1;
        [SerializeField]
        public AudioRolloffMode rolloff = AudioRolloffMode.Linear;
        [SerializeField]
        public int Spread=360;
        [SerializeField]
        public float MinDistance=1;
        [SerializeField]
        public float MaxDistance=200;
        [Range(0f, 5f)]
        [SerializeField]
        public float PanLevel=1;
        [SerializeField]
        public float Pan2D=0;
        private SoundCfg soundCfg;
        // Use this for initialization
        void Start()
        {
            // An ID of 0 or below means no sound; a missing config also ends Start with nothing
            // played.
            if (ID > 0)
            {
                soundCfg = CfgManager.GetConfigById<SoundCfg>(ID, true);
                if (soundCfg == null)
                {
                    return;
                }
                GameObject sfxInst = QSoundManager.Instance.GetSceneSfx(soundCfg,Volume );
                if (sfxInst!=null)
                {
                    // Parenting to this object makes the 3D source follow it, so MinDistance and
                    // MaxDistance apply from here.
                    sfxInst.transform.parent = this.transform;
                    sfxInst.transform.LocalNormalize();
                    AudioSource aSrc =sfxInst.audio;
                    aSrc.loop=IsLoop;
                    // Volume is passed to GetSceneSfx and also set directly, so the source ends
                    // with the inspector value.
                    aSrc.volume=Volume;
                    aSrc.priority = Priority;
                    aSrc.pitch = Pitch;
                    aSrc.dopplerLevel = DopplerLevel;
                    aSrc.rolloffMode = rolloff;
                    aSrc.spread = Spread;
                    aSrc.minDistance = MinDistance;
                    aSrc.maxDistance = MaxDistance;
                    aSrc.panLevel = PanLevel;
                    aSrc.pan = Pan2D;
                    aSrc.Play();
                }
            }
        }
    }
}
