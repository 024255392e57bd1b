/*
 * Shows up to two shared entries side by side in a chat share list. Each entry is cloned from a
 * template and filled from a trade item, pet, pet spirit or signet DTO. Every Show method first
 * calls CreateItems, which lazily clones the template twice and wires the click handlers. Per-slot
 * views and the wrapped data then live in parallel arrays indexed 0 and 1. A click recovers its
 * slot index from the trailing digit of the clicked object's name and passes that slot's
 * ChatShareListObjectData to onClick or onClickIcon. Clear destroys the clones so that the next
 * Show call rebuilds them.
 */
using UnityEngine;

namespace MELVERIX
{
  public class QChatShareListDoubleItem : MonoBehaviour
  {
    [SerializeField]
    public Transform templateItem;

    /// <summary>
    /// Local positions for the two clones, indexed by slot; CreateItems reads entries 0 and 1, so
    /// the array needs at least two entries.
    /// </summary>
    [SerializeField]
    public Vector3[] itemPos = new Vector3[2]; // item的坐标

    private Transform _cachedTransform;
    /// <summary>
    /// Looks up the transform once on first access and reuses it afterwards.
    /// </summary>
    private Transform cachedTransform
    {
      get
      {
        return _cachedTransform ?? (_cachedTransform = transform);
      }
    }

    /// <summary>
    /// Parallel arrays of length two indexed by slot; _doubleObject being null marks that the
    /// clones have not been built yet.
    /// </summary>
    ChatShareListObjectData[] _doubleObject = null;
    Transform[] _doubleItem = null;
    Transform[] _doubleIcon = null;
    Transform[] _doublePetIcon = null;
    Transform[] _doubleButton = null;
    /// <summary>
    /// Runs its body only while _doubleObject is null, so repeated Show calls reuse the same two
    /// clones.
    /// </summary>
    private void CreateItems()
    {
      if (_doubleObject == null)
      {
        _doubleObject = new ChatShareListObjectData[2];
        _doubleItem = new Transform[2];
        _doubleIcon = new Transform[2];
        _doublePetIcon = new Transform[2];
        _doubleButton = new Transform[2];

        for (int i = 0; i < 2; i++)
        {
          GameObject rootObj = GameObject.Instantiate(templateItem.gameObject) as GameObject;
          rootObj.name = "item_" + i;
          Transform rootTrans = rootObj.transform;
          rootTrans.parent = cachedTransform;
          rootTrans.LocalNormalize();
          rootTrans.localPosition = itemPos[i];

          _doubleItem[i] = rootTrans;
          // The template must contain children named Icon_com, Icon_pet and Button. Each is
          // renamed with the slot index as a suffix, e.g. Button_1, which the click handlers parse
          // back into index 1.
          _doubleIcon[i] = rootTrans.Find("Icon_com");
          _doubleIcon[i].name = "Icon_" + i;
          _doublePetIcon[i] = rootTrans.Find("Icon_pet");
          _doublePetIcon[i].name = "IconP_" + i;
          _doubleButton[i] = rootTrans.Find("Button");
          _doubleButton[i].name = "Button_" + i;

          // Both icons share OnClickItemIcon, while only the button goes to OnClickItemLinkButton.
          UIEventListener.Get(_doubleButton[i].gameObject).onClick = OnClickItemLinkButton;
          UIEventListener.Get(_doubleIcon[i].gameObject).onClick = OnClickItemIcon;
          UIEventListener.Get(_doublePetIcon[i].gameObject).onClick = OnClickItemIcon;

          // Activated here regardless of the template's own active state.
          rootObj.SetActive(true);
        }
      }
    }

    /// <summary>
    /// Destroys both clones and drops the arrays, so the next CreateItems call builds fresh ones;
    /// when nothing has been built, it does nothing.
    /// </summary>
    public void Clear()
    {
      if (_doubleObject != null)
      {
        for (int i = 0; i < _doubleItem.Length; i++)
        {
          if (_doubleItem[i] != null)
          {
            GameObject.Destroy(_doubleItem[i].gameObject);
          }
          _doubleItem[i] = null;
          _doubleIcon[i] = null;
          _doubleButton[i] = null;
          _doubleObject[i] = null;
        }

        _doubleObject = null;
        _doubleItem = null;
        _doubleIcon = null;
        _doubleButton = null;
      }
    }

    /// <summary>
    /// A null argument hides that slot and clears its stored data, so passing a single item shows a
    /// single entry.
    /// </summary>
    public void ShowMarketItems(ProtoBuf.TradeItemDto item1, ProtoBuf.TradeItemDto item2)
    {
      CreateItems();

      for (int i = 0; i < 2; i++)
      {
        Transform itemTrans = _doubleItem[i];
        ProtoBuf.TradeItemDto param = (i == 0 ? item1 : item2);
        if (param != null)
        {
          itemTrans.gameObject.SetActive(true);
          ChatShareListObjectData data = new ChatShareListObjectData(param);
          object dtoParam = QChatLogic.GetDtoFromTradeDto(param);
          // goodsParam supplies the name, quality, config and icon data used by every label and
          // sprite below.
          QGoodsIconParamStruct goodsParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.cfg_id, dtoParam);

          data.fastName = goodsParam.Name;
          _doubleObject[i] = data;

          // Market items carrying a pet use the pet icon with the config cast to PetCfg; the Bind
          // marker is always hidden here, unlike in ShowPetItems.
          if (param.pet != null)  // 宠物类型的物品
          {
            _doublePetIcon[i].gameObject.SetActive(true);
            //宠物精灵
            _doubleIcon[i].gameObject.SetActive(false);
            PetCfg petCfg = (PetCfg)goodsParam.Config;
            QCommon.SetCommonPetSprite(_doublePetIcon[i], petCfg, true);
            //绑定属性
            Transform petbindsprite = _doublePetIcon[i].Find("Bind");
            if (petbindsprite != null)
            {
              petbindsprite.gameObject.SetActive(false);
            }
          }
          else
          {
            _doublePetIcon[i].gameObject.SetActive(false);
            _doubleIcon[i].gameObject.SetActive(true);
            QCommon.SetCommonItemSprite(_doubleIcon[i], goodsParam);
          }

          UILabel uiLabel = null;
          uiLabel = itemTrans.Find("PropValue0").GetComponent<UILabel>();
          uiLabel.text = goodsParam.Name;
          Color dd = QCommon.GetQualityColor(goodsParam.Quality);
          uiLabel.color = dd;

          uiLabel = itemTrans.Find("PropValue1").GetComponent<UILabel>();
          uiLabel.text = param.amount.ToString();

          Transform prop2 = itemTrans.Find("PropValue2");
          uiLabel = prop2.GetComponent<UILabel>();
          // Regular items show the total price, e.g. amount 3 at unit_price 50 gives 150. Precious
          // items show maxPrice instead, and the label is moved to x = 15 while keeping its y and
          // z.
          if (!QTradeData.IsPresiousTradeItem(param))
          {
            uiLabel.text = (param.amount * param.unit_price).ToString();
          }
          else
          {
            uiLabel.text = param.maxPrice.ToString();
            prop2.localPosition = new Vector3(15f, prop2.localPosition.y, prop2.localPosition.z);
          }

          uiLabel = itemTrans.Find("PropName1").GetComponent<UILabel>();
          uiLabel.text = QLanguage.GetLangCustom("Common_Num");

          uiLabel = itemTrans.Find("PropName2").GetComponent<UILabel>();
          // The caption follows the same precious check as the value above, so caption and value
          // stay paired.
          if (!QTradeData.IsPresiousTradeItem(param))
          {
            uiLabel.text = QLanguage.GetLangCustom("CHATSHAREWINDOW_TRADE_PROP_2");
          }
          else
          {
            uiLabel.text = QLanguage.GetLangCustom("CHATSHAREWINDOW_TRADE_PROP_2_Auction");
          }
        }
        else
        {
          itemTrans.gameObject.SetActive(false);
          _doubleObject[i] = null;
        }
      }
    }
    /// <summary>
    /// Pet slots always use the pet icon and show the Bind marker only when param.bound is true.
    /// </summary>
    public void ShowPetItems(ProtoBuf.PetDto item1, ProtoBuf.PetDto item2)
    {
      CreateItems();
      for (int i = 0; i < 2; i++)
      {
        Transform itemTrans = _doubleItem[i];
        ProtoBuf.PetDto param = (i == 0 ? item1 : item2);
        if (param != null)
        {
          itemTrans.gameObject.SetActive(true);
          ChatShareListObjectData data = new ChatShareListObjectData(param);
          QGoodsIconParamStruct goodsParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.cfg_id, null);
          PetCfg petCfg = (PetCfg)goodsParam.Config;

          data.fastName = goodsParam.Name;
          _doubleObject[i] = data;

          _doublePetIcon[i].gameObject.SetActive(true);
          _doubleIcon[i].gameObject.SetActive(false);
          QCommon.SetCommonPetSprite(_doublePetIcon[i], petCfg, true);

          Transform petbindsprite = _doublePetIcon[i].Find("Bind");
          if (petbindsprite != null)
          {
            petbindsprite.gameObject.SetActive(param.bound);
          }

          UILabel uiLabel = null;
          uiLabel = itemTrans.Find("PropValue0").GetComponent<UILabel>();
          uiLabel.text = goodsParam.Name;
          Color dd = QCommon.GetQualityColor(goodsParam.Quality);
          uiLabel.color = dd;

          uiLabel = itemTrans.Find("PropValue1").GetComponent<UILabel>();
          // Counts are shown against fixed caps, e.g. 4 features gives 4/6 and 5 skill books gives
          // 5/8.
          uiLabel.text = param.features.Count + "/" + 6;

          uiLabel = itemTrans.Find("PropValue2").GetComponent<UILabel>();
          uiLabel.text = param.skill_books.Count + "/" + 8;

          uiLabel = itemTrans.Find("PropName1").GetComponent<UILabel>();
          uiLabel.text = QLanguage.GetLangCustom("Pet_Feature");

          uiLabel = itemTrans.Find("PropName2").GetComponent<UILabel>();
          uiLabel.text = QLanguage.GetLangCustom("SkillBook_Name");
        }
        else
        {
          itemTrans.gameObject.SetActive(false);
          _doubleObject[i] = null;
        }
      }
    }

    /// <summary>
    /// Pet spirits use the normal item icon, with their config cast to PetSpiritCfg for the
    /// potential cap.
    /// </summary>
    public void ShowPetSpiriteItems(ProtoBuf.PetSpiritDto item1, ProtoBuf.PetSpiritDto item2)
    {
      CreateItems();
      for (int i = 0; i < 2; i++)
      {
        Transform itemTrans = _doubleItem[i];
        ProtoBuf.PetSpiritDto param = (i == 0 ? item1 : item2);
        if (param != null)
        {
          itemTrans.gameObject.SetActive(true);
          ChatShareListObjectData data = new ChatShareListObjectData(param);
          QGoodsIconParamStruct goodsParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.cfg_id, null);
          PetSpiritCfg petSpiritCfg = (PetSpiritCfg)goodsParam.Config;

          data.fastName = goodsParam.Name;
          _doubleObject[i] = data;

          _doublePetIcon[i].gameObject.SetActive(false);
          _doubleIcon[i].gameObject.SetActive(true);
          QCommon.SetCommonItemSprite(_doubleIcon[i], goodsParam);

          UILabel uiLabel = null;
          uiLabel = itemTrans.Find("PropValue0").GetComponent<UILabel>();
          uiLabel.text = goodsParam.Name;
          Color dd = QCommon.GetQualityColor(goodsParam.Quality);
          uiLabel.color = dd;

          uiLabel = itemTrans.Find("PropValue1").GetComponent<UILabel>();
          // Shows current against maximum potential, e.g. 40 with MaxPotential 100 gives 40/100.
          uiLabel.text = param.potential + "/" + petSpiritCfg.MaxPotential;

          uiLabel = itemTrans.Find("PropValue2").GetComponent<UILabel>();
          // activate_index is shown one-based, e.g. index 0 among 3 activatable skill ids gives
          // 1/3.
          uiLabel.text = (param.activate_index + 1) + "/" + param.can_activate_skill_id.Count;

          uiLabel = itemTrans.Find("PropName1").GetComponent<UILabel>();
          uiLabel.text = QLanguage.GetLangCustom("Common_Potencial");

          uiLabel = itemTrans.Find("PropName2").GetComponent<UILabel>();
          uiLabel.text = QLanguage.GetLangCustom("Formation_SelectSkill");
        }
        else
        {
          itemTrans.gameObject.SetActive(false);
          _doubleObject[i] = null;
        }
      }
    }

    /// <summary>
    /// Unlike the pet paths, this passes the signet DTO itself to the icon lookup alongside cfgId.
    /// </summary>
    public void ShowSignetItems(ProtoBuf.SignetDto item1, ProtoBuf.SignetDto item2)
    {
      CreateItems();
      for (int i = 0; i < 2; i++)
      {
        Transform itemTrans = _doubleItem[i];
        ProtoBuf.SignetDto param = (i == 0 ? item1 : item2);
        if (param != null)
        {
          itemTrans.gameObject.SetActive(true);
          ChatShareListObjectData data = new ChatShareListObjectData(param);
          QGoodsIconParamStruct goodsParam = QGoodsIconParamStruct.GetGoodsIconParamByCfgId(param.cfgId, param);
          SignetMainCfg signetCfg = (SignetMainCfg)goodsParam.Config;
          data.fastName = goodsParam.Name;
          _doubleObject[i] = data;

          _doublePetIcon[i].gameObject.SetActive(false);
          _doubleIcon[i].gameObject.SetActive(true);
          QCommon.SetCommonItemSprite(_doubleIcon[i], goodsParam);

          UILabel uiLabel = null;
          uiLabel = itemTrans.Find("PropValue0").GetComponent<UILabel>();
          uiLabel.text = goodsParam.Name;
          Color dd = QCommon.GetQualityColor(goodsParam.Quality);
          uiLabel.color = dd;

          uiLabel = itemTrans.Find("PropValue1").GetComponent<UILabel>();
          // The weight comes from the signet config, not the DTO.
          uiLabel.text = signetCfg.Load.ToString();

          uiLabel = itemTrans.Find("PropValue2").GetComponent<UILabel>();
          // Properties count against a fixed cap of 3, e.g. 2 properties give 2/3.
          uiLabel.text = (param.signet_property.Count) + "/" + 3;

          uiLabel = itemTrans.Find("PropName1").GetComponent<UILabel>();
          uiLabel.text = QLanguage.GetLangCustom("Signet_Weight_Title");

          uiLabel = itemTrans.Find("PropName2").GetComponent<UILabel>();
          uiLabel.text = QLanguage.GetLangCustom("Common_Attribute");
        }
        else
        {
          itemTrans.gameObject.SetActive(false);
          _doubleObject[i] = null;
        }
      }
    }

    /// <summary>
    /// onClick fires from a slot's Button and onClickIcon from either of its icons; each receives
    /// the data stored for that slot.
    /// </summary>
    public delegate void OnClickDoubleItemCallback(ChatShareListObjectData data);
    public OnClickDoubleItemCallback onClick;
    public OnClickDoubleItemCallback onClickIcon;

    /// <summary>
    /// Relies on the name suffix set in CreateItems, e.g. Button_0 yields index 0; nothing is
    /// called when no handler is assigned.
    /// </summary>
    private void OnClickItemLinkButton(GameObject g)
    {
      int idx = QCommon.GetIntFromStringEnding(g.name);
      if (onClick != null)
      {
        onClick(_doubleObject[idx]);
      }
    }
    /// <summary>
    /// Same index lookup as the button handler, applied to the Icon_ and IconP_ names.
    /// </summary>
    private void OnClickItemIcon(GameObject g)
    {
      int idx = QCommon.GetIntFromStringEnding(g.name);
      if (onClickIcon != null)
      {
        onClickIcon(_doubleObject[idx]);
      }
    }
  }
}
