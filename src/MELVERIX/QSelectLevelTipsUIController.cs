/*
 * Shows a popup for one chapter star-reward box, with three reward icons, a title and buttons that
 * depend on the box state, and a claim action. PreInit runs InitUI, which looks up the child
 * transforms, wires click handlers and sets the localized texts. SetParam must run after that,
 * because it fills the icons and toggles the titles and buttons already found. Each reward icon it
 * sets is also added to two parallel lists, which are later passed on after the reward is claimed.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using UnityEngine;

namespace MELVERIX
{
public class QSelectLevelTipsUIController : QBaseController
{
    private Transform m_cacheTrans;
    private Transform title1;
    private Transform title2;
    private Transform title3;
    private Transform buttonOK;
    private Transform buttonReceive;
    private Transform icon1;
    private Transform icon2;
    private Transform icon3;

    private ChapterDto m_chapterDto;
    private int m_needStart;

    private UILabel starLabel;
    private List<QGoodsIconParamStruct> list_goodsParam = new List<QGoodsIconParamStruct>();
    private List<int> list_goodsNum = new List<int>();

    public QSelectLevelTipsUIController()
    {

    }
    protected override void PreInit()
    {
        this.InitUI();
    }

    public void SetParam(int cfgId, int needStar,ChapterDto chapterDto, QSelectLevelUIController.BOXSTATE state)
    {
        this.m_chapterDto = chapterDto;
        m_needStart = needStar;
        // Stars still needed, with a negative total counted as zero; for example, needing 30 with
        // 18 earned gives 12.
        int starLeft = (needStar - Mathf.Max(0, chapterDto.total_star));
        ChapterLevelDroppackCfg cfg = CfgManager.GetConfigById<ChapterLevelDroppackCfg>(cfgId, false);
        int itemId1;
        // The first item id can be a semicolon-separated list with one entry per profession.
        // Profession modulo 10, minus one, picks the entry, so profession 23 selects index 2, the
        // third entry.
        if (cfg.ItemId1.Contains(";"))
        {
            string[] tempArray = cfg.ItemId1.Split(';');
            itemId1 = int.Parse(tempArray[(QYPlayerInfoData.Instance.PlayerInfo.public_info.profession % 10) - 1]);
        }
        else
        {
            itemId1 = int.Parse(cfg.ItemId1);
        }

        SetRewardIcon(itemId1, icon1, cfg.ItemNum1);
        SetRewardIcon(int.Parse(cfg.ItemId2),icon2, cfg.ItemNum2);
        SetRewardIcon(int.Parse(cfg.ItemId3), icon3, cfg.ItemNum3);

        switch (state)
        {
            case QSelectLevelUIController.BOXSTATE.NOTOPEN:
                title1.gameObject.SetActive(true);
                title2.gameObject.SetActive(false);
                title3.gameObject.SetActive(false);
                buttonOK.gameObject.SetActive(true);
                buttonReceive.gameObject.SetActive(false);
                // Fills the "%1" placeholder in the text set in InitUI. This is done only for the
                // not-yet-openable state, the only state that shows this label.
                starLabel.text = starLabel.text.Replace("%1", starLeft.ToString());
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
        };
    }
    private void InitUI()
    {
        m_cacheTrans = this.transform.Find("Root/Panel");
        this.title1 = m_cacheTrans.Find("Title1");
        this.title2 = m_cacheTrans.Find("Title2");
        this.title3 = m_cacheTrans.Find("Title3");

        this.buttonOK = m_cacheTrans.Find("BtnEnter");
        this.buttonReceive = m_cacheTrans.Find("BtnReceive");

        // starLabel sits under Title1, so it is shown only while Title1 is active.
        this.starLabel = this.title1.Find("TitleLabel").GetComponent<UILabel>();

        var icontran = m_cacheTrans.Find("icon");
        this.icon1 = icontran.Find("icon_1");
        this.icon2 = icontran.Find("icon_2");
        this.icon3 = icontran.Find("icon_3");

        // Every icon shares one tips handler, which tells icons apart by their GameObject name
        // (see SetRewardIcon).
        UIEventListener.Get(this.buttonOK.gameObject).onClick = this.OnClick_BtnOK;
        UIEventListener.Get(this.buttonReceive.gameObject).onClick = this.OnClick_BtnReceive;
        UIEventListener.Get(this.icon1.gameObject).onClick = this.ShowGoodTips;
        UIEventListener.Get(this.icon2.gameObject).onClick = this.ShowGoodTips;
        UIEventListener.Get(this.icon3.gameObject).onClick = this.ShowGoodTips;

        this.title2.Find("TitleLabel").GetComponent<UILabel>().text = QLanguage.GetLangCustom("Share_GetRewards");
        this.title3.Find("TitleLabel").GetComponent<UILabel>().text = QLanguage.GetLangCustom("MapExplorationResult_Claimed");
        this.starLabel.text = QLanguage.GetLangCustom("Select_Title");
        
        this.buttonReceive.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Common_Claim",1);
        this.buttonOK.Find("Label").GetComponent<UILabel>().text = QLanguage.GetLangWithSpace("Common_OK", 1);

    }

    private void SetRewardIcon(int rewardId, Transform transForm,int itemCount)
    {
        QGoodsIconParamStruct param = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(rewardId, null);
        // The config id is stored as the object name so ShowGoodTips can parse it back on click.
        transForm.gameObject.name = rewardId.ToString();
        QCommon.SetCommonItemSprite(transForm,param,itemCount,false);

        UILabel name = transForm.Find("Label").GetComponent<UILabel>();
        name.text = param.Name;

        // Each entry in list_goodsParam has its count at the same index in list_goodsNum.
        this.list_goodsParam.Add(param);
        this.list_goodsNum.Add(itemCount);
    }

    private void ShowGoodTips(GameObject obj)
    {
        // int.Parse only succeeds on objects renamed by SetRewardIcon.
        QUIManager.Instance.CreateCommonGoodsTips(int.Parse(obj.name), false, null, 0);
    
    }

    private void OnClick_BtnOK(GameObject obj)
    {
        CloseUI();
    }

    private void OnClick_BtnReceive(GameObject obj)
    {
        // Sends the claim request using the chapter and star threshold stored by SetParam. It then
        // closes the popup and posts the collected rewards and counts.
        QSelectLevelData.Instance.RequestClaimChapterStarReward(this.m_chapterDto.cfg_id,this.m_needStart);
        this.CloseUI();
        QSelectLevelData.Instance.Reward_SendSelfMessage(list_goodsParam, list_goodsNum);

    }

    private void CloseUI()
    {
        QUIManager.Instance.RemoveUIByName("UI_SelectLevelTips");
    }
}
}
