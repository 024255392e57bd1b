/*
 * Declares the protobuf-net message contracts that a client and server exchange for seven-day
 * targets, share rewards, a mystery shop and normal item purchases, capsule toys, sign-in,
 * signets, and skills and talents; the classes hold data only and contain no logic. Most actions
 * pair a request class with a response class, and several requests and responses declare no
 * fields, so they serialize to an empty message. Nested message types reach other classes through
 * list or single message fields, and SpendType and SignInStatus enum values are written as
 * varints. Every class keeps a private extension object, so fields it does not declare are carried
 * through a read and a rewrite instead of being lost.
 */
using System.Collections.Generic;
using ProtoBuf;
using System;
namespace ProtoBuf
{
/// <summary>
/// Declares no protobuf members, so serializing a new instance produces zero bytes and only the
/// chosen type distinguishes it from the other empty messages here.
/// </summary>
[Serializable, ProtoContract(Name=@"ClaimSevenTargetResponse")]
public class ClaimSevenTargetResponse : IExtensible
{
  /// <summary>
  /// Holds wire fields whose numbers this class does not declare; protobuf-net reaches it through
  /// the IExtensible method below and writes its contents back out on serialization. It stays null
  /// until something asks for it with createIfMissing set.
  /// </summary>
  private IExtension extensionObject;

  /// <summary>
  /// protobuf-net creates the object through a parameterless constructor before assigning members,
  /// so each class in this file declares one even though it does no work.
  /// </summary>
  public ClaimSevenTargetResponse() {}

  /// <summary>
  /// Explicit interface implementation, so ordinary callers do not see it and protobuf-net calls it
  /// through IExtensible; the field is passed by ref so the helper can allocate and store an
  /// extension when createIfMissing is true, and with false and nothing stored it returns null
  /// instead of allocating. Every class below repeats this pattern.
  /// </summary>
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
/// <summary>
/// Another field-less message; any bytes that arrive for it end up in its extension object.
/// </summary>
[Serializable, ProtoContract(Name=@"GetSevenTargetRequest")]
public class GetSevenTargetRequest : IExtensible
{
  private IExtension extensionObject;

  public GetSevenTargetRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetSevenTargetResponse")]
public class GetSevenTargetResponse : IExtensible
{
  private int _open_days;
  /// <summary>
  /// The readonly list is created with the object and is never null; callers fill it with Add. With
  /// no setter, protobuf-net appends decoded items to this same list, so deserializing into an
  /// instance that already holds entries keeps the old ones.
  /// </summary>
  private readonly List<OneTargetDto> _one_target = new List<OneTargetDto>();
  private int _close_time;
  private IExtension extensionObject;

  public GetSevenTargetResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// IsRequired = true makes protobuf-net write tag 1 even when the value is 0; TwosComplement
  /// encodes the int as a plain varint, so 0 to 127 take one byte while a negative value such as -1
  /// takes ten.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"open_days", DataFormat = DataFormat.TwosComplement)]
  public int open_days
  {
    get { return _open_days; }
    set { _open_days = value; }
  }
  /// <summary>
  /// A repeated field: each OneTargetDto is written as its own length-delimited tag-2 entry, and an
  /// empty list writes nothing, so a reader cannot tell it from an absent field.
  /// </summary>
  [ProtoMember(2, Name=@"one_target", DataFormat = DataFormat.Default)]
  public List<OneTargetDto> one_target
  {
    get { return _one_target; }
  }

  /// <summary>
  /// DefaultValue(0) together with IsRequired = false tells protobuf-net to skip the field when it
  /// holds 0 and to leave it at 0 when absent, so setting close_time = 0 emits no tag-3 bytes and
  /// reads back the same as never setting it.
  /// </summary>
  [global::System.ComponentModel.DefaultValue(default(int))]
  [ProtoMember(3, IsRequired = false, Name=@"close_time", DataFormat = DataFormat.TwosComplement)]
  public int close_time
  {
    get { return _close_time; }
    set { _close_time = value; }
  }
}
[Serializable, ProtoContract(Name=@"OneTargetDto")]
public class OneTargetDto : IExtensible
{
  /// <summary>
  /// Three plain ints that the contract neither validates nor limits; any int value, negative ones
  /// included, round-trips unchanged.
  /// </summary>
  private int _seven_cfg_id;
  private int _progress;
  private int _status;
  private IExtension extensionObject;

  public OneTargetDto() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// All three members are required, so every OneTargetDto writes tags 1, 2 and 3 even when they
  /// hold zero.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"seven_cfg_id", DataFormat = DataFormat.TwosComplement)]
  public int seven_cfg_id
  {
    get { return _seven_cfg_id; }
    set { _seven_cfg_id = value; }
  }
  [ProtoMember(2, IsRequired = true, Name=@"progress", DataFormat = DataFormat.TwosComplement)]
  public int progress
  {
    get { return _progress; }
    set { _progress = value; }
  }
  [ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
  public int status
  {
    get { return _status; }
    set { _status = value; }
  }
}
/// <summary>
/// Field-less request and response pair; like the notice pair that follows, it carries no data
/// beyond any extension fields.
/// </summary>
[Serializable, ProtoContract(Name=@"ClaimShareRewardRequest")]
public class ClaimShareRewardRequest : IExtensible
{
  private IExtension extensionObject;

  public ClaimShareRewardRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"ClaimShareRewardResponse")]
public class ClaimShareRewardResponse : IExtensible
{
  private IExtension extensionObject;

  public ClaimShareRewardResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"NoticeShareSuccessRequest")]
public class NoticeShareSuccessRequest : IExtensible
{
  private IExtension extensionObject;

  public NoticeShareSuccessRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"NoticeShareSuccessResponse")]
public class NoticeShareSuccessResponse : IExtensible
{
  private IExtension extensionObject;

  public NoticeShareSuccessResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"BuyMysteryItemRequest")]
public class BuyMysteryItemRequest : IExtensible
{
  /// <summary>
  /// The only data in this request, the config_id.
  /// </summary>
  private int _config_id;
  private IExtension extensionObject;

  public BuyMysteryItemRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Required, so a config_id of 0 is still written under tag 1.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
}
/// <summary>
/// Has the same single field, tag 1 as a required int, as BuyMysteryItemRequest, so bytes written
/// by one decode as the other.
/// </summary>
[Serializable, ProtoContract(Name=@"BuyMysteryItemResponse")]
public class BuyMysteryItemResponse : IExtensible
{
  private int _config_id;
  private IExtension extensionObject;

  public BuyMysteryItemResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
}
[Serializable, ProtoContract(Name=@"BuyNormalItemRequest")]
public class BuyNormalItemRequest : IExtensible
{
  private int _config_id;
  /// <summary>
  /// The contract accepts any int for amount, including 0 or a negative number, and writes it as
  /// given.
  /// </summary>
  private int _amount;
  private IExtension extensionObject;

  public BuyNormalItemRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
  /// <summary>
  /// Required like config_id, so both tags are always present in the encoded request.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = DataFormat.TwosComplement)]
  public int amount
  {
    get { return _amount; }
    set { _amount = value; }
  }
}
/// <summary>
/// Mirrors BuyNormalItemRequest field for field: config_id at tag 1 and amount at tag 2, both
/// required ints.
/// </summary>
[Serializable, ProtoContract(Name=@"BuyNormalItemResponse")]
public class BuyNormalItemResponse : IExtensible
{
  private int _config_id;
  private int _amount;
  private IExtension extensionObject;

  public BuyNormalItemResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"config_id", DataFormat = DataFormat.TwosComplement)]
  public int config_id
  {
    get { return _config_id; }
    set { _config_id = value; }
  }
  [ProtoMember(2, IsRequired = true, Name=@"amount", DataFormat = DataFormat.TwosComplement)]
  public int amount
  {
    get { return _amount; }
    set { _amount = value; }
  }
}
[Serializable, ProtoContract(Name=@"GetFreeCapsuleToysInfoRequest")]
public class GetFreeCapsuleToysInfoRequest : IExtensible
{
  private IExtension extensionObject;

  public GetFreeCapsuleToysInfoRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetFreeCapsuleToysInfoResponse")]
public class GetFreeCapsuleToysInfoResponse : IExtensible
{
  /// <summary>
  /// left_time is an int with no unit or range defined in this class.
  /// </summary>
  private int _left_time;
  private IExtension extensionObject;

  public GetFreeCapsuleToysInfoResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Required, so a left_time of 0 is still sent explicitly rather than omitted.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"left_time", DataFormat = DataFormat.TwosComplement)]
  public int left_time
  {
    get { return _left_time; }
    set { _left_time = value; }
  }
}
[Serializable, ProtoContract(Name=@"GetMysteryShopInfoRequest")]
public class GetMysteryShopInfoRequest : IExtensible
{
  private IExtension extensionObject;

  public GetMysteryShopInfoRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetMysteryShopInfoResponse")]
public class GetMysteryShopInfoResponse : IExtensible
{
  /// <summary>
  /// List of shop entries, created empty; the ShopItemDto layout is defined outside this class.
  /// </summary>
  private readonly List<ShopItemDto> _shop_item_dto = new List<ShopItemDto>();
  private IExtension extensionObject;

  public GetMysteryShopInfoResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Repeated message field at tag 1; protobuf-net adds each decoded entry to the existing list
  /// through the getter.
  /// </summary>
  [ProtoMember(1, Name=@"shop_item_dto", DataFormat = DataFormat.Default)]
  public List<ShopItemDto> shop_item_dto
  {
    get { return _shop_item_dto; }
  }
}
[Serializable, ProtoContract(Name=@"OpenCapsuleToysRequest")]
public class OpenCapsuleToysRequest : IExtensible
{
  /// <summary>
  /// Holds an enum, which protobuf-net writes as a varint of its underlying numeric value.
  /// </summary>
  private SpendType _spend_type;
  private int _open_type;
  private IExtension extensionObject;

  public OpenCapsuleToysRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Required, so the spend_type is written even when it holds the enum's zero value.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"spend_type", DataFormat = DataFormat.TwosComplement)]
  public SpendType spend_type
  {
    get { return _spend_type; }
    set { _spend_type = value; }
  }

  /// <summary>
  /// Optional with default 0: an open_type of 0 is left off the wire, and a reader that finds no
  /// tag 2 sees 0.
  /// </summary>
  [global::System.ComponentModel.DefaultValue(default(int))]
  [ProtoMember(2, IsRequired = false, Name=@"open_type", DataFormat = DataFormat.TwosComplement)]
  public int open_type
  {
    get { return _open_type; }
    set { _open_type = value; }
  }
}
[Serializable, ProtoContract(Name=@"OpenCapsuleToysResponse")]
public class OpenCapsuleToysResponse : IExtensible
{
  private IExtension extensionObject;

  public OpenCapsuleToysResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"RefreshMysteryShopRequest")]
public class RefreshMysteryShopRequest : IExtensible
{
  /// <summary>
  /// Same spend_type layout as OpenCapsuleToysRequest: a required enum at tag 1.
  /// </summary>
  private SpendType _spend_type;
  private IExtension extensionObject;

  public RefreshMysteryShopRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"spend_type", DataFormat = DataFormat.TwosComplement)]
  public SpendType spend_type
  {
    get { return _spend_type; }
    set { _spend_type = value; }
  }
}
[Serializable, ProtoContract(Name=@"RefreshMysteryShopResponse")]
public class RefreshMysteryShopResponse : IExtensible
{
  /// <summary>
  /// Shares GetMysteryShopInfoResponse's layout, a ShopItemDto list at tag 1, so the same handling
  /// fits both responses.
  /// </summary>
  private readonly List<ShopItemDto> _shop_item_dto = new List<ShopItemDto>();
  private IExtension extensionObject;

  public RefreshMysteryShopResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, Name=@"shop_item_dto", DataFormat = DataFormat.Default)]
  public List<ShopItemDto> shop_item_dto
  {
    get { return _shop_item_dto; }
  }
}
[Serializable, ProtoContract(Name=@"ClaimSignInRewardRequest")]
public class ClaimSignInRewardRequest : IExtensible
{
  /// <summary>
  /// day is a plain int; the contract places no bound on which values are valid.
  /// </summary>
  private int _day;
  private IExtension extensionObject;

  public ClaimSignInRewardRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Required, so day is written even when it is 0.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
  public int day
  {
    get { return _day; }
    set { _day = value; }
  }
}
[Serializable, ProtoContract(Name=@"ClaimSignInRewardResponse")]
public class ClaimSignInRewardResponse : IExtensible
{
  private IExtension extensionObject;

  public ClaimSignInRewardResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetSignInInfoRequest")]
public class GetSignInInfoRequest : IExtensible
{
  private IExtension extensionObject;

  public GetSignInInfoRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetSignInInfoResponse")]
public class GetSignInInfoResponse : IExtensible
{
  /// <summary>
  /// activity_day, the day_signs list and the reward flag travel together in one response.
  /// </summary>
  private int _activity_day;
  private readonly List<SignInDto> _day_signs = new List<SignInDto>();
  private bool _reward;
  private IExtension extensionObject;

  public GetSignInInfoResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"activity_day", DataFormat = DataFormat.TwosComplement)]
  public int activity_day
  {
    get { return _activity_day; }
    set { _activity_day = value; }
  }
  /// <summary>
  /// Repeated SignInDto entries at tag 2, appended to the readonly list on read; no field-level
  /// limit applies to the list's length.
  /// </summary>
  [ProtoMember(2, Name=@"day_signs", DataFormat = DataFormat.Default)]
  public List<SignInDto> day_signs
  {
    get { return _day_signs; }
  }
  /// <summary>
  /// A required bool at tag 3, written as a one-byte varint 0 or 1 and sent even when false.
  /// </summary>
  [ProtoMember(3, IsRequired = true, Name=@"reward", DataFormat = DataFormat.Default)]
  public bool reward
  {
    get { return _reward; }
    set { _reward = value; }
  }
}
[Serializable, ProtoContract(Name=@"SignInDto")]
public class SignInDto : IExtensible
{
  private int _day;
  /// <summary>
  /// Holds a SignInStatus enum, written as its numeric value.
  /// </summary>
  private SignInStatus _status;
  private IExtension extensionObject;

  public SignInDto() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = DataFormat.TwosComplement)]
  public int day
  {
    get { return _day; }
    set { _day = value; }
  }
  /// <summary>
  /// The day and status fields are both required, so each SignInDto always carries tags 1 and 2.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
  public SignInStatus status
  {
    get { return _status; }
    set { _status = value; }
  }
}
[Serializable, ProtoContract(Name=@"SignInRequest")]
public class SignInRequest : IExtensible
{
  /// <summary>
  /// The is_nomal flag, the request's only field.
  /// </summary>
  private bool _is_nomal;
  private IExtension extensionObject;

  public SignInRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Required bool, so false is written explicitly as 0 at tag 1.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"is_nomal", DataFormat = DataFormat.Default)]
  public bool is_nomal
  {
    get { return _is_nomal; }
    set { _is_nomal = value; }
  }
}
[Serializable, ProtoContract(Name=@"SignInResponse")]
public class SignInResponse : IExtensible
{
  private SignInStatus _status;
  private IExtension extensionObject;

  public SignInResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// The only member uses field number 2 and this class declares no tag 1, so a peer must send
  /// status under tag 2; a value arriving under tag 1 goes into the extension object instead of
  /// status.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
  public SignInStatus status
  {
    get { return _status; }
    set { _status = value; }
  }
}
[Serializable, ProtoContract(Name=@"EatSignetRequest")]
public class EatSignetRequest : IExtensible
{
  private IExtension extensionObject;
  /// <summary>
  /// Declared after extensionObject, which does not matter: tag numbers, not field order, fix the
  /// wire layout.
  /// </summary>
  private readonly List<int> _signetId = new List<int>();

  public EatSignetRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Not marked packed, so each id is written as its own tag-1 varint; an empty list writes nothing
  /// at all.
  /// </summary>
  [ProtoMember(1, Name=@"signetId", DataFormat = DataFormat.TwosComplement)]
  public List<int> signetId
  {
    get { return _signetId; }
  }
}
[Serializable, ProtoContract(Name=@"EatSignetResponse")]
public class EatSignetResponse : IExtensible
{
  /// <summary>
  /// Reference field that starts null; nothing in this class creates the nested SignetLvInfoDto, so
  /// the sender assigns it.
  /// </summary>
  private SignetLvInfoDto _signet_lv_info;
  private IExtension extensionObject;

  public EatSignetResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Carried as a length-delimited nested message under tag 1.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"signet_lv_info", DataFormat = DataFormat.Default)]
  public SignetLvInfoDto signet_lv_info
  {
    get { return _signet_lv_info; }
    set { _signet_lv_info = value; }
  }
}
[Serializable, ProtoContract(Name=@"EquipSignetRequest")]
public class EquipSignetRequest : IExtensible
{
  private int _signetId;
  /// <summary>
  /// The required equip bool is sent alongside the signet id.
  /// </summary>
  private bool _equip;
  private IExtension extensionObject;

  public EquipSignetRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"signetId", DataFormat = DataFormat.TwosComplement)]
  public int signetId
  {
    get { return _signetId; }
    set { _signetId = value; }
  }
  /// <summary>
  /// Both fields are required, so the request always holds tag 1 and tag 2 even for id 0 and false.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name=@"equip", DataFormat = DataFormat.Default)]
  public bool equip
  {
    get { return _equip; }
    set { _equip = value; }
  }
}
[Serializable, ProtoContract(Name=@"EquipSignetResponse")]
public class EquipSignetResponse : IExtensible
{
  private IExtension extensionObject;

  public EquipSignetResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetSignetLvRequest")]
public class GetSignetLvRequest : IExtensible
{
  private IExtension extensionObject;

  public GetSignetLvRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetSignetLvResponse")]
public class GetSignetLvResponse : IExtensible
{
  /// <summary>
  /// Same layout as EatSignetResponse: one SignetLvInfoDto at tag 1, null until assigned.
  /// </summary>
  private SignetLvInfoDto _signet_lv_info;
  private IExtension extensionObject;

  public GetSignetLvResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"signet_lv_info", DataFormat = DataFormat.Default)]
  public SignetLvInfoDto signet_lv_info
  {
    get { return _signet_lv_info; }
    set { _signet_lv_info = value; }
  }
}
[Serializable, ProtoContract(Name=@"SaveSignetRequest")]
public class SaveSignetRequest : IExtensible
{
  private int _signetId;
  /// <summary>
  /// The save flag, a required bool.
  /// </summary>
  private bool _save;
  private IExtension extensionObject;

  public SaveSignetRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"signetId", DataFormat = DataFormat.TwosComplement)]
  public int signetId
  {
    get { return _signetId; }
    set { _signetId = value; }
  }
  /// <summary>
  /// Paired with signetId at tag 1; both are always written.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name=@"save", DataFormat = DataFormat.Default)]
  public bool save
  {
    get { return _save; }
    set { _save = value; }
  }
}
[Serializable, ProtoContract(Name=@"SaveSignetResponse")]
public class SaveSignetResponse : IExtensible
{
  private IExtension extensionObject;

  public SaveSignetResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"ActiveSkillChangeRequest")]
public class ActiveSkillChangeRequest : IExtensible
{
  private IExtension extensionObject;

  public ActiveSkillChangeRequest() {}

  /// <summary>
  /// Members here sit between the constructor and the interface method; source order has no effect
  /// on serialization, only the tags below do.
  /// </summary>
  private readonly List<int> _talent_type_1_ids = new List<int>();
  /// <summary>
  /// Repeated int ids at tag 1, one varint entry per element, kept apart from the tag-2 list that
  /// follows.
  /// </summary>
  [ProtoMember(1, Name=@"talent_type_1_ids", DataFormat = DataFormat.TwosComplement)]
  public List<int> talent_type_1_ids
  {
    get { return _talent_type_1_ids; }
  }

  private readonly List<int> _talent_type_2_ids = new List<int>();
  /// <summary>
  /// A second independent list at tag 2; either list may be empty, and an empty one writes nothing.
  /// </summary>
  [ProtoMember(2, Name=@"talent_type_2_ids", DataFormat = DataFormat.TwosComplement)]
  public List<int> talent_type_2_ids
  {
    get { return _talent_type_2_ids; }
  }

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"ActiveSkillChangeResponse")]
public class ActiveSkillChangeResponse : IExtensible
{
  private IExtension extensionObject;

  public ActiveSkillChangeResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"ChangeTalentTypeRequest")]
public class ChangeTalentTypeRequest : IExtensible
{
  /// <summary>
  /// new_talent_type is a plain int with no range defined here.
  /// </summary>
  private int _new_talent_type;
  private IExtension extensionObject;

  public ChangeTalentTypeRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Required, so a new_talent_type of 0 is still sent.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"new_talent_type", DataFormat = DataFormat.TwosComplement)]
  public int new_talent_type
  {
    get { return _new_talent_type; }
    set { _new_talent_type = value; }
  }
}
[Serializable, ProtoContract(Name=@"ChangeTalentTypeResponse")]
public class ChangeTalentTypeResponse : IExtensible
{
  private IExtension extensionObject;

  public ChangeTalentTypeResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetSkillInfoRequest")]
public class GetSkillInfoRequest : IExtensible
{
  private IExtension extensionObject;

  public GetSkillInfoRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"GetSkillInfoResponse")]
public class GetSkillInfoResponse : IExtensible
{
  /// <summary>
  /// Nested SkillInfoDto that starts null and is written as a length-delimited message under tag 1
  /// once assigned.
  /// </summary>
  private SkillInfoDto _skill_info;
  private IExtension extensionObject;

  public GetSkillInfoResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"skill_info", DataFormat = DataFormat.Default)]
  public SkillInfoDto skill_info
  {
    get { return _skill_info; }
    set { _skill_info = value; }
  }
}
[Serializable, ProtoContract(Name=@"LevelUpSkillRequest")]
public class LevelUpSkillRequest : IExtensible
{
  /// <summary>
  /// The contract does not check how current_cfg_id and next_cfg_id relate; any two ints are
  /// accepted.
  /// </summary>
  private int _current_cfg_id;
  private int _next_cfg_id;
  private IExtension extensionObject;

  public LevelUpSkillRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  /// <summary>
  /// Both ids are required and sent as tags 1 and 2 even when zero.
  /// </summary>
  [ProtoMember(1, IsRequired = true, Name=@"current_cfg_id", DataFormat = DataFormat.TwosComplement)]
  public int current_cfg_id
  {
    get { return _current_cfg_id; }
    set { _current_cfg_id = value; }
  }
  [ProtoMember(2, IsRequired = true, Name=@"next_cfg_id", DataFormat = DataFormat.TwosComplement)]
  public int next_cfg_id
  {
    get { return _next_cfg_id; }
    set { _next_cfg_id = value; }
  }
}
[Serializable, ProtoContract(Name=@"LevelUpSkillResponse")]
public class LevelUpSkillResponse : IExtensible
{
  private IExtension extensionObject;

  public LevelUpSkillResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"OpenSkillNodeRequest")]
public class OpenSkillNodeRequest : IExtensible
{
  private int _node_id;
  private IExtension extensionObject;

  public OpenSkillNodeRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"node_id", DataFormat = DataFormat.TwosComplement)]
  public int node_id
  {
    get { return _node_id; }
    set { _node_id = value; }
  }
}
[Serializable, ProtoContract(Name=@"OpenSkillNodeResponse")]
public class OpenSkillNodeResponse : IExtensible
{
  private IExtension extensionObject;

  public OpenSkillNodeResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
[Serializable, ProtoContract(Name=@"AddStarSkillBookRequest")]
public class AddStarSkillBookRequest : IExtensible
{
  /// <summary>
  /// Only skill_book_id is required; the two ate_ ids are optional.
  /// </summary>
  private int _skill_book_id;
  private int _ate_skill_book_id;
  private int _ate_xp_book_id;
  private IExtension extensionObject;

  public AddStarSkillBookRequest() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"skill_book_id", DataFormat = DataFormat.TwosComplement)]
  public int skill_book_id
  {
    get { return _skill_book_id; }
    set { _skill_book_id = value; }
  }

  /// <summary>
  /// With DefaultValue(0), an id of 0 is omitted and reads back as 0, so 0 works as "none supplied"
  /// for this field.
  /// </summary>
  [global::System.ComponentModel.DefaultValue(default(int))]
  [ProtoMember(2, IsRequired = false, Name=@"ate_skill_book_id", DataFormat = DataFormat.TwosComplement)]
  public int ate_skill_book_id
  {
    get { return _ate_skill_book_id; }
    set { _ate_skill_book_id = value; }
  }

  /// <summary>
  /// Same rule as ate_skill_book_id: 0 is not written and an absent tag 3 reads back as 0.
  /// </summary>
  [global::System.ComponentModel.DefaultValue(default(int))]
  [ProtoMember(3, IsRequired = false, Name=@"ate_xp_book_id", DataFormat = DataFormat.TwosComplement)]
  public int ate_xp_book_id
  {
    get { return _ate_xp_book_id; }
    set { _ate_xp_book_id = value; }
  }
}
[Serializable, ProtoContract(Name=@"AddStarSkillBookResponse")]
public class AddStarSkillBookResponse : IExtensible
{
  /// <summary>
  /// The new_star and xp values form the whole response.
  /// </summary>
  private int _new_star;
  private int _xp;
  private IExtension extensionObject;

  public AddStarSkillBookResponse() {}

  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [ProtoMember(1, IsRequired = true, Name=@"new_star", DataFormat = DataFormat.TwosComplement)]
  public int new_star
  {
    get { return _new_star; }
    set { _new_star = value; }
  }
  /// <summary>
  /// Required like new_star, so xp is written even when it is 0.
  /// </summary>
  [ProtoMember(2, IsRequired = true, Name=@"xp", DataFormat = DataFormat.TwosComplement)]
  public int xp
  {
    get { return _xp; }
    set { _xp = value; }
  }
}
}
