/*
 * Shows a chapter star-reward popup. PreInit runs InitUI, which looks up the widgets under
 * Root/Panel, sets the fixed localized labels and wires the click handlers. SetParam must come
 * next: it fills three reward icons from a drop-pack config and takes the pet from the first
 * reward's material config. It then spawns that pet's model under the model anchor, shows two or
 * three skill icons, and picks the title and buttons by box state. Reward and skill icons are
 * renamed to their ids so the click handlers can read the id back from the clicked GameObject.
 * DoDestroy releases the spawned model.
 */
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
    public class QSelectLevelFinalTipsUIController : QBaseController
    {
        Transform title1, title2, title3, buttonOK, buttonReceive, modelPos, icon1, icon2, icon3;

        ChapterDto m_chapterDto;

        /// <summary>
        /// Star threshold for this box, passed back unchanged in the claim request.
        /// </summary>
        int m_needStart;

        UILabel starLabel, petName, petDesc;

        Transform skillGroup1, skillGroup2, skill1, skill2, skill3, skill4, skill5;

        /// <summary>
        /// Parallel lists filled in icon1, icon2, icon3 order by setRewardIcon, so index i of both
        /// describes the same reward; the claim handler sends them together.
        /// </summary>
        List<QGoodsIconParamStruct> list_goodsParam = new List<QGoodsIconParamStruct>();
        List<int> list_goodsNum = new List<int>();

        /// <summary>
        /// Multiplied by half the animation config height, so Height 2 gives scale 90 and Height 1
        /// gives 45.
        /// </summary>
        const float InitScale = 90f;

        /// <summary>
        /// Created in SetParam and released in DoDestroy.
        /// </summary>
        private ActorBase actorBase;

        public QSelectLevelFinalTipsUIController() { }

        protected override void PreInit()
        {
            InitUI();
        }

        protected override void DoDestroy()
        {
            // Null when SetParam never ran or CreateMonster returned nothing, so there is nothing
            // to release.
            if (actorBase != null)
            {
                QActorManager.Instance.ReleaseActor(actorBase, false);
            }
        }

        public void SetParam(int cfgId, int needStar, ChapterDto chapterDto, QSelectLevelUIController.BOXSTATE state)
        {
            m_chapterDto = chapterDto;

            m_needStart = needStar;

            // Stars still missing for this box; a negative total_star counts as 0. With needStar
            // 30 and total_star 12 this is 18; it only reaches the screen in the NOTOPEN state.
            int starCount = needStar - Mathf.Max(0, chapterDto.total_star);

            ChapterLevelDroppackCfg levelDroppackCfg = CfgManager.GetConfigById<ChapterLevelDroppackCfg>(cfgId);

            // Item ids are stored as strings in the config, so each is parsed; a non-numeric id
            // throws here.
            setRewardIcon(int.Parse(levelDroppackCfg.ItemId1), icon1, levelDroppackCfg.ItemNum1);
            setRewardIcon(int.Parse(levelDroppackCfg.ItemId2), icon2, levelDroppackCfg.ItemNum2);
            setRewardIcon(int.Parse(levelDroppackCfg.ItemId3), icon3, levelDroppackCfg.ItemNum3);

            // The pet shown is derived from the first reward only: its material config's Para3
            // holds the pet config id.
            MaterialCfg cfg1 = CfgManager.GetConfigById<MaterialCfg>(int.Parse(levelDroppackCfg.ItemId1));

            PetCfg cfg = CfgManager.GetConfigById<PetCfg>(int.Parse(cfg1.Para3));

            petName.text = QLanguage.GetLang(LangConfig.PETDESC_NAME, cfg.PetDescId);
            petDesc.text = QLanguage.GetLang(LangConfig.PETDESC_DESC, cfg.PetDescId);

            AnimationCfg AnimCfg = CfgManager.GetConfigById<AnimationCfg>((int)cfg.Model);
            actorBase = QActorManager.Instance.CreateMonster(null, AnimCfg, false);
            List<int> ls = QPetData.Instance.GetPetSkill(cfg);
            // More than two skills uses the three-slot group with the first three ids; otherwise
            // the two-slot group reads ls[0] and ls[1], so the list needs at least two entries.
            if (ls.Count > 2)
            {
                skillGroup1.gameObject.SetActive(false);
                skillGroup2.gameObject.SetActive(true);

                SetSkillIcon(ls[0], skill1);
                SetSkillIcon(ls[1], skill2);
                SetSkillIcon(ls[2], skill3);
            }
            else
            {
                skillGroup1.gameObject.SetActive(true);
                skillGroup2.gameObject.SetActive(false);
                SetSkillIcon(ls[0], skill4);
                SetSkillIcon(ls[1], skill5);
            }


            if (actorBase != null && actorBase.Instance != null)
            {
                Transform trans = actorBase.Instance.transform;
                // The model is parented to the anchor and zeroed locally, then lowered in world
                // space by HeightOffset. The order matters, because the world position is only
                // known after parenting.
                trans.parent = modelPos;
                trans.localPosition = Vector3.zero;
                trans.position = new Vector3(trans.position.x, trans.position.y - AnimCfg.HeightOffset, trans.position.z);
                // Turns the model 180 degrees plus InitDegree about the up axis.
                trans.Rotate(Vector3.up * (180 + AnimCfg.InitDegree));


                float s = InitScale * AnimCfg.Height / 2f;
                QActorManager.Instance.ScaleActorWithFx(actorBase, s);

                QCommon.PlayAnimation(actorBase, "idle", false);
            }

            switch (state)
            {
                case QSelectLevelUIController.BOXSTATE.NOTOPEN:
                    title1.gameObject.SetActive(true);
                    title2.gameObject.SetActive(false);
                    title3.gameObject.SetActive(false);
                    buttonOK.gameObject.SetActive(true);
                    buttonReceive.gameObject.SetActive(false);
                    // Fills the %1 placeholder in the title text that InitUI loaded; once
                    // replaced, a later call finds no %1 to update.
                    starLabel.text = starLabel.text.Replace("%1", starCount.ToString());
                    break;
                case QSelectLevelUIController.BOXSTATE.CANOPEN:
                    title1.gameObject.SetActive(false);
                    title2.gameObject.SetActive(true);
                    title3.gameObject.SetActive(false);
                    buttonOK.gameObject.SetActive(false);
                    buttonReceive.gameObject.SetActive(true);
                    break;
                case QSelectLevelUIController.BOXSTATE.OPEN:
                    title1.gameObject.SetActive(false);
                    title2.gameObject.SetActive(false);
                    title3.gameObject.SetActive(true);
                    buttonOK.gameObject.SetActive(true);
                    buttonReceive.gameObject.SetActive(false);
                    break;
            }
        }

        #region 初始化功能

        private void InitUI()
        {
            // Every lookup below is relative to this panel; a renamed child makes Find return null
            // and the following access throw.
            Transform p = transform.Find("Root/Panel");

            buttonOK = p.Find("BtnEnter");
            UIEventListener.Get(buttonOK.gameObject).onClick = OnClick_BtnOK;
            title1 = p.Find("Title1");
            title2 = p.Find("Title2");
            title3 = p.Find("Title3");
            buttonReceive = p.Find("BtnReceive");
            Transform icon = p.Find("icon");
            modelPos = icon.Find("Pos");

            // The same label as lUntouch below: InitUI gives it the localized title text, and
            // SetParam later substitutes the star count into it.
            starLabel = title1.Find("TitleLabel").GetComponent<UILabel>();

            icon1 = icon.Find("icon_1");
            icon2 = icon.Find("icon_2");
            icon3 = icon.Find("icon_3");

            petName = icon.Find("Name").GetComponent<UILabel>();
            petDesc = icon.Find("Desc").GetComponent<UILabel>();



            // The child named skill2 holds the two-slot layout (skill_4, skill_5) and skill3 holds
            // the three-slot layout (skill_1 to skill_3).
            skillGroup1 = icon.Find("skill2");
            skill4 = skillGroup1.Find("skill_4");
            skill5 = skillGroup1.Find("skill_5");

            skillGroup2 = icon.Find("skill3");
            skill1 = skillGroup2.Find("skill_1");
            skill2 = skillGroup2.Find("skill_2");
            skill3 = skillGroup2.Find("skill_3");

            UIEventListener.Get(buttonReceive.gameObject).onClick = OnClick_BtnReceive;

            // The three reward icons share one handler, which tells them apart by GameObject name.
            UIEventListener.Get(icon1.gameObject).onClick = ShowGoodTips;
            UIEventListener.Get(icon2.gameObject).onClick = ShowGoodTips;

            UIEventListener.Get(icon3.gameObject).onClick = ShowGoodTips;

            // All five skill slots share one handler; the hidden group's slots never get an id
            // name, but they cannot be clicked while inactive.
            UIEventListener.Get(skill1.gameObject).onClick = ShowPetSkillTips;
            UIEventListener.Get(skill2.gameObject).onClick = ShowPetSkillTips;
            UIEventListener.Get(skill3.gameObject).onClick = ShowPetSkillTips;
            UIEventListener.Get(skill4.gameObject).onClick = ShowPetSkillTips;
            UIEventListener.Get(skill5.gameObject).onClick = ShowPetSkillTips;

            UILabel petTips = icon.Find("Label3").GetComponent<UILabel>();
            petTips.text = QLanguage.GetLangCustom("Select_CollectDebris");

            UILabel desTips = icon.Find("Label4").GetComponent<UILabel>();
            desTips.text = QLanguage.GetLangCustom("Select_RewardItem");

            UILabel lblbuttonReceive = buttonReceive.Find("Label").GetComponent<UILabel>();
            lblbuttonReceive.text = QLanguage.GetLangWithSpace("Common_Claim", 1);

            UILabel lblbuttonOK = buttonOK.Find("Label").GetComponent<UILabel>();
            lblbuttonOK.text = QLanguage.GetLangWithSpace("Common_OK", 1);

            UILabel lActived = title3.Find("TitleLabel").GetComponent<UILabel>();
            lActived.text = QLanguage.GetLangCustom("MapExplorationResult_Claimed");

            UILabel lUntouch = title1.Find("TitleLabel").GetComponent<UILabel>();
            lUntouch.text = QLanguage.GetLangCustom("Select_Title");


        }

        /// <summary>
        /// Fills one reward slot and records its parameters and count for the later reward message.
        /// </summary>
        void setRewardIcon(int rewardId, Transform trans, int itemCount)
        {

            QGoodsIconParamStruct goodsParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId, null);

            UILabel label = trans.Find("Label").GetComponent<UILabel>();
            label.text = goodsParam.Name;
            // Renaming the slot to the item id is what lets ShowGoodTips recover which item was
            // clicked.
            trans.name = rewardId.ToString();
            QCommon.SetCommonItemSprite(trans, goodsParam, itemCount, false);//默认不显示title
            list_goodsParam.Add(goodsParam);
            list_goodsNum.Add(itemCount);
        }

        void ShowGoodTips(GameObject obj)
        {

            // Parses the item id that setRewardIcon wrote into the object's name.
            QUIManager.Instance.CreateCommonGoodsTips(int.Parse(obj.name), false, null, 0);
        }

        void SetSkillIcon(int skillId, Transform transIcon)
        {
            // Looks up the skill's display data, then sets the slot's icon atlas, sprite and name
            // label.
            QSkillData.QSkillInfoStruct skillInfo = QSkillData.Instance.GetSkillInfoStruct(skillId);

            UISprite sprite = transIcon.Find("Bg").GetComponent<UISprite>();
            UILabel label = transIcon.Find("Label").GetComponent<UILabel>();

            sprite.atlas = QUIManager.Instance.GetUIAtlas(skillInfo.atlas_name);
            sprite.spriteName = skillInfo.icon_sprite_name;
            // The slot is renamed to the skill id for ShowPetSkillTips to read back.
            transIcon.gameObject.name = skillId.ToString();
            label.text = skillInfo.name;
        }

        void ShowPetSkillTips(GameObject obj)
        {
            // Reads back the skill id that SetSkillIcon wrote into the object's name.
            int skillId = QCommon.GetIntFromStringEnding(obj.name);
            QUIManager.Instance.CreateSkillTipsUI(skillId);
        }


        void OnClick_BtnOK(GameObject obj)
        {
            CloseUI();
        }


        void OnClick_BtnReceive(GameObject obj)
        {

            // Sends the claim with the chapter config id and star threshold, closes the popup,
            // then posts the reward message built from the lists collected in setRewardIcon.
            QSelectLevelData.Instance.RequestClaimChapterStarReward(m_chapterDto.cfg_id, m_needStart);
            CloseUI();

            QSelectLevelData.Instance.Reward_SendSelfMessage(list_goodsParam, list_goodsNum);
        }

        void CloseUI()
        {
            // The popup is removed by its registered UI name, not through a reference to this
            // controller.
            QUIManager.Instance.RemoveUIByName("UI_SelectLevelFinalTips");
        }

        #endregion
    }
}
