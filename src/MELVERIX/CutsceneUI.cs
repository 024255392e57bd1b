/*
 * Drives the cutscene's on-screen layer. CutsceneUIController finds its widgets when it
 * initialises, wires the skip button to the manager and builds one floating name label per cached
 * character title of the current timeline. Every frame it points those labels at the timeline's
 * active camera. ShowDlg clones a hidden template into a CutsceneUIDlgLabel, which follows a world
 * transform and destroys itself after its time. CutsceneUISubtitleLabel fades text in by playing
 * its TweenAlpha forward and fades it out in reverse when its countdown runs out.
 */
using UnityEngine;
using System.Collections.Generic;

namespace MELVERIX
{
    public class CutsceneUIController : QBaseController
    {
        CutsceneUISubtitleLabel _subtitle;
        UISprite _fade;
        GameObject _btnSkip;
        Transform _prefabDlg;
        Transform _prefabTitle;
        Transform _panel;
        Camera _uiCamera;

        /// <summary>
        /// Expects Root/Camera, Root/Panel, Root/Bg_Fade, and under the panel Container_B/Subtitle,
        /// BtnSkip with a Label, DlgLabel and TitleLabel; a missing one throws here. The two
        /// templates are hidden so that only their clones show. Titles are built only from those
        /// cached by the time this runs.
        /// </summary>
        protected override void PreInit()
        {
            Transform root = transform.Find("Root");
            _uiCamera = root.Find("Camera").GetComponent<Camera>();

            _panel = root.Find("Panel");
            _subtitle = _panel.Find("Container_B/Subtitle").GetComponent<CutsceneUISubtitleLabel>();
            _fade = root.Find("Bg_Fade").GetComponent<UISprite>();

            _btnSkip = _panel.Find("BtnSkip").gameObject;
            UIEventListener.Get(_btnSkip).onClick = SkipCutscene;

            // With no current timeline, the skip button keeps whatever active state the prefab
            // gave it.
            if (CutsceneManager.Instance.cutsceneTimeLine)
            {
                _btnSkip.gameObject.SetActive(CutsceneManager.Instance.cutsceneTimeLine.canSkip);
            }
            _prefabDlg = _panel.Find("DlgLabel");
            _prefabDlg.gameObject.SetActive(false);

            _prefabTitle = _panel.Find("TitleLabel");
            _prefabTitle.gameObject.SetActive(false);

            ShowAllCharacterTitle();

            UILabel btnSkipTxt = _btnSkip.transform.Find("Label").GetComponent<UILabel>();
            btnSkipTxt.text = QLanguage.GetLangCustom("Common_Skip");
        }
        void SkipCutscene(GameObject g)
        {
            CutsceneManager.Instance.SkipCurrentCutScene();
        }

        public void ShowSubtitle(string txt, float time)
        {
            if (_subtitle != null)
            {
                _subtitle.Show(txt, time, false);
            }
        }
        public void HideSubtitle()
        {
            if (_subtitle != null)
            {
                _subtitle.Hide();
            }
        }

        /// <summary>
        /// The alpha jumps to from at once and then tweens to to; for example, 0 to 1 over 0.5
        /// seconds covers the screen.
        /// </summary>
        public void FadeScreen(float from, float to, float time)
        {
            if (_fade != null)
            {
                _fade.alpha = from;
                TweenAlpha.Begin(_fade.gameObject, time, to);
            }
        }

        /// <summary>
        /// Every call makes a new label, and the label removes itself when its time is up. The
        /// clone starts from the template's depths, and z raises them from there.
        /// </summary>
        public void ShowDlg(Transform obj, string txt, float x, float y, int z, int bg_type, float time)
        {
            if (_prefabDlg != null)
            {
                GameObject g = (GameObject)Instantiate(_prefabDlg.gameObject);
                Transform t = g.transform;
                t.parent = _panel;
                t.LocalNormalize();

                CutsceneUIDlgLabel cd = g.GetComponent<CutsceneUIDlgLabel>();
                cd.SetUICamera(_uiCamera);
                cd.Show(obj, txt, x, y, z, bg_type, time);
            }
        }

        /// <summary>
        /// Each entry must already have its instance set, because the label is attached to that
        /// instance's transform, 2.2 units above it.
        /// </summary>
        void ShowAllCharacterTitle()
        {
            CutsceneTimeLine ctl = CutsceneManager.Instance.cutsceneTimeLine;
            if (ctl != null)
            {
                Dictionary<string, CutsceneCharacterTitle>.ValueCollection all = ctl._cachedAllCharacterTitle.Values;
                foreach (var a in all)
                {
                    GameObject g = (GameObject)Instantiate(_prefabTitle.gameObject);
                    g.gameObject.SetActive(true);
                    Transform t = g.transform;
                    t.parent = _panel;
                    t.LocalNormalize();

                    UIFollowTarget uft = g.AddComponent<UIFollowTarget>();
                    uft.target = a.instance.transform;
                    uft.gameCamera = ctl.activeCamera;
                    uft.uiCamera = _uiCamera;
                    uft.offset = new Vector3(0, 2.2f, 0);

                    flts.Add(uft);

                    UILabel u = g.transform.Find("Label").GetComponent<UILabel>();
                    u.text = a.title;
                }
            }
        }

        List<UIFollowTarget> flts = new List<UIFollowTarget>();
        /// <summary>
        /// Copying the camera every frame lets labels keep tracking after the timeline calls
        /// SwitchCamera.
        /// </summary>
        void Update()
        {
            CutsceneTimeLine ctl = CutsceneManager.Instance.cutsceneTimeLine;
            if (ctl != null)
            {
                for (int i = 0; i < flts.Count; ++i)
                {
                    UIFollowTarget uft = flts[i];
                    uft.gameCamera = ctl.activeCamera;
                }
            }
        }
    }

    public class CutsceneUIDlgLabel : MonoBehaviour
    {
        /// <summary>
        /// Length of the show and hide tweens. At 0.03 seconds or less, the label appears without
        /// tweening and is destroyed at once.
        /// </summary>
        float twTime = 0.2f;
        /// <summary>
        /// lifetime is the total display time and _lifetime the time elapsed so far.
        /// </summary>
        float lifetime;
        float _lifetime;
        UILabel _label;
        UISprite _bg;
        Transform _obj;
        Vector3 _offset;
        bool _useRealTime;
        Transform _t;
        Camera _uiCamera;
        public void SetUICamera(Camera cam)
        {
            _uiCamera = cam;
        }
        /// <summary>
        /// bg_type 1 mirrors the background horizontally, and every other value leaves it as is.
        /// The background depth rises by 2 per z step and the label sits just above it: with z = 3
        /// and a base depth of 10, the background gets 16 and the text 17. Alpha starts at 0, then
        /// the scale tweens to 1 over twTime and the alpha to 1 over half of it.
        /// </summary>
        public void Show(Transform obj, string txt, float x, float y, int z, int bg_type, float time, bool useRealTime = false)
        {
            _t = transform;
            _obj = obj;
            _label = _t.Find("Label").GetComponent<UILabel>();
            Transform bg = _t.Find("BG");
            _bg = bg.GetComponent<UISprite>();
            _label.text = txt;
            _useRealTime = useRealTime;

            lifetime = time;
            _lifetime = 0;

            switch (bg_type)
            {
                case 0:
                    break;
                case 1:
                    bg.localScale = new Vector3(-1, 1, 1);
                    break;
                case 2:
                    break;
                case 3:
                    break;
            }
            _bg.depth += z * 2;
            _label.depth = _bg.depth + 1;
            _offset = new Vector3(x, y, 0);

            UpdatePos();

            gameObject.SetActive(true);

            gameObject.GetComponent<UIWidget>().alpha = 0;
            if (twTime > 0.03f)
            {
                TweenScale.Begin(gameObject, twTime, new Vector3(1, 1, 1));
                TweenAlpha.Begin(gameObject, twTime * 0.5f, 1);
            }
        }

        /// <summary>
        /// Projects the target through the timeline's active camera into viewport space, then back
        /// out through the UI camera. Local z is zeroed so the label stays on the panel plane
        /// before the offset is added. The update is skipped while either camera or the target is
        /// missing.
        /// </summary>
        void UpdatePos()
        {
            Camera c = null;
            if (CutsceneManager.Instance.cutsceneTimeLine)
            {
                c = CutsceneManager.Instance.cutsceneTimeLine.activeCamera;
            }
            if (_uiCamera && c && _obj)
            {
                Vector3 p = c.WorldToViewportPoint(_obj.position);
                _t.position = _uiCamera.ViewportToWorldPoint(p);
                p = _t.localPosition;
                p.z = 0;
                _t.localPosition = p + _offset;
            }
        }
        /// <summary>
        /// Once elapsed time passes lifetime, Hide is called.
        /// </summary>
        void Update()
        {
            UpdatePos();

            _lifetime += CutsceneManager.GetDeltaTime(_useRealTime);

            if (_lifetime > lifetime)
            {
                Hide();
            }
        }

        /// <summary>
        /// Shrinks the label to zero over twTime, fades it over half that time and destroys it when
        /// the shrink ends.
        /// </summary>
        void Hide()
        {
            if (twTime > 0.03f)
            {
                TweenScale.Begin(gameObject, twTime, new Vector3(0, 0, 0));
                TweenAlpha.Begin(gameObject, twTime * 0.5f, 0);
                Destroy(gameObject, twTime);
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }

    public class CutsceneUISubtitleLabel : MonoBehaviour
    {
        float lifetime;
        UILabel _label;
        TweenAlpha _tc;
        bool _useRealTime;
        /// <summary>
        /// The tween is disabled so it does not play on its own before the first Show.
        /// </summary>
        void Awake()
        {
            _label = gameObject.GetComponent<UILabel>();
            _tc = gameObject.GetComponent<TweenAlpha>();
            _tc.enabled = false;
        }
        /// <summary>
        /// The countdown runs whether or not text is shown, so after it reaches zero Hide is called
        /// on every frame until Show sets a new lifetime.
        /// </summary>
        void Update()
        {
            lifetime -= CutsceneManager.GetDeltaTime(_useRealTime);

            if (lifetime <= 0)
            {
                Hide();
            }
        }
        public void Hide()
        {
            _tc.PlayReverse();
        }
        /// <summary>
        /// Replaces the text and restarts the countdown. ShowSubtitle always passes false for
        /// useRealTime.
        /// </summary>
        public void Show(string txt, float time, bool useRealTime = false)
        {
            _label.text = txt;
            lifetime = time;
            _useRealTime = useRealTime;
            _tc.PlayForward();
        }
    }
}
