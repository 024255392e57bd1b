/*
 * Data-only protobuf-net contracts whose class names describe requests, responses and pushes about
 * city ruins: a map's monsters, boxes and players, open state, refresh values, NPC changes, key
 * counts and opening a treasure box. None of the classes has logic. ProtoContract and ProtoMember
 * attributes bind each property to a numbered wire field. protobuf-net creates instances with the
 * parameterless constructor, then fills them through the setters or, for repeated fields, by
 * adding to the get-only lists. Every class keeps its own extension slot, so wire fields without a
 * matching member are kept rather than dropped.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"ChangePlayerCityRuinsKeyResponse")]
    public class ChangePlayerCityRuinsKeyResponse : IExtensible
    {
        /// <summary>
        /// Holds wire fields that match no ProtoMember in this class, so reading and then rewriting
        /// a message keeps them. It stays null until Extensible.GetExtensionObject allocates it,
        /// which happens only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net constructs instances through this parameterless constructor before it
        /// assigns members, so every class here keeps one.
        /// </summary>
        public ChangePlayerCityRuinsKeyResponse() {}

        /// <summary>
        /// This explicit implementation is reachable only through an IExtensible reference. It
        /// passes the private field by ref so the helper can create and store the extension on
        /// first use. With createIfMissing false and nothing stored, the helper returns null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"ChangePlayerCityRuinsKeyPush")]
    public class ChangePlayerCityRuinsKeyPush : IExtensible
    {
        private int _player_id;
        private int _key_num;
        private IExtension extensionObject;

        public ChangePlayerCityRuinsKeyPush() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// IsRequired makes protobuf-net write field 1 even when player_id is 0. TwosComplement is
        /// a plain varint, so a small positive id costs one or two bytes, while any negative value
        /// costs ten.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"player_id", DataFormat = DataFormat.TwosComplement)]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        /// <summary>
        /// This field is also required, so a key_num of 0 is still written rather than left out
        /// like the optional fields elsewhere.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"key_num", DataFormat = DataFormat.TwosComplement)]
        public int key_num
        {
            get { return _key_num; }
            set { _key_num = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"GetCityRuinsInfoRequest")]
    public class GetCityRuinsInfoRequest : IExtensible
    {
        private int _map_id;
        private IExtension extensionObject;

        public GetCityRuinsInfoRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// map_id is the only member of this request and it is required, so even a map_id of 0
        /// produces a two-byte payload: one tag byte and one value byte.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
        public int map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"GetCityRuinsInfoResponse")]
    public class GetCityRuinsInfoResponse : IExtensible
    {
        /// <summary>
        /// Repeated fields are get-only lists created with the object, so they are never null.
        /// protobuf-net adds each decoded entry to the existing list, so deserializing into an
        /// instance that already holds items appends to them instead of replacing them. Senders
        /// fill the list rather than assign a new one. An empty list writes nothing.
        /// </summary>
        private readonly List<CityRuinsMonsterDto> _city_ruins_monster = new List<CityRuinsMonsterDto>();
        private readonly List<CityRuinsBoxDto> _city_ruins_box = new List<CityRuinsBoxDto>();
        private readonly List<OtherPlayerDto> _city_player = new List<OtherPlayerDto>();
        private int _my_left_hp;
        private IExtension extensionObject;

        public GetCityRuinsInfoResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, Name=@"city_ruins_monster", DataFormat = DataFormat.Default)]
        public List<CityRuinsMonsterDto> city_ruins_monster
        {
            get { return _city_ruins_monster; }
        }

        [ProtoMember(2, Name=@"city_ruins_box", DataFormat = DataFormat.Default)]
        public List<CityRuinsBoxDto> city_ruins_box
        {
            get { return _city_ruins_box; }
        }

        [ProtoMember(3, Name=@"city_player", DataFormat = DataFormat.Default)]
        public List<OtherPlayerDto> city_player
        {
            get { return _city_player; }
        }

        /// <summary>
        /// This field is optional with a default of 0. protobuf-net skips it when my_left_hp is 0,
        /// and a missing field leaves it at 0, so the receiver can't tell a sent 0 from an absent
        /// one.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"my_left_hp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int my_left_hp
        {
            get { return _my_left_hp; }
            set { _my_left_hp = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"RefreshCityRuinsMonsterPush")]
    public class RefreshCityRuinsMonsterPush : IExtensible
    {
        private readonly List<CityRuinsMonsterDto> _city_ruins_monster = new List<CityRuinsMonsterDto>();
        private readonly List<CityRuinsBoxDto> _city_ruins_box = new List<CityRuinsBoxDto>();
        private int _refresh_type;
        private IExtension extensionObject;

        public RefreshCityRuinsMonsterPush() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, Name=@"city_ruins_monster", DataFormat = DataFormat.Default)]
        public List<CityRuinsMonsterDto> city_ruins_monster
        {
            get { return _city_ruins_monster; }
        }

        [ProtoMember(2, Name=@"city_ruins_box", DataFormat = DataFormat.Default)]
        public List<CityRuinsBoxDto> city_ruins_box
        {
            get { return _city_ruins_box; }
        }

        /// <summary>
        /// refresh_type follows the same optional rule as my_left_hp. A push with both lists empty
        /// and refresh_type 0 therefore serializes to no bytes at all.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"refresh_type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int refresh_type
        {
            get { return _refresh_type; }
            set { _refresh_type = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"ChangeCityRuinsNpcStatePush")]
    public class ChangeCityRuinsNpcStatePush : IExtensible
    {
        private int _npc_id;
        private int _npc_config_id;
        private int _change_type;
        private IExtension extensionObject;

        public ChangeCityRuinsNpcStatePush() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// All three fields are required and are written in tag order. For example, npc_id 5,
        /// npc_config_id 300 and change_type 1 take 2 + 3 + 2 = 7 bytes, because 300 is above 127
        /// and needs a two-byte varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
        public int npc_id
        {
            get { return _npc_id; }
            set { _npc_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"npc_config_id", DataFormat = DataFormat.TwosComplement)]
        public int npc_config_id
        {
            get { return _npc_config_id; }
            set { _npc_config_id = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"change_type", DataFormat = DataFormat.TwosComplement)]
        public int change_type
        {
            get { return _change_type; }
            set { _change_type = value; }
        }
    }

    /// <summary>
    /// This class has no members, so it serializes to an empty payload unless extension data was
    /// attached.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetCityRuinsStateRequest")]
    public class GetCityRuinsStateRequest : IExtensible
    {
        private IExtension extensionObject;

        public GetCityRuinsStateRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"GetCityRuinsStateResponse")]
    public class GetCityRuinsStateResponse : IExtensible
    {
        private bool _is_open;
        private int _box_refresh;
        private int _monster_refresh;
        private IExtension extensionObject;

        public GetCityRuinsStateResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// is_open is a required bool that is always written as two bytes, so false is sent
        /// explicitly, unlike the optional ints that follow it.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"is_open", DataFormat = DataFormat.Default)]
        public bool is_open
        {
            get { return _is_open; }
            set { _is_open = value; }
        }
        /// <summary>
        /// box_refresh and monster_refresh are both left out when 0 and read back as 0 when
        /// missing.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"box_refresh", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int box_refresh
        {
            get { return _box_refresh; }
            set { _box_refresh = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"monster_refresh", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int monster_refresh
        {
            get { return _monster_refresh; }
            set { _monster_refresh = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"CityRuinsStatePush")]
    public class CityRuinsStatePush : IExtensible
    {
        private bool _is_open;
        private IExtension extensionObject;

        public CityRuinsStatePush() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Field 1 matches GetCityRuinsStateResponse.is_open in number and type, so the bytes of
        /// this push also parse as that response, with both refresh values at 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"is_open", DataFormat = DataFormat.Default)]
        public bool is_open
        {
          get { return _is_open; }
          set { _is_open = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"OpenCityRuinsTreasureBoxRequest")]
    public class OpenCityRuinsTreasureBoxRequest : IExtensible
    {
        private int _treasure_box_id;
        private IExtension extensionObject;

        public OpenCityRuinsTreasureBoxRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This field is required, so a treasure_box_id of 0 is still sent.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"treasure_box_id", DataFormat = DataFormat.TwosComplement)]
        public int treasure_box_id
        {
            get { return _treasure_box_id; }
            set { _treasure_box_id = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"OpenCityRuinsTreasureBoxResponse")]
    public class OpenCityRuinsTreasureBoxResponse : IExtensible
    {
        private int _result;
        private IExtension extensionObject;

        public OpenCityRuinsTreasureBoxResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// This nested enum names the values expected in result. Its ProtoEnum values equal its C#
        /// values, 1 and 2, and it has no member for 0.
        /// </summary>
        [ProtoContract(Name=@"Result")]
        public enum Result
        {

            [ProtoEnum(Name=@"OK", Value=1)]
            OK = 1,
            [ProtoEnum(Name=@"HAS_GONE", Value=2)]
            HAS_GONE = 2
        }

        /// <summary>
        /// result is declared as int, not Result, so callers compare it against (int)Result.OK or
        /// (int)Result.HAS_GONE. Any other number, including the 0 of a new instance, is stored and
        /// sent unchanged.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

}
