/*
 * Drives one card in an NGUI pick-a-card view. Each flip is two chained quarter-turns about Y: the
 * visible face turns from 0 to 90 degrees, edge-on, and then the other face turns from 270 to 0,
 * with each step started from the previous tween's onFinished. TurnOverCard hides the face and
 * shuffles the card, and then calls RegisterEvent. Clicking a card's back broadcasts pick-up
 * events to every registered card. The clicked card flips face-up at once, the others flip a
 * second later, and the forbid event unregisters each card and rebinds its icon click to show
 * tips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MELVERIX
{
    public class QTurnOverCardController : MonoBehaviour
    {
        GameObject Front;
        GameObject Back;
        Transform Icon;
        Vector3 OriPosition;
        /// <summary>
        /// Effect handle from PlayPreSelectEffect, released when this card flips face-up.
        /// </summary>
        QFxManager.FxInfo fxInfo;

        /// <summary>
        /// Seconds per quarter-turn, so one full flip takes 1 second.
        /// </summary>
        float duration = 0.5f;
        readonly Vector3 Vector3_270 = new Vector3(0, 270, 0);
        readonly Vector3 Vector3_90 = new Vector3(0, 90, 0);

        /// <summary>
        /// These guards are never cleared, so each card registers at most once and unregisters at
        /// most once.
        /// </summary>
        bool b_register;
        bool b_unregister;
        /// <summary>
        /// Set only on the clicked card; TurnOverRestCards and OnFinished_PickUpCard_2 read it.
        /// </summary>
        bool m_Selected;

        void Start()
        {
            Front = transform.Find("Front").gameObject;
            Back = transform.Find("Back").gameObject;
            // Back's name ends with the card's own name, so OnClick_Back can read the card's
            // trailing number from Back's name.
            Back.name = "Back_" + gameObject.name;
            Icon = transform.Find("Front/Icon");
            // Home position with z forced to 0; the shuffle returns the card here.
            OriPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        }
        
        public void RegisterEvent()
        {
            if (b_register) 
            {
                return;
            }
            b_register = true;
            UIEventListener.Get(Back).onClick = OnClick_Back;
            UIEventListener.Get(Icon.gameObject).onClick = OnClick_Front;
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_RESULT_PICK_UP_CARD_FORBID, PickUpCardFinish_Handler);
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_RESULT_PICK_UP_REST_CARD, PickUpRestCards_Handler);
        }

        public void UnregisterEvent()
        {
            if (b_unregister)
            {
                return;
            }
            b_unregister = true;
            UIEventListener.Get(Back).onClick = null;
            UIEventListener.Get(Icon.gameObject).onClick = null;
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_RESULT_PICK_UP_CARD_FORBID, PickUpCardFinish_Handler);
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_RESULT_PICK_UP_REST_CARD, PickUpRestCards_Handler);
        }

        /// <summary>
        /// After this the card ignores further pick events, and its icon shows tips instead of
        /// flipping.
        /// </summary>
        void PickUpCardFinish_Handler(object param)
        {
            UnregisterEvent();
            UIEventListener.Get(Icon.gameObject).onClick = OnClick_CardTips;
        }

        void OnClick_CardTips(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_RESULT_SHOW_CARD_TIPS, index);
        }

        void OnClick_Back(GameObject obj)
        {
            int index = QCommon.GetIntFromStringEnding(obj.name);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_RESULT_PICK_UP_CARD_START, index);
            // The rest-card event must go out before the forbid event, because the forbid handler
            // unregisters the rest-card handler; in reverse order no card would schedule its
            // delayed flip.
            QEventCenter.Instance.SendEvent(QEventType.EVENT_RESULT_PICK_UP_REST_CARD);
            QEventCenter.Instance.SendEvent(QEventType.EVENT_RESULT_PICK_UP_CARD_FORBID);
            PickUpCard();
            // This is set after the broadcast, but the rest-card handler reads it only one second
            // later, so the clicked card is not flipped again.
            m_Selected = true;
            QFxManager.Instance.ReleaseFx(fxInfo);
        }

        void PickUpRestCards_Handler(object param)
        {
            // One run after 1 second lets the chosen card's flip show first.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, TurnOverRestCards, null, 1f, 1);
        }

        void TurnOverRestCards(object param)
        {
            if (!m_Selected)
            {
                PickUpCard();
            }
        }

        void OnClick_Front(GameObject obj)
        {
            TurnOverCard();
        }

        public void TurnOverCard()
        {
            // Front starts visible at 0 and turns to 90; then Back turns from 270 to 0, which is
            // the short 90-degree path, so the two steps form one 180-degree flip.
            Back.transform.rotation = Quaternion.Euler(Vector3_270);
            Front.transform.rotation = Quaternion.Euler(Vector3.zero);

            DestroyTweenRotation(ref Front);
            TweenRotation.Begin(Front, duration, Quaternion.Euler(Vector3_90));
            TweenRotation trotation = Front.GetComponent<TweenRotation>();
            EventDelegate.Add(trotation.onFinished, OnFinished_TurnOverCard_1);
        }

        void OnFinished_TurnOverCard_1()
        {
            DestroyTweenRotation(ref Front);
            TweenRotation.Begin(Back, duration, Quaternion.Euler(Vector3.zero));
            TweenRotation trotation = Back.GetComponent<TweenRotation>();
            EventDelegate.Add(trotation.onFinished, OnFinished_TurnOverCard_2);
        }

        void OnFinished_TurnOverCard_2()
        {
            DestroyTweenRotation(ref Back);
            // After a face-down flip the card moves to local zero and begins the shuffle.
            ShuffleCard(Vector3.zero);
        }

        void PickUpCard()
        {
            QFxManager.Instance.ReleaseFx(fxInfo);
            // Mirror of TurnOverCard: Back starts visible and turns edge-on, then Front turns from
            // 270 to 0.
            Front.transform.rotation = Quaternion.Euler(Vector3_270);
            Back.transform.rotation = Quaternion.Euler(Vector3.zero);

            DestroyTweenRotation(ref Back);
            TweenRotation.Begin(Back, duration, Quaternion.Euler(Vector3_90));
            TweenRotation trotation = Back.GetComponent<TweenRotation>();
            EventDelegate.Add(trotation.onFinished, OnFinished_PickUpCard_1);
        }

        void OnFinished_PickUpCard_1()
        {
            DestroyTweenRotation(ref Back);
            TweenRotation.Begin(Front, duration, Quaternion.Euler(Vector3.zero));
            TweenRotation trotation = Front.GetComponent<TweenRotation>();
            EventDelegate.Add(trotation.onFinished, OnFinished_PickUpCard_2);
        }

        void OnFinished_PickUpCard_2()
        {
            DestroyTweenRotation(ref Front);
            // Only the picked card plays its icon particle.
            if (m_Selected)
            {
                var iconFx = Icon.Find("ParticleMoveEffect");
                var quadEffect = iconFx.GetComponent<QParticleMoveQuardEffect>();
                var fxOriSize = iconFx.GetComponent<UIWidget>();
                quadEffect.InitParticle(fxOriSize.width, fxOriSize.height);
                quadEffect.Play();
            }
        }

        void DestroyTweenRotation(ref GameObject obj)
        {
            var twrotation = obj.GetComponent<TweenRotation>();
            if (twrotation != null)
            {
                Destroy(twrotation);
            }
        }

        void DestroyTweenPosition()
        {
            TweenPosition tposition = gameObject.GetComponent<TweenPosition>();
            if (tposition != null)
            {
                Destroy(tposition);
            }
        }

        void ShuffleCard(Vector3 dist)
        {
            TweenPosition.Begin(gameObject, 0.5f, dist);
            TweenPosition tposition = gameObject.GetComponent<TweenPosition>();
            EventDelegate.Add(tposition.onFinished, OnFinished_Shuffle_Start);
        }

        void OnFinished_Shuffle_Start()
        {
            // After 1 second the coroutine replaces the looping jitter with a tween back to
            // OriPosition, and that tween's finish registers the card.
            StartCoroutine(DelayTime(1));
            // With int arguments, Random.Range excludes the upper bound, so x shifts by -15 to 14;
            // the Loop style repeats the move until it is replaced.
            Vector3 startPosition = new Vector3(transform.localPosition.x + UnityEngine.Random.Range(-15, 15), transform.localPosition.y, 0);
            TweenPosition.Begin(gameObject, 0.1f, startPosition);
            TweenPosition tposition = gameObject.GetComponent<TweenPosition>();
            tposition.style = UITweener.Style.Loop;
        }

        void OnFinished_Shuffle_End()
        {
            DestroyTweenPosition();
            // The card becomes clickable only after the full hide-and-shuffle sequence.
            RegisterEvent();
        }

        IEnumerator DelayTime(float delay)
        {
            yield return new WaitForSeconds(delay);
            TweenPosition.Begin(gameObject, 0.5f, OriPosition);
            TweenPosition tposition = gameObject.GetComponent<TweenPosition>();
            EventDelegate.Add(tposition.onFinished, OnFinished_Shuffle_End);
        }

        public void PlayPreSelectEffect()
        {
            // 加翻牌特效
            fxInfo = QFxManager.Instance.CreateFx("8_Frame", 3, transform);
            if (fxInfo != null && fxInfo.fxObject != null)
            {
                var t = fxInfo.fxObject.transform;
                t.position = Front.transform.position;
            }
        }
    }
}
