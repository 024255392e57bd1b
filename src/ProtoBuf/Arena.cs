/*
 * Data-only protobuf-net contracts whose class names describe combat messages. They cover starting
 * a challenge with its reply and push, changing the main target, confirming a round start,
 * toggling AI, ending rounds and combats, and querying combat info, the combat queue and results.
 * ProtoMember binds each property to a numbered wire field. Required members are always written,
 * optional scalars are dropped at 0 and optional object members are dropped at null. Every class
 * keeps its own extension slot for wire fields it has no member for, filled lazily through its
 * explicit IExtensible method.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace ProtoBuf
{
    [Serializable, ProtoContract(Name=@"ChallengeCombatRequest")]
    public class ChallengeCombatRequest : IExtensible
    {
        private CombatType _combat_type;
        private readonly List<int> _pet_guard_list = new List<int>();
        private int _challenge_cfg_id;
        private int _chapter_level_cfg_id;
        private int _player_id;
        private int _activity_difficulty;
        private IExtension extensionObject;

        public ChallengeCombatRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// combat_type is the only required field of this request, so it is written even when it
        /// holds its default value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"combat_type", DataFormat = DataFormat.TwosComplement)]
        public CombatType combat_type
        {
            get { return _combat_type; }
            set { _combat_type = value; }
        }

        /// <summary>
        /// This list has tag 7 although it is declared second. protobuf-net writes members in tag
        /// order, so these ids come after fields 1 to 6. IsPacked isn't set, so each id is its own
        /// tagged varint: the list [3, 8] takes 4 bytes, one tag byte plus one value byte per id.
        /// </summary>
        [ProtoMember(7, Name=@"pet_guard_list", DataFormat = DataFormat.TwosComplement)]
        public List<int> pet_guard_list
        {
            get { return _pet_guard_list; }
        }

        /// <summary>
        /// challenge_cfg_id, chapter_level_cfg_id, player_id and activity_difficulty are all
        /// optional with a default of 0. A request carries only the ones set to a non-zero value,
        /// and a receiver reads 0 for the rest.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"challenge_cfg_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int challenge_cfg_id
        {
            get { return _challenge_cfg_id; }
            set { _challenge_cfg_id = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"chapter_level_cfg_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int chapter_level_cfg_id
        {
            get { return _chapter_level_cfg_id; }
            set { _chapter_level_cfg_id = value; }
        }
        /// <summary>
        /// No member uses tag 4, so a field 4 arriving on the wire has no property to land in and
        /// is kept in the extension slot instead.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"player_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int player_id
        {
            get { return _player_id; }
            set { _player_id = value; }
        }
        [ProtoMember(6, IsRequired = false, Name=@"activity_difficulty", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int activity_difficulty
        {
            get { return _activity_difficulty; }
            set { _activity_difficulty = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"ChallengeCombatResponse")]
    public class ChallengeCombatResponse : IExtensible
    {
        /// <summary>
        /// This list is declared first but tagged 6, so it is written after the scalar and object
        /// fields. It is get-only, and decoding appends to whatever it already holds.
        /// </summary>
        private readonly List<int> _offline_player_id = new List<int>();
        private CombatType _combat_type;
        private CombatChallengeFailType _fail_type;
        private CombatDto _combat;
        private int _combat_stage_count;
        private int _combat_cfg_id;
        private IExtension extensionObject;

        public ChallengeCombatResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"combat_type", DataFormat = DataFormat.TwosComplement)]
        public CombatType combat_type
        {
            get { return _combat_type; }
            set { _combat_type = value; }
        }
        /// <summary>
        /// combat_type and fail_type are both required, so the reply always carries these two
        /// fields even when combat is left null.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"fail_type", DataFormat = DataFormat.TwosComplement)]
        public CombatChallengeFailType fail_type
        {
            get { return _fail_type; }
            set { _fail_type = value; }
        }
        /// <summary>
        /// combat is an optional object member with a null default. It is omitted when null, and a
        /// reader gets null whenever field 3 is absent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"combat", DataFormat = DataFormat.Default), DefaultValue(null)]
        public CombatDto combat
        {
            get { return _combat; }
            set { _combat = value; }
        }
        /// <summary>
        /// combat_stage_count and combat_cfg_id follow the optional-int rule: they are left out at
        /// 0 and read back as 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"combat_stage_count", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int combat_stage_count
        {
            get { return _combat_stage_count; }
            set { _combat_stage_count = value; }
        }
        [ProtoMember(5, IsRequired = false, Name=@"combat_cfg_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int combat_cfg_id
        {
            get { return _combat_cfg_id; }
            set { _combat_cfg_id = value; }
        }
        [ProtoMember(6, Name=@"offline_player_id", DataFormat = DataFormat.TwosComplement)]
        public List<int> offline_player_id
        {
            get { return _offline_player_id; }
        }
    }

    [Serializable, ProtoContract(Name=@"ChallengeCombatPush")]
    public class ChallengeCombatPush : IExtensible
    {
        private CombatType _combat_type;
        private CombatDto _combat;
        private int _combat_cfg_id;
        private int _combat_stage_count;
        private int _join_combat_type;
        private IExtension extensionObject;

        public ChallengeCombatPush() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Only combat_type is required here. The field numbers differ from
        /// ChallengeCombatResponse: field 2 is combat in this push but fail_type in the response,
        /// and combat_cfg_id is 3 here but 5 there. The bytes of one therefore don't parse
        /// correctly as the other.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"combat_type", DataFormat = DataFormat.TwosComplement)]
        public CombatType combat_type
        {
            get { return _combat_type; }
            set { _combat_type = value; }
        }
        [ProtoMember(2, IsRequired = false, Name=@"combat", DataFormat = DataFormat.Default), DefaultValue(null)]
        public CombatDto combat
        {
            get { return _combat; }
            set { _combat = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"combat_cfg_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int combat_cfg_id
        {
            get { return _combat_cfg_id; }
            set { _combat_cfg_id = value; }
        }
        [ProtoMember(4, IsRequired = false, Name=@"combat_stage_count", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int combat_stage_count
        {
            get { return _combat_stage_count; }
            set { _combat_stage_count = value; }
        }
        /// <summary>
        /// This is an optional int like the two before it, so a join_combat_type of 0 is never
        /// sent.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name=@"join_combat_type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int join_combat_type
        {
            get { return _join_combat_type; }
            set { _join_combat_type = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"ChangeMainTargetRequest")]
    public class ChangeMainTargetRequest : IExtensible
    {
        private int _position;
        private IExtension extensionObject;

        public ChangeMainTargetRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// position is required, so a position of 0 is still written as two bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"position", DataFormat = DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
    }

    /// <summary>
    /// This class carries nothing of its own, so an instance serializes to zero bytes unless
    /// extension data has been attached.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChangeMainTargetResponse")]
    public class ChangeMainTargetResponse : IExtensible
    {
        private IExtension extensionObject;

        public ChangeMainTargetResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Like ChangeMainTargetResponse, this request and the response after it have no members, so
    /// each serializes to an empty payload.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ConfirmReceivedStartRoundRequest")]
    public class ConfirmReceivedStartRoundRequest : IExtensible
    {
        private IExtension extensionObject;

        public ConfirmReceivedStartRoundRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"ConfirmReceivedStartRoundResponse")]
    public class ConfirmReceivedStartRoundResponse : IExtensible
    {
        private IExtension extensionObject;

        public ConfirmReceivedStartRoundResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"EnableAiRequest")]
    public class EnableAiRequest : IExtensible
    {
        private bool _enabled;
        private IExtension extensionObject;

        public EnableAiRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// enabled is a required bool, so disabling sends enabled false explicitly as two bytes
        /// rather than an empty message.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"enabled", DataFormat = DataFormat.Default)]
        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"EnableAiResponse")]
    public class EnableAiResponse : IExtensible
    {
        private IExtension extensionObject;

        public EnableAiResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"EndCombatPush")]
    public class EndCombatPush : IExtensible
    {
        private bool _is_over;
        private int _combat_cfg_id;
        private int _next_stage;
        private CombatTeamDto _guest_team;
        private IExtension extensionObject;

        public EndCombatPush() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Only is_over is required. combat_cfg_id and next_stage drop out at 0 and guest_team
        /// drops out at null, so a push that sets only is_over is 2 bytes long.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"is_over", DataFormat = DataFormat.Default)]
        public bool is_over
        {
            get { return _is_over; }
            set { _is_over = value; }
        }
        [ProtoMember(2, IsRequired = false, Name=@"combat_cfg_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int combat_cfg_id
        {
            get { return _combat_cfg_id; }
            set { _combat_cfg_id = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"next_stage", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int next_stage
        {
            get { return _next_stage; }
            set { _next_stage = value; }
        }
        [ProtoMember(4, IsRequired = false, Name=@"guest_team", DataFormat = DataFormat.Default), DefaultValue(null)]
        public CombatTeamDto guest_team
        {
            get { return _guest_team; }
            set { _guest_team = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"EndRoundRequest")]
    public class EndRoundRequest : IExtensible
    {
        private int _round_id;
        private IExtension extensionObject;

        public EndRoundRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// round_id is required, so a round_id of 0 is still sent.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"round_id", DataFormat = DataFormat.TwosComplement)]
        public int round_id
        {
            get { return _round_id; }
            set { _round_id = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"EndRoundResponse")]
    public class EndRoundResponse : IExtensible
    {
        private bool _running;
        private IExtension extensionObject;

        public EndRoundResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// running is a required bool, so false is written explicitly rather than left to an absent
        /// field.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"running", DataFormat = DataFormat.Default)]
        public bool running
        {
            get { return _running; }
            set { _running = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"GetCombatInfoRequest")]
    public class GetCombatInfoRequest : IExtensible
    {
        private IExtension extensionObject;

        public GetCombatInfoRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"GetCombatInfoResponse")]
    public class GetCombatInfoResponse : IExtensible
    {
        private bool _is_in_multiple_player_combat;
        private IExtension extensionObject;

        public GetCombatInfoResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This required bool is always written, so even a false reply yields a two-byte payload
        /// and never an empty one.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"is_in_multiple_player_combat", DataFormat = DataFormat.Default)]
        public bool is_in_multiple_player_combat
        {
            get { return _is_in_multiple_player_combat; }
            set { _is_in_multiple_player_combat = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"GetCombatQueueRequest")]
    public class GetCombatQueueRequest : IExtensible
    {
        private IExtension extensionObject;

        public GetCombatQueueRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name=@"GetCombatQueueResponse")]
    public class GetCombatQueueResponse : IExtensible
    {
        private readonly List<CombatQueueDto> _queue_dto = new List<CombatQueueDto>();
        private IExtension extensionObject;

        public GetCombatQueueResponse() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// This is a get-only list of CombatQueueDto entries. protobuf-net writes them in list
        /// order as repeated field 1 and appends them in that same order when reading, so the
        /// receiver sees the same sequence.
        /// </summary>
        [ProtoMember(1, Name=@"queue_dto", DataFormat = DataFormat.Default)]
        public List<CombatQueueDto> queue_dto
        {
            get { return _queue_dto; }
        }
    }

    /// <summary>
    /// All three fields are required. message is a byte array that this type stores and sends
    /// without interpreting, and time and msg_id travel beside it as plain ints.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CombatQueueDto")]
    public class CombatQueueDto : IExtensible
    {
        private int _time;
        private int _msg_id;
        private byte[] _message;
        private IExtension extensionObject;

        public CombatQueueDto() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"msg_id", DataFormat = DataFormat.TwosComplement)]
        public int msg_id
        {
            get { return _msg_id; }
            set { _msg_id = value; }
        }
        /// <summary>
        /// message is written length-delimited, as a length varint followed by the raw bytes. A
        /// 200-byte array costs 1 tag byte + 2 length bytes + 200 = 203 bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"message", DataFormat = DataFormat.Default)]
        public byte[] message
        {
            get { return _message; }
            // The setter keeps the caller's array reference, so later edits to that array change
            // what this entry serializes.
            set { _message = value; }
        }
    }

    [Serializable, ProtoContract(Name=@"GetCombatResultRequest")]
    public class GetCombatResultRequest : IExtensible
    {
        private CombatType _combat_type;
        private int _combat_time;
        private IExtension extensionObject;

        public GetCombatResultRequest() {}

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// combat_type is required, so it is always present in the request.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"combat_type", DataFormat = DataFormat.TwosComplement)]
        public CombatType combat_type
        {
            get { return _combat_type; }
            set { _combat_type = value; }
        }
        /// <summary>
        /// combat_time is optional, so a combat_time of 0 and an absent field both read back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"combat_time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int combat_time
        {
            get { return _combat_time; }
            set { _combat_time = value; }
        }
    }

}
