/*
 * Shows what came out of opening bag gifts or pet eggs. SetInfo loads a box or egg model and plays
 * its drop animation. Timers then chain OpenBox, OpenBoxFinished and HiddenBox, each started from
 * the previous animation's PlayAnim value or a fixed delay. After that, either the item panel is
 * shown or pet result windows replace this UI. The open-gift-list event handler must store the
 * drop list before PostInit runs, because PostInit builds one cell per drop from it and picks the
 * title that the effects are placed on. OnDraging shows or hides the scroll arrows by comparing
 * the clip offset with the bounds PostInit computes.
 */
using UnityEngine;
using System.Collections.Generic;
using MELVERIX;
using ProtoBuf;

namespace MELVERIX
{
    public class QBagBatchOpenGiftController : QBaseController
    {
        Transform mItem;
        UIScrollView mItemScrollView;
        Transform _itemScrollViewT;
        Transform mGift;
        UIScrollView mGiftScrollView;

        QMaterialType mOpenMaterialType;
        PlayerChangeDto change;
        /// <summary>
        /// Drops delivered by updateBatchOpenGiftList_Handler and read by PostInit, the click
        /// handlers and HiddenBox. A null list makes PostInit throw.
        /// </summary>
        List<QDropParam> mopenGiftList;
        /// <summary>
        /// Filled only on the non-egg path. For eggs it stays null, so OnDraging always hides both
        /// arrows.
        /// </summary>
        List<GameObject> _giftList;

        Transform mTitle;
        Transform mTitleItem;
        Transform mTitleGift;
        Transform mItemTemplate;
        Transform mGiftTemplate;
        UIGrid mGiftGrid;
        UIGrid mItemGrid;

        Transform mPanel;
        Transform mItemRightArrow;
        Transform mItemLeftArrow;

        GameObject BoxObj;
        Animation boxAnimation;

        /// <summary>
        /// Lowest clip offset x, the negated start position of the item scroll view.
        /// </summary>
        float baseOffset;
        /// <summary>
        /// Highest clip offset x, reached when the last cell's right edge meets the clip region's
        /// right edge.
        /// </summary>
        float maxOffset;

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void PostInit()
        {
            int itemCount = 0;
            for (int i = 0; i < mopenGiftList.Count; i++)
            {
                itemCount += mopenGiftList[i].Count;
            }
            if (mOpenMaterialType == QMaterialType.PET_EGG)
            {
                for (int i = 0; i < mopenGiftList.Count; i++)
                {
                    GameObject obj = GameObject.Instantiate(mGiftTemplate.gameObject) as GameObject;
                    obj.SetActive(true);
                    // Egg cells are named by list index, which onClick_Pet parses back to index
                    // change.new_pet. This assumes the drop list and the new pets are in the same
                    // order.
                    obj.name = i.ToString();
                    Transform tParent = obj.transform;
                    tParent.parent = mGiftGrid.transform;
                    tParent.LocalNormalize();

                    PetCfg cfg = CfgManager.GetConfigById<PetCfg>(mopenGiftList[i].ConfigId);
                    QCommon.SetCommonPetSprite(tParent.Find("Icon"), cfg);
                    UILabel nameL = tParent.Find("Name").GetComponent<UILabel>();

                    nameL.text = QLanguage.GetLang(LangConfig.PETDESC_NAME, cfg.PetDescId);
                    nameL.color = QCommon.GetQualityColor((int)cfg.Quality);

                    UIEventListener.Get(obj).onClick = onClick_Pet;
                }
            }
            else
            {
                _giftList = new List<GameObject>();
                for (int i = 0; i < mopenGiftList.Count; i++)
                {
                    GameObject obj = GameObject.Instantiate(mItemTemplate.gameObject) as GameObject;
                    obj.SetActive(true);
                    // Item cells are named by drop Id, which onClick_Item parses back to find the
                    // drop's config and data.
                    obj.name = mopenGiftList[i].Id.ToString();
                    Transform tParent = obj.transform;
                    tParent.parent = mItemGrid.transform;
                    tParent.LocalNormalize();

                    QGoodsIconParamStruct icon_param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(mopenGiftList[i].ConfigId);
                    QCommon.SetCommonItemSprite(tParent, icon_param, mopenGiftList[i].Count);
                    _giftList.Add(obj);
                    UIEventListener.Get(obj).onClick = onClick_Item;
                }

                // Example: the scroll view sits at x -100, there are 10 cells of width 120 and the
                // clip width is 480. Then baseOffset is 100 and maxOffset is 100 + 1200 - 480 =
                // 820.
                baseOffset = -_itemScrollViewT.localPosition.x;
                maxOffset = baseOffset + mopenGiftList.Count * mItemGrid.cellWidth - mItemScrollView.panel.baseClipRegion.z;
            }

            if (mOpenMaterialType == QMaterialType.PET_EGG)
            {
                mItem.gameObject.SetActive(false);
                mGift.gameObject.SetActive(true);
                mTitleItem.gameObject.SetActive(false);
                mTitleGift.gameObject.SetActive(true);
                // mTitle has to be set before PlayEffect, which moves both effects onto its
                // position.
                mTitle = mTitleGift;
            }
            else
            {
                mItem.gameObject.SetActive(true);
                mGift.gameObject.SetActive(false);
                mTitleItem.gameObject.SetActive(true);
                mTitleGift.gameObject.SetActive(false);
                mTitle = mTitleItem;
            }
            PlayEffect();
        }

        private void InitUI()
        {
            // Every lookup below uses fixed child paths, and a missing child makes the later
            // GetComponent or Find calls throw.
            Transform tParent = transform.Find("Root/Panel");
            mPanel = tParent;
            mItem = tParent.Find("Item");
            mItemTemplate = mItem.Find("Template");
            // The template stays hidden so that only the clones made in PostInit appear in the
            // grid.
            mItemTemplate.gameObject.SetActive(false);
            mItemGrid = tParent.Find("Item/List/Grid").GetComponent<UIGrid>();
            Transform btnItem = mItem.Find("BtnConfirm");

            _itemScrollViewT = mItem.Find("List");
            mItemScrollView = _itemScrollViewT.GetComponent<UIScrollView>();
            // The scroll view calls OnDraging while it is dragged, which keeps the arrows in step
            // with the clip offset.
            mItemScrollView.onDraging = OnDraging;

            mItemRightArrow = mItem.Find("ItemRightArrow");
            mItemLeftArrow = mItem.Find("ItemLeftArrow");

            mTitleItem = tParent.Find("Title/Item");
            mTitleGift = tParent.Find("Title/Gift");
            mGift = tParent.Find("Gift");
            mGiftTemplate = mGift.Find("Egg_Template");
            mGiftGrid = tParent.Find("Gift/List/Grid").GetComponent<UIGrid>();
            Transform btnGift = mGift.Find("GiftBtnConfirm");

            mGiftScrollView = mGift.Find("List").GetComponent<UIScrollView>();
            // The panel stays hidden through the box animation. HiddenBox shows it on the non-egg
            // path.
            tParent.gameObject.SetActive(false);
            UIEventListener.Get(btnItem.gameObject).onClick = OnClickConfirm;
            UIEventListener.Get(btnGift.gameObject).onClick = OnClickConfirm;

            UILabel desc = mItem.Find("LblDesc").GetComponent<UILabel>();
            desc.text = QLanguage.GetLangCustom("Bag_GetDesc") + QLanguage.GetLangCustom("Common_Symbol");

            UILabel btnTxt = btnItem.Find("Label").GetComponent<UILabel>();
            // Both confirm buttons get the same "Common_OK" text, with 1 and 2 passed to
            // GetLangWithSpace respectively.
            btnTxt.text = QLanguage.GetLangWithSpace("Common_OK", 1);

            UILabel gDesc = mGift.Find("GiftLblDesc").GetComponent<UILabel>();
            gDesc.text = QLanguage.GetLangCustom("Bag_GetGiftDesc") + QLanguage.GetLangCustom("Common_Symbol");

            UILabel gBtnTxt = btnGift.Find("Label").GetComponent<UILabel>();
            gBtnTxt.text = QLanguage.GetLangWithSpace("Common_OK", 2);
        }

        void onClick_Item(GameObject obj)
        {
            // configId stays 0 when no drop matches the Id, and then no tips are shown.
            int id = int.Parse(obj.name);
            int configId = 0;
            object dto = null;
            for (int i = 0; i < mopenGiftList.Count; i++)
            {
                if (mopenGiftList[i].Id == id)
                {
                    configId = mopenGiftList[i].ConfigId;
                    dto = mopenGiftList[i].Dto;
                    break;
                }
            }
            if (configId > 0)
            {
                QUIManager.Instance.CreateCommonGoodsTips(configId, false, dto);
            }
        }

        void onClick_Pet(GameObject obj)
        {
            int index = int.Parse(obj.name);
            // The bounds check skips indexes that have no matching new pet, including when no
            // change data arrived.
            if (change != null && change.new_pet.Count > index)
            {
                QPetInfoTipsUIController.CreatePetTipsUi(change.new_pet[index], OwnerType.Else);
            }
        }

        protected override void DoDestroy()
        {

        }

        protected override void RegisterEvent()
        {
            QEventCenter.Instance.RegisterEvent(QEventType.EVENT_UI_BAG_UPDATE_OPEN_GIFT_LIST, updateBatchOpenGiftList_Handler);
        }

        protected override void UnregisterEvent()
        {
            QEventCenter.Instance.UnregisterEvent(QEventType.EVENT_UI_BAG_UPDATE_OPEN_GIFT_LIST, updateBatchOpenGiftList_Handler);
        }

        private void updateBatchOpenGiftList_Handler(object param)
        {
            // param is expected to be a dictionary holding "change" and "drop_list". A missing key
            // or a different type throws here.
            Dictionary<string, object> toPramDictionary = ((Dictionary<string, object>)param);
            change = (PlayerChangeDto)toPramDictionary["change"];
            mopenGiftList = (List<QDropParam>)toPramDictionary["drop_list"];
        }

        public void SetInfo(QMaterialType Type)
        {
            mOpenMaterialType = Type;
            // The type decides which model asset is loaded: the egg model for PET_EGG and the box
            // model for everything else.
            string model = (Type == QMaterialType.PET_EGG) ? "5_ZaDanGuai_01_dan04" : "1_BaoXiang_01";
            LoadBoxFinished(model);
        }

        void LoadBoxFinished(string model)
        {
            // A second SetInfo call replaces the earlier model instead of stacking two.
            if (BoxObj != null)
                GameObject.Destroy(BoxObj);
            GameObject obj = QResourceManager.Instance.LoadMainAssetBundle(model, QAssetBundleType.Character);
            float _scale = 0.5f;
            obj.name = "BoxObj";
            obj.transform.parent = transUiFx;

            var point = mOpenMaterialType == QMaterialType.PET_EGG ? mGift : mItem;
            // The model is placed at the visible section's x and y. Its z is fixed at -6.
            obj.transform.position = new Vector3(point.position.x, point.position.y, -6);
            obj.transform.rotation = Quaternion.Euler(new Vector3(15f, 205f, 5f));
            obj.transform.localScale = Vector3.one * _scale;
            obj.transform.ChangeLayerRecursively(GameConfig.LAYER_UI_3D);

            BoxObj = obj;
            boxAnimation = BoxObj.GetComponent<Animation>();
            boxAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
            BoxObj.SetActive(true);
            // OpenBox is scheduled 0.05 seconds earlier than the value PlayAnim returns for
            // "drop".
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, new QEventCenter.Event_Handler(OpenBox), null, boxAnimation.PlayAnim("drop", 0.8f) - 0.05f);
        }

        void PlayEffect()
        {
            QFxManager.FxInfo firstFx = QFxManager.Instance.CreateFx("8_CW_ronglian_01", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 5);
            if (firstFx != null && firstFx.fxObject != null)
            {
                var trans = firstFx.fxObject.transform;
                // Both effects get render queue 3005 and are created under transUiFx.
                QCommon.ChangeParticleRenderQueue(trans, 3005);
                trans.position = mTitle.position;
            }
            QFxManager.FxInfo secondFx = QFxManager.Instance.CreateFx("8_CW_ronglian_02", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 5);
            if (secondFx != null && secondFx.fxObject != null)
            {
                var trans = secondFx.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(trans, 3005);
                trans.position = mTitle.position;
            }
        }

        void OnClickConfirm(GameObject obj)
        {
            // Both confirm buttons close this window by its registered name, the same name
            // HiddenBox removes on the egg path.
            QUIManager.Instance.RemoveUIByName("UI_BagBatchOpenGift");
        }

        void OpenBox(object param)
        {
            // The drop animation is stopped before the open sound, effect and animation start.
            if (boxAnimation != null) boxAnimation.Stop();
            QSoundManager.Instance.PlaySfx(11009);

            QFxManager.FxInfo obj = QFxManager.Instance.CreateFx("8_open", 3, transUiFx, Vector3.zero, Quaternion.identity, true, 5);
            if (obj != null && obj.fxObject != null)
            {
                var trans = obj.fxObject.transform;
                QCommon.ChangeParticleRenderQueue(trans, 3005);
                // The open effect is placed on the model's current position.
                trans.position = BoxObj.transform.position;
            }

            if (boxAnimation != null)
            {
                // OpenBoxFinished is scheduled only when an Animation exists. Without one, nothing
                // further is scheduled, so HiddenBox never runs.
                QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, new QEventCenter.Event_Handler(OpenBoxFinished), null, boxAnimation.PlayAnim("open", 0.8f) - 0.05f);
                QFxManager.Instance.CreateFxWithPool("8_baoxiang", 3, boxAnimation.transform, Vector3.zero, Quaternion.identity, true, 5);
            }
        }

        void OpenBoxFinished(object param)
        {
            if (boxAnimation != null)
            {
                boxAnimation.Stop();
            }
            // There is a fixed 0.3 second pause between the open animation stopping and the model
            // being hidden.
            QEventCenter.Instance.SendTimerHandlerEvent(QEventType.CORE_DEFAULT, new QEventCenter.Event_Handler(HiddenBox), null, 0.3f);
        }

        void HiddenBox(object param)
        {
            //鉴于刪除反向调用了清理UI，此处直接判断为空/不显示
            //当打开宝箱中途，打开了其他 Window，会导致无法find transform
            if (BoxObj == null) return;
            // The model is hidden rather than destroyed. BoxObj keeps the reference for
            // LoadBoxFinished to destroy later.
            BoxObj.SetActive(false);
            QSoundManager.Instance.PlaySfx(11007);
            int itemCount = mopenGiftList.Count;

            if (mOpenMaterialType == QMaterialType.PET_EGG)
            {
                // One egg opens the single pet result window, and several open the combined
                // result. Either way, this UI is removed right after.
                if (itemCount == 1)
                    QBagData.Instance.ShowPetInfo(QPetResultUIController.WindowType.OpenEgg);
                else
                    QBagData.Instance.ShowPetComboInfo();
                QUIManager.Instance.RemoveUIByName("UI_BagBatchOpenGift");
            }
            else
            {
                mPanel.gameObject.SetActive(true);

                // With one to three drops, the arrows are hidden and both scroll views are centred
                // and reset by coroutine. Four or more drops keep the default pivot and leave the
                // arrows to OnDraging.
                if (0 < mopenGiftList.Count && mopenGiftList.Count < 4)
                {
                    mItemRightArrow.gameObject.SetActive(false);
                    mItemLeftArrow.gameObject.SetActive(false);
                    mItemScrollView.contentPivot = UIWidget.Pivot.Center;
                    StartCoroutine(ResetScrollView(mItemScrollView));
                    mGiftScrollView.contentPivot = UIWidget.Pivot.Center;
                    StartCoroutine(ResetScrollView(mGiftScrollView));
                }

                // This sets the first arrow state right away. The drag delta is not read by
                // OnDraging.
                OnDraging(Vector3.zero);
            }
        }

        void OnDraging(Vector3 d)
        {
            // Using the example bounds of 100 and 820: at clip.x 100 only the right arrow shows,
            // at 500 both arrows show, and at 820 only the left arrow shows.
            if (_giftList != null && _giftList.Count > 1)
            {
                Vector2 clip = mItemScrollView.panel.clipOffset;
                mItemLeftArrow.gameObject.SetActive(clip.x > baseOffset);
                mItemRightArrow.gameObject.SetActive(clip.x < maxOffset);
            }
            else
            {
                // A single item or egg mode never needs scrolling, so both arrows stay off.
                mItemLeftArrow.gameObject.SetActive(false);
                mItemRightArrow.gameObject.SetActive(false);
            }
        }
    }
}
