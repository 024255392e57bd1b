/*
 * Defines protobuf-net message contracts for request, response and push messages that carry player
 * lookups, pokedex data, purchase-panel state, quiz answers, team matching, summons and rankings.
 * Each class is a passive data holder that protobuf-net fills or reads through its properties,
 * using the numbered ProtoMember tags as the wire identity of each field. Every class also
 * implements IExtensible, so fields carrying tags it does not declare are kept in a per-instance
 * extension store instead of being dropped. Required fields are always written, and optional ones
 * are skipped when they equal their declared default. Repeated fields are get-only lists that the
 * serializer appends to.
 */
namespace ProtoBuf
{

    /// <summary>
    /// The ProtoContract name is only a schema label, because the binary payload holds field tags
    /// and values and no type name. Renaming the class leaves the bytes unchanged, but changing a
    /// tag number breaks the other side.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryOtherPlayerInfoRequest")]
    public class QueryOtherPlayerInfoRequest : global::ProtoBuf.IExtensible
    {
        public QueryOtherPlayerInfoRequest() {}
        
        /// <summary>
        /// Backing field that starts at 0. Because the member is required, protobuf-net writes it
        /// even when it is 0, so the receiver always gets an explicit value.
        /// </summary>
        private int _player_id;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. For example, player_id = 5 is written
        /// as tag byte 0x08 (field 1, wire type 0) followed by 0x05. A negative id such as -1 takes
        /// ten bytes, because it is sign-extended to 64 bits first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// Storage for fields whose tags this contract does not declare. It stays null until
        /// protobuf-net asks for it with createIfMissing set to true, which happens when unknown
        /// data is read. The stored data is written back when the object is serialized again, so a
        /// round trip through an older contract does not lose newer fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, so this accessor only shows up through an IExtensible
        /// reference. The shared Extensible helper creates the store lazily through the ref
        /// parameter, and each class in this namespace repeats the same pattern with its own field.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Both members are optional. A reader must therefore handle other_player_info being null and
    /// is_refused being false whenever the sender left them out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QueryOtherPlayerInfoResponse")]
    public class QueryOtherPlayerInfoResponse : global::ProtoBuf.IExtensible
    {
        public QueryOtherPlayerInfoResponse() {}
        
        /// <summary>
        /// Defaults to false, which is also the declared default below. An absent field therefore
        /// reads the same as an explicit false.
        /// </summary>
        private bool _is_refused;
        /// <summary>
        /// Optional with DefaultValue false: protobuf-net skips the field when it is false and
        /// writes 0x08 0x01 only when it is true. A receiver cannot tell "false" from "not sent".
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_refused", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool is_refused
        {
            get { return _is_refused; }
            set { _is_refused = value; }
        }
        /// <summary>
        /// Nested message, written length-delimited under tag byte 0x12 (field 2, wire type 2). A
        /// null reference is skipped entirely, so after deserialization this stays null unless the
        /// sender included it.
        /// </summary>
        private OtherPlayerInfoDto _other_player_info;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"other_player_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(OtherPlayerInfoDto))]
        public OtherPlayerInfoDto other_player_info
        {
            get { return _other_player_info; }
            set { _other_player_info = value; }
        }
        /// <summary>
        /// Per-instance store for unrecognized fields, with the same lazy pattern as the other
        /// contracts.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Here is_refused is required, unlike the optional field of the same name in
    /// QueryOtherPlayerInfoResponse. A false value is therefore sent explicitly as 0x08 0x00 rather
    /// than being omitted.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefusedToBeQueriedByOthersRequest")]
    public class RefusedToBeQueriedByOthersRequest : global::ProtoBuf.IExtensible
    {
        public RefusedToBeQueriedByOthersRequest() {}
        
        /// <summary>
        /// Starts at false. Since the member is required, whatever value it holds at serialization
        /// time is always emitted.
        /// </summary>
        private bool _is_refused;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"is_refused", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_refused
        {
            get { return _is_refused; }
            set { _is_refused = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// A contract with no declared fields serializes to zero bytes unless its extension store holds
    /// data. Its presence alone acts as the acknowledgement.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RefusedToBeQueriedByOthersResponse")]
    public class RefusedToBeQueriedByOthersResponse : global::ProtoBuf.IExtensible
    {
        public RefusedToBeQueriedByOthersResponse() {}
        /// <summary>
        /// Only populated if the peer sends fields that this empty contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// An empty request. The message type, not any field, tells the receiver what is being asked.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPokeDexInfoRequest")]
    public class GetPokeDexInfoRequest : global::ProtoBuf.IExtensible
    {
        public GetPokeDexInfoRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Combines a list of entries with two required summary members, a star total and a nested
    /// properties message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPokeDexInfoResponse")]
    public class GetPokeDexInfoResponse : global::ProtoBuf.IExtensible
    {
        public GetPokeDexInfoResponse() {}
        
        /// <summary>
        /// The list is created once and never replaced, so protobuf-net fills it by calling Add
        /// through the getter. Deserializing into an already used instance appends to the existing
        /// entries rather than replacing them. Each element is written as its own tag 0x0A
        /// length-delimited record, and an empty list writes nothing and reads back as empty, not
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PokeDexInfoDto> _pokedex = new global::System.Collections.Generic.List<PokeDexInfoDto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"pokedex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<PokeDexInfoDto> pokedex
        {
            get { return _pokedex; }
        }
        
        /// <summary>
        /// Required, so a total of 0 is still written as 0x10 0x00.
        /// </summary>
        private int _total_star;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"total_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int total_star
        {
            get { return _total_star; }
            set { _total_star = value; }
        }
        /// <summary>
        /// Required nested message under tag 3 (tag byte 0x1A). It starts as null, so the sender
        /// must assign it before serializing for the field to carry data.
        /// </summary>
        private CombatPropertiesDto _properties;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public CombatPropertiesDto properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Carries a single PokeDexInfoDto under tag 1, where GetPokeDexInfoResponse carries a list
    /// under the same tag number. The two contracts therefore differ on the wire only in how many
    /// tag-1 records appear.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PokeDexInfoPush")]
    public class PokeDexInfoPush : global::ProtoBuf.IExtensible
    {
        public PokeDexInfoPush() {}
        
        /// <summary>
        /// Required single entry. On the receiving side it is null until the payload supplies tag
        /// 1.
        /// </summary>
        private PokeDexInfoDto _pokedex;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pokedex", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PokeDexInfoDto pokedex
        {
            get { return _pokedex; }
            set { _pokedex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty request. Any payload is only the extension data, if any.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenPurchasePanelRequest")]
    public class OpenPurchasePanelRequest : global::ProtoBuf.IExtensible
    {
        public OpenPurchasePanelRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// All three members are optional with defaults. A response that only needs to say "not
    /// finished, no activity" can therefore be zero bytes long.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenPurchasePanelResponse")]
    public class OpenPurchasePanelResponse : global::ProtoBuf.IExtensible
    {
        public OpenPurchasePanelResponse() {}
        
        /// <summary>
        /// False is the default and is never written, so only a true value appears on the wire.
        /// </summary>
        private bool _finish;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool finish
        {
            get { return _finish; }
            set { _finish = value; }
        }
        /// <summary>
        /// Optional nested message. When absent it stays null, so readers must null-check before
        /// use.
        /// </summary>
        private MoneyPurcharseGiftCfgDto _current_process;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_process", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(MoneyPurcharseGiftCfgDto))]
        public MoneyPurcharseGiftCfgDto current_process
        {
            get { return _current_process; }
            set { _current_process = value; }
        }
        /// <summary>
        /// Optional with default 0. An activity_id of 0 is never written and reads back as 0, so 0
        /// cannot be told apart from an omitted id.
        /// </summary>
        private int _activity_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Two required varint fields. For example, quesitonId = 3 and result = 1 serialize to the four
    /// bytes 08 03 10 01, written in tag order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnswerQuestionRequest")]
    public class AnswerQuestionRequest : global::ProtoBuf.IExtensible
    {
        public AnswerQuestionRequest() {}
        
        /// <summary>
        /// Member name and schema name share this exact spelling. The Name value is what a text
        /// schema would show, while only the tag number 1 matters in binary form.
        /// </summary>
        private int _quesitonId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"quesitonId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quesitonId
        {
            get { return _quesitonId; }
            set { _quesitonId = value; }
        }
        /// <summary>
        /// Required, so a result of 0 is still emitted as 0x10 0x00.
        /// </summary>
        private int _result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Has the same single required tag-1 message of type PlayerQuestionActivityInfoDto as
    /// GetPlayerQuestionInfoResponse. Bytes produced by one therefore deserialize into the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AnswerQuestionResponse")]
    public class AnswerQuestionResponse : global::ProtoBuf.IExtensible
    {
        public AnswerQuestionResponse() {}
        
        /// <summary>
        /// Required nested message. It is null until assigned or read, so a sender must set it
        /// before serializing.
        /// </summary>
        private PlayerQuestionActivityInfoDto _quesition_info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"quesition_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerQuestionActivityInfoDto quesition_info
        {
            get { return _quesition_info; }
            set { _quesition_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty request. Its fields are limited to whatever the extension store holds.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAllQuestionRewardRequest")]
    public class GetAllQuestionRewardRequest : global::ProtoBuf.IExtensible
    {
        public GetAllQuestionRewardRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty response that acts as an acknowledgement with no payload.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetAllQuestionRewardResponse")]
    public class GetAllQuestionRewardResponse : global::ProtoBuf.IExtensible
    {
        public GetAllQuestionRewardResponse() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty request that asks for the caller's quiz state.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPlayerQuestionInfoRequest")]
    public class GetPlayerQuestionInfoRequest : global::ProtoBuf.IExtensible
    {
        public GetPlayerQuestionInfoRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Wire layout matches AnswerQuestionResponse, with tag 1 holding the activity info message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetPlayerQuestionInfoResponse")]
    public class GetPlayerQuestionInfoResponse : global::ProtoBuf.IExtensible
    {
        public GetPlayerQuestionInfoResponse() {}
        
        /// <summary>
        /// Required nested message that reads as null if the payload lacks tag 1.
        /// </summary>
        private PlayerQuestionActivityInfoDto _quesition_info;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"quesition_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public PlayerQuestionActivityInfoDto quesition_info
        {
            get { return _quesition_info; }
            set { _quesition_info = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty request. Its meaning comes solely from the message type chosen by the transport.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelMatchTeamRequest")]
    public class CancelMatchTeamRequest : global::ProtoBuf.IExtensible
    {
        public CancelMatchTeamRequest() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty acknowledgement with no declared fields.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CancelMatchTeamResponse")]
    public class CancelMatchTeamResponse : global::ProtoBuf.IExtensible
    {
        public CancelMatchTeamResponse() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Has the same wire shape as SummonTeammateRequest: one required TeamMatchConditionDto under
    /// tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartMatchTeamRequest")]
    public class StartMatchTeamRequest : global::ProtoBuf.IExtensible
    {
        public StartMatchTeamRequest() {}
        
        /// <summary>
        /// Required nested message that must be assigned before sending, since it starts null.
        /// </summary>
        private TeamMatchConditionDto _match_condition;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"match_condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamMatchConditionDto match_condition
        {
            get { return _match_condition; }
            set { _match_condition = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty acknowledgement. The actual match outcome arrives separately as a TeamMatchResultPush.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StartMatchTeamResponse")]
    public class StartMatchTeamResponse : global::ProtoBuf.IExtensible
    {
        public StartMatchTeamResponse() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Mixes a required enum, two optional nested messages and a repeated list. Only result is
    /// guaranteed to be written, so readers should treat team and leader_position as possibly null
    /// and member_in_same_map as possibly empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamMatchResultPush")]
    public class TeamMatchResultPush : global::ProtoBuf.IExtensible
    {
        public TeamMatchResultPush() {}
        
        /// <summary>
        /// The enum is written as a varint of its underlying integer value. Because the member is
        /// required, the zero-valued member is still sent explicitly.
        /// </summary>
        private TeamMatchResultType _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public TeamMatchResultType result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// The explicit null initializer matches the declared default. An absent team therefore
        /// stays null after deserialization.
        /// </summary>
        private TeamDto _team = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"team", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(TeamDto))]
        public TeamDto team
        {
            get { return _team; }
            set { _team = value; }
        }
        
        /// <summary>
        /// Get-only list filled through Add by protobuf-net. Each element is a separate tag-3
        /// record, and reusing an instance for a second deserialization keeps the earlier members.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OtherPlayerDto> _member_in_same_map = new global::System.Collections.Generic.List<OtherPlayerDto>();
        [global::ProtoBuf.ProtoMember(3, Name=@"member_in_same_map", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<OtherPlayerDto> member_in_same_map
        {
            get { return _member_in_same_map; }
        }
        
        /// <summary>
        /// Optional location under tag 4 that defaults to null and is only present when the sender
        /// set it.
        /// </summary>
        private MapLocationDto _leader_position = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leader_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(MapLocationDto))]
        public MapLocationDto leader_position
        {
            get { return _leader_position; }
            set { _leader_position = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Same tag-1 layout as StartMatchTeamRequest, so the payloads of the two requests are
    /// byte-identical for the same condition.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SummonTeammateRequest")]
    public class SummonTeammateRequest : global::ProtoBuf.IExtensible
    {
        public SummonTeammateRequest() {}
        
        /// <summary>
        /// Required nested condition that is null until assigned.
        /// </summary>
        private TeamMatchConditionDto _match_condition;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"match_condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamMatchConditionDto match_condition
        {
            get { return _match_condition; }
            set { _match_condition = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Empty acknowledgement for the summon request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SummonTeammateResponse")]
    public class SummonTeammateResponse : global::ProtoBuf.IExtensible
    {
        public SummonTeammateResponse() {}
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Three required members and one optional int. The optional pro_id is omitted when 0, while
    /// player_id is sent even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SummonTeammatePush")]
    public class SummonTeammatePush : global::ProtoBuf.IExtensible
    {
        public SummonTeammatePush() {}
        
        /// <summary>
        /// Required string written as a UTF-8 length-delimited record under tag byte 0x0A. It
        /// starts null, so it must be assigned before sending.
        /// </summary>
        private string _player_name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }
        private int _player_id;
        /// <summary>
        /// Required varint under tag byte 0x10, always written even when 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// Required nested condition under tag 3, matching the type used by the summon and
        /// start-match requests.
        /// </summary>
        private TeamMatchConditionDto _match_condition;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"match_condition", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public TeamMatchConditionDto match_condition
        {
            get { return _match_condition; }
            set { _match_condition = value; }
        }
        /// <summary>
        /// Optional with default 0. A value of 0 is skipped on write and an absent field reads back
        /// as 0.
        /// </summary>
        private int _pro_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pro_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int pro_id
        {
            get { return _pro_id; }
            set { _pro_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// A single required enum selects which ranking the response is expected to fill.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankInfoRequest")]
    public class GetRankInfoRequest : global::ProtoBuf.IExtensible
    {
        public GetRankInfoRequest() {}
        
        /// <summary>
        /// Enum sent as a varint of its underlying value. Being required, even the zero member is
        /// written.
        /// </summary>
        private RankType _rank_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public RankType rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Holds nine repeated ranking lists (tags 1 to 4 and 6 to 10) plus one optional MyRankDto at
    /// tag 5. Lists that the sender leaves empty write nothing and read back as empty lists, so a
    /// reader can iterate every list without null checks.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GetRankInfoResponse")]
    public class GetRankInfoResponse : global::ProtoBuf.IExtensible
    {
        public GetRankInfoResponse() {}
        
        /// <summary>
        /// Get-only list that protobuf-net fills via Add under tag 1. Reusing the response object
        /// appends to previous results.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByLevelDto> _rank_by_level = new global::System.Collections.Generic.List<RankByLevelDto>();
        [global::ProtoBuf.ProtoMember(1, Name=@"rank_by_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByLevelDto> rank_by_level
        {
            get { return _rank_by_level; }
        }
        
        /// <summary>
        /// Tag-2 list that is populated the same way and stays empty when not sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByChapterStarDto> _rank_by_chapter_star = new global::System.Collections.Generic.List<RankByChapterStarDto>();
        [global::ProtoBuf.ProtoMember(2, Name=@"rank_by_chapter_star", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByChapterStarDto> rank_by_chapter_star
        {
            get { return _rank_by_chapter_star; }
        }
        
        /// <summary>
        /// Tag-3 list of guild-level entries that is empty when absent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByGuildLevelDto> _rank_by_guild_level = new global::System.Collections.Generic.List<RankByGuildLevelDto>();
        [global::ProtoBuf.ProtoMember(3, Name=@"rank_by_guild_level", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByGuildLevelDto> rank_by_guild_level
        {
            get { return _rank_by_guild_level; }
        }
        
        /// <summary>
        /// Tag-4 list. Tag 5 is the single my_rank message below, and numbering resumes at 6 after
        /// it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByGuildAdvanceDto> _rank_by_guild_advance = new global::System.Collections.Generic.List<RankByGuildAdvanceDto>();
        [global::ProtoBuf.ProtoMember(4, Name=@"rank_by_guild_advance", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByGuildAdvanceDto> rank_by_guild_advance
        {
            get { return _rank_by_guild_advance; }
        }
        
        /// <summary>
        /// Optional entry for the requesting player that stays null when the sender omits it, so it
        /// must be null-checked.
        /// </summary>
        private MyRankDto _my_rank = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(MyRankDto))]
        public MyRankDto my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        
        /// <summary>
        /// Tag-6 list. The member name keeps its own spelling, which is also the schema name; only
        /// the number affects the bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByBattleScoreDto> _rank_by_battle_scroe = new global::System.Collections.Generic.List<RankByBattleScoreDto>();
        [global::ProtoBuf.ProtoMember(6, Name=@"rank_by_battle_scroe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByBattleScoreDto> rank_by_battle_scroe
        {
            get { return _rank_by_battle_scroe; }
        }
        
        /// <summary>
        /// Tag-7 list that is empty unless the payload carries tag-7 records.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByGlamourForManDto> _rank_by_glamour_man = new global::System.Collections.Generic.List<RankByGlamourForManDto>();
        [global::ProtoBuf.ProtoMember(7, Name=@"rank_by_glamour_man", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByGlamourForManDto> rank_by_glamour_man
        {
            get { return _rank_by_glamour_man; }
        }
        
        /// <summary>
        /// Tag-8 list that is filled through the getter like the others.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByGlamourForWomenDto> _rank_by_glamour_women = new global::System.Collections.Generic.List<RankByGlamourForWomenDto>();
        [global::ProtoBuf.ProtoMember(8, Name=@"rank_by_glamour_women", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByGlamourForWomenDto> rank_by_glamour_women
        {
            get { return _rank_by_glamour_women; }
        }
        
        /// <summary>
        /// Tag-9 list whose element type differs from its member name. Protobuf-net only cares that
        /// the type is a ProtoContract.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankBySumCombatPropertyDto> _rank_by_combat_value = new global::System.Collections.Generic.List<RankBySumCombatPropertyDto>();
        [global::ProtoBuf.ProtoMember(9, Name=@"rank_by_combat_value", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankBySumCombatPropertyDto> rank_by_combat_value
        {
            get { return _rank_by_combat_value; }
        }
        
        /// <summary>
        /// Tag-10 list and the last declared field. Any higher tag from a peer goes into the
        /// extension store.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankByPersonalPopularityDto> _rank_by_personal_popularity = new global::System.Collections.Generic.List<RankByPersonalPopularityDto>();
        [global::ProtoBuf.ProtoMember(10, Name=@"rank_by_personal_popularity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankByPersonalPopularityDto> rank_by_personal_popularity
        {
            get { return _rank_by_personal_popularity; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// All ten members are optional and carry defaults, so a MyRankDto with only a rank set
    /// serializes to just that one field. Receivers see 0 or the string initializer for everything
    /// that was omitted.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MyRankDto")]
    public class MyRankDto : global::ProtoBuf.IExtensible
    {
        public MyRankDto() {}
        
        /// <summary>
        /// Optional with default 0. A player_id of 0 is not written and cannot be told apart from
        /// absent.
        /// </summary>
        private int _player_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// Optional level that is omitted when 0.
        /// </summary>
        private int _player_level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int player_level
        {
            get { return _player_level; }
            set { _player_level = value; }
        }
        /// <summary>
        /// Optional int under tag 3 that is skipped when 0.
        /// </summary>
        private int _chapter_start;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chapter_start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int chapter_start
        {
            get { return _chapter_start; }
            set { _chapter_start = value; }
        }
        /// <summary>
        /// Same member name as the enclosing response's my_rank property but a different type. Here
        /// it is a plain optional int under tag 4 that is omitted when 0.
        /// </summary>
        private int _my_rank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        /// <summary>
        /// Declared between tags 4 and 5 but numbered 7. Protobuf-net writes members in ascending
        /// tag order and readers accept any order, so declaration order never affects the bytes.
        /// The initializer and DefaultValue agree, so an absent guild_name reads back as the
        /// initializer value rather than null.
        /// </summary>
        private string _guild_name = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guild_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string guild_name
        {
            get { return _guild_name; }
            set { _guild_name = value; }
        }
        /// <summary>
        /// Optional tag-5 int that is skipped when 0.
        /// </summary>
        private int _battle_score;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int battle_score
        {
            get { return _battle_score; }
            set { _battle_score = value; }
        }
        /// <summary>
        /// Optional tag-6 int that is skipped when 0.
        /// </summary>
        private int _glamour_score;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"glamour_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int glamour_score
        {
            get { return _glamour_score; }
            set { _glamour_score = value; }
        }
        /// <summary>
        /// Optional tag-8 int that is skipped when 0. Negative values would take ten bytes, as with
        /// all TwosComplement ints.
        /// </summary>
        private int _combat_value;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"combat_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int combat_value
        {
            get { return _combat_value; }
            set { _combat_value = value; }
        }
        /// <summary>
        /// Optional tag-9 int that is skipped when 0.
        /// </summary>
        private int _personal_popularity;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"personal_popularity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int personal_popularity
        {
            get { return _personal_popularity; }
            set { _personal_popularity = value; }
        }
        /// <summary>
        /// Tag 10, with initializer and DefaultValue matching as for guild_name, so an omitted
        /// zone_name never reads back as null.
        /// </summary>
        private string _zone_name = "";
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"zone_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string zone_name
        {
            get { return _zone_name; }
            set { _zone_name = value; }
        }
        /// <summary>
        /// Extension store for tags this contract does not declare, such as anything above 10.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// All four members are required, so every entry on the wire carries all four fields, including
    /// zero values.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankByLevelDto")]
    public class RankByLevelDto : global::ProtoBuf.IExtensible
    {
        public RankByLevelDto() {}
        
        /// <summary>
        /// Required id written as 0x08 followed by its varint, even for 0.
        /// </summary>
        private int _player_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// Required string under tag 2. It starts null and must be set before the entry is
        /// serialized.
        /// </summary>
        private string _player_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }
        /// <summary>
        /// Required level under tag 3 that is written even when 0.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Required int under tag 4 that is sent as a raw varint with no enum mapping applied.
        /// </summary>
        private int _profession;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Has the same tag numbers and wire types as RankByLevelDto, differing only in what tag 3
    /// holds. A payload of one therefore parses as the other without error.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankByChapterStarDto")]
    public class RankByChapterStarDto : global::ProtoBuf.IExtensible
    {
        public RankByChapterStarDto() {}
        
        private int _player_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        private string _player_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"player_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string player_name
        {
            get { return _player_name; }
            set { _player_name = value; }
        }
        /// <summary>
        /// Required tag-3 value that takes the place of RankByLevelDto's level and is written even
        /// when 0.
        /// </summary>
        private int _chapter_star;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"chapter_star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int chapter_star
        {
            get { return _chapter_star; }
            set { _chapter_star = value; }
        }
        /// <summary>
        /// Required tag-4 int matching the profession field of RankByLevelDto.
        /// </summary>
        private int _profession;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"profession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int profession
        {
            get { return _profession; }
            set { _profession = value; }
        }
        /// <summary>
        /// Per-instance store for undeclared tags, created lazily through the IExtensible accessor
        /// below.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
