/*
 * Fills a skill tooltip panel with the icon, level, name, description and an extra-effect text for
 * one skill id. PreInit caches QSkillData and finds the child nodes under Top and Bottom, SetParam
 * stores the id, and PostInit then draws everything once through UpdateUI. Outside a running game
 * the skill info is built from config tables, and in game it comes from QSkillData. The buff text
 * is read from the skill's effect config.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace MELVERIX
{
    public class QSkillCommonTipsUIController : QBaseController
    {
        private Transform cacheTrans;
        private Transform maskBg;
        private Transform materialIcon;
        private UILabel skillName;
        private UILabel skillDesc;
        private UILabel skillBuffDesc;

        private QSkillData data;
        private int skillId;

        /// <summary>
        /// Reused buffer for the effect text, emptied at the start of each build.
        /// </summary>
        StringBuilder sb = new StringBuilder(string.Empty);

        protected override void PreInit()
        {
            data = QSkillData.Instance;
            InitUI();
        }

        protected override void PostInit()
        {
            UpdateUI();
        }

        private void InitUI()
        {
            cacheTrans = transform;

            // These paths must match the panel's hierarchy; a missing child makes Find return
            // null, and the next call on it fails.
            Transform top = cacheTrans.Find("Top");
            materialIcon = top.Find("icon");
            skillName = top.Find("name").GetComponent<UILabel>();
            skillDesc = top.Find("skillnote").GetComponent<UILabel>();

            Transform bottom = cacheTrans.Find("Bottom");
            skillBuffDesc = bottom.Find("Buff/Label").GetComponent<UILabel>();
        }

        /// <summary>
        /// Must run before PostInit draws the panel, since UpdateUI only reads skillId; an id of 0
        /// leaves the panel unchanged.
        /// </summary>
        public void SetParam(int skill_id)
        {
            skillId = skill_id;
        }

        private void UpdateUI()
        {
            if (skillId == 0)
            {
                return;
            }

            QSkillData.QSkillInfoStruct d = new QSkillData.QSkillInfoStruct();
            // Outside IN_GAME the struct is filled from SkillCfg or PassiveSkillCfg, depending on
            // whether QSkillData reports the id as active.
            if (QGameManager.Instance.GameState != QGameState.IN_GAME)
            {
                d = new QSkillData.QSkillInfoStruct()
                {
                    id = skillId,
                    is_active_skill = QSkillData.Instance.IsActiveSkill(skillId),
                };

                if (d.is_active_skill)
                {
                    SkillCfg cfg = CfgManager.GetConfigById<SkillCfg>(skillId, false);
                    d.name = QLanguage.GetLang(LangConfig.SKILL_NAME, skillId);
                    d.desc = QLanguage.GetLang(LangConfig.SKILL_DESC, skillId);
                    // The sprite name is "icon" plus the config Icon value, and the atlas is
                    // chosen from the same value.
                    d.icon_sprite_name = "icon" + cfg.Icon;
                    d.level = cfg.Level;
                    d.sType = QLanguage.GetLangCustom("Skill_Equip_ActiveSkill");
                    d.atlas_name = QCommon.GetSkillIconAtalsName(cfg.Icon);
                }
                else
                {
                    PassiveSkillCfg cfg = CfgManager.GetConfigById<PassiveSkillCfg>(skillId, false);
                    d.name = QLanguage.GetLang(LangConfig.PASSIVESKILL_NAME, skillId);
                    d.desc = QLanguage.GetLang(LangConfig.PASSIVESKILL_DESC, skillId);
                    d.icon_sprite_name = "icon" + cfg.Icon;
                    d.level = cfg.SkillLevel;
                    d.sType = QLanguage.GetLangCustom("Skill_Equip_PassiveSkill");
                    d.atlas_name = QCommon.GetSkillIconAtalsName(cfg.Icon);
                }
            }
            else
            {
                d = data.GetSkillInfoStruct(skillId);
            }

            UISprite sp = materialIcon.GetComponent<UISprite>();
            sp.atlas = QUIManager.Instance.GetUIAtlas(d.atlas_name);
            sp.spriteName = d.icon_sprite_name;

            UILabel label = materialIcon.Find("Level").GetComponent<UILabel>();
            label.text = QLanguage.GetLangCustom("Common_Level_Backup") + d.level;

            skillName.text = d.name;

            skillDesc.text = d.desc;

            Transform effectTf = cacheTrans.Find("Bottom");

            // effid stays 0 unless a config gives a positive id, and 0 leads to the NULL
            // placeholder text below.
            int effid = 0;
            if (!data.IsActiveSkill(skillId))
            {
                PassiveSkillCfg cfg = CfgManager.GetConfigById<PassiveSkillCfg>(skillId, false);
                effid = cfg.EffectId;
            }
            else
            {
                SkillCfg skillCfg = CfgManager.GetConfigById<SkillCfg>(skillId, false);
                string strEffectCode = string.Empty;
                strEffectCode = skillCfg.EffectId;
                // Active skills store effect ids as text, and only the first ';'-separated entry
                // is used, so "12;15" gives 12. TryParse leaves effid at 0 if the text is not a
                // number.
                if (strEffectCode.Contains(";"))
                {
                    string[] tempStr = strEffectCode.Split(';');
                    int.TryParse(tempStr[0], out effid);
                }
                else
                {
                    int.TryParse(strEffectCode, out effid);
                }
            }

            sb.Remove(0, sb.Length);
            if (effid > 0)
            {
                effectTf.gameObject.SetActive(true);
                SkillEffectCfg effCfg = CfgManager.GetConfigById<SkillEffectCfg>(effid, false);

                int buffid = 0;
                // The buff id likewise takes only the first ';' entry; int.Parse is used here, so
                // the text must be numeric.
                if (effCfg.BuffId.Contains(";"))
                {
                    string[] temp_str = effCfg.BuffId.Split(';');
                    buffid = int.Parse(temp_str[0]);
                }
                else
                {
                    buffid = int.Parse(effCfg.BuffId);
                }
                if (buffid > 0)
                {
                    // The result is two lines: the additional-effects template with %1 set to the
                    // buff name, then the description template with %1 set to the buff
                    // description, or to the NULL text when that is empty.
                    sb.Append(QLanguage.GetLangCustom("Common_AdditionalEffects").Replace("%1", QLanguage.GetLang(LangConfig.BUFF_NAME, buffid)));
                    sb.Append("\n");
                    string strEffDesc = QLanguage.GetLang(LangConfig.BUFF_DESC, buffid);
                    if (string.IsNullOrEmpty(strEffDesc))
                    {
                        strEffDesc = QLanguage.GetLangCustom("NULL");
                    }
                    sb.Append(QLanguage.GetLangCustom("Common_EffectDescription").Replace("%1", strEffDesc));
                }
                else
                {
                    // A non-positive buff id fills both lines with the NULL text, the same as a
                    // missing effect.
                    sb.Append(QLanguage.GetLangCustom("Common_AdditionalEffects").Replace("%1", QLanguage.GetLangCustom("NULL")));
                    sb.Append("\n");
                    sb.Append(QLanguage.GetLangCustom("Common_EffectDescription").Replace("%1", QLanguage.GetLangCustom("NULL")));
                }
            }
            else
            {
                sb.Append(QLanguage.GetLangCustom("Common_AdditionalEffects").Replace("%1", QLanguage.GetLangCustom("NULL")));
                sb.Append("\n");
                sb.Append(QLanguage.GetLangCustom("Common_EffectDescription").Replace("%1", QLanguage.GetLangCustom("NULL")));
            }

            skillBuffDesc.text = sb.ToString();
        }
    }
}
