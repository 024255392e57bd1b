/*
 * Declares message classes that protobuf-net converts to and from the protobuf wire format. Each
 * class is one message and each ProtoMember is one numbered field. A parent message holds its
 * children either as a single nullable reference (MapLocationDto.position, MailDto.pet, spirit,
 * signet) or as a read-only list that decoding appends to (MagicLevelDto.loop, MailDto.item,
 * MapGuardianInfoDto.guardian, MarketInfoDto.item). Every class implements IExtensible with the
 * same one-line GetExtensionObject, so fields whose tags a class doesn't map are kept in a lazily
 * created extension object and written back out when the instance is serialized again. The classes
 * hold no logic; the serializer or the caller sets values through plain getters and setters.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ProtoBuf
{
	/// <summary>
	/// Tags 1 and 2 are required, so they are written even when they hold 0. Tags 3 to 5 are
	/// optional with DefaultValue(0): protobuf-net omits them when they equal 0, and a reader that
	/// finds no such field leaves the backing field at 0. MountDto declares the same five tags with
	/// the same types and formats, so bytes written from one class decode field for field as the
	/// other.
	/// </summary>
	[Serializable, ProtoContract(Name="WingDto")]
	public class WingDto : IExtensible
	{
		/// <summary>
		/// Every backing field starts at 0, the same value as the DefaultValue on the optional
		/// members. An instance that was never assigned therefore looks the same as one decoded
		/// from a message that lacks those fields.
		/// </summary>
		private int _id;
		private int _cfg_id;
		private int _expiration;
		private int _useState;
		private int _expire_type;
		private IExtension extensionObject;

		/// <summary>
		/// TwosComplement writes the int as a plain varint: 300 goes out as the two bytes 0xAC
		/// 0x02, while any negative value is sign-extended to 64 bits and takes ten bytes.
		/// IsRequired=true puts the field on the wire even when it is 0.
		/// </summary>
		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="id")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		/// <summary>
		/// Because 0 is both the default and a value that is not written, a receiver cannot tell an
		/// expiration of 0 from one that was never sent.
		/// </summary>
		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="expiration"), DefaultValue(0)]
		public int expiration
		{
			get
			{
				return this._expiration;
			}
			set
			{
				this._expiration = value;
			}
		}

		[DefaultValue(0), ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="useState")]
		public int useState
		{
			get
			{
				return this._useState;
			}
			set
			{
				this._useState = value;
			}
		}

		[DefaultValue(0), ProtoMember(5, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="expire_type")]
		public int expire_type
		{
			get
			{
				return this._expire_type;
			}
			set
			{
				this._expire_type = value;
			}
		}

		/// <summary>
		/// Passes the field by ref so that Extensible.GetExtensionObject can create the extension
		/// store and assign it here when createIfMissing is true. With false it returns whatever
		/// the field holds, which stays null until a field this class doesn't map has been read or
		/// an extension has been added.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Same layout as WingDto: required id and cfg_id, plus optional expiration, useState and
	/// expire_type that are skipped on write while they are 0. The order of the attributes inside
	/// the brackets differs from member to member but does not affect the mapping.
	/// </summary>
	[Serializable, ProtoContract(Name="MountDto")]
	public class MountDto : IExtensible
	{
		private int _id;
		private int _cfg_id;
		private int _expiration;
		private int _useState;
		private int _expire_type;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="id")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[DefaultValue(0), ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="expiration")]
		public int expiration
		{
			get
			{
				return this._expiration;
			}
			set
			{
				this._expiration = value;
			}
		}

		[DefaultValue(0), ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="useState")]
		public int useState
		{
			get
			{
				return this._useState;
			}
			set
			{
				this._useState = value;
			}
		}

		[DefaultValue(0), ProtoMember(5, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="expire_type")]
		public int expire_type
		{
			get
			{
				return this._expire_type;
			}
			set
			{
				this._expire_type = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Both fields are required, so every serialized instance carries tags 1 and 2. A buy_count of
	/// 0 is still written rather than left implicit.
	/// </summary>
	[Serializable, ProtoContract(Name="LadderRewardDto")]
	public class LadderRewardDto : IExtensible
	{
		private int _item_cfg_id;
		private int _buy_count;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="item_cfg_id")]
		public int item_cfg_id
		{
			get
			{
				return this._item_cfg_id;
			}
			set
			{
				this._item_cfg_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="buy_count")]
		public int buy_count
		{
			get
			{
				return this._buy_count;
			}
			set
			{
				this._buy_count = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// All nine fields are required, so each int and bool is written on every serialization,
	/// including zeros and false. name has no initializer and no DefaultValue, so an instance built
	/// in code reads null until it is set.
	/// </summary>
	[Serializable, ProtoContract(Name="PkLogDto")]
	public class PkLogDto : IExtensible
	{
		private int _id;
		private int _level;
		private string _name;
		private int _profession;
		private int _clothes_id;
		private bool _won;
		private int _time_stamp;
		private int _rank_before_pk;
		private int _rank_after_pk;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="id")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="level")]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.Default, IsRequired=true, Name="name")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		[ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="profession")]
		public int profession
		{
			get
			{
				return this._profession;
			}
			set
			{
				this._profession = value;
			}
		}

		[ProtoMember(5, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="clothes_id")]
		public int clothes_id
		{
			get
			{
				return this._clothes_id;
			}
			set
			{
				this._clothes_id = value;
			}
		}

		/// <summary>
		/// A bool with DataFormat.Default is written as a one-byte varint of 0 or 1.
		/// </summary>
		[ProtoMember(6, DataFormat=DataFormat.Default, IsRequired=true, Name="won")]
		public bool won
		{
			get
			{
				return this._won;
			}
			set
			{
				this._won = value;
			}
		}

		/// <summary>
		/// Carried as a signed 32-bit varint. No conversion to or from a date type happens in this
		/// class.
		/// </summary>
		[ProtoMember(7, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="time_stamp")]
		public int time_stamp
		{
			get
			{
				return this._time_stamp;
			}
			set
			{
				this._time_stamp = value;
			}
		}

		/// <summary>
		/// Rank before and rank after are stored as two separate fields with no delta field. A
		/// change such as 12 before and 9 after, a difference of 3, is left for the reader to
		/// compute.
		/// </summary>
		[ProtoMember(8, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="rank_before_pk")]
		public int rank_before_pk
		{
			get
			{
				return this._rank_before_pk;
			}
			set
			{
				this._rank_before_pk = value;
			}
		}

		[ProtoMember(9, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="rank_after_pk")]
		public int rank_after_pk
		{
			get
			{
				return this._rank_after_pk;
			}
			set
			{
				this._rank_after_pk = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Tags 1 to 8 are required. guild_name, tag 9, is the only optional member.
	/// </summary>
	[Serializable, ProtoContract(Name="LadderRivalDto")]
	public class LadderRivalDto : IExtensible
	{
		private int _id;
		private int _level;
		private string _name;
		private int _profession;
		private int _clothes_id;
		private int _credits;
		private int _rank;
		private bool _pkable;
		/// <summary>
		/// The string.Empty initializer matches DefaultValue(""). A rival with no guild name
		/// therefore reads "" rather than null, whether it was built in code or decoded from a
		/// message without tag 9. protobuf-net skips writing the field while it holds "".
		/// </summary>
		private string _guild_name = string.Empty;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="id")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="level")]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.Default, IsRequired=true, Name="name")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		[ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="profession")]
		public int profession
		{
			get
			{
				return this._profession;
			}
			set
			{
				this._profession = value;
			}
		}

		[ProtoMember(5, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="clothes_id")]
		public int clothes_id
		{
			get
			{
				return this._clothes_id;
			}
			set
			{
				this._clothes_id = value;
			}
		}

		[ProtoMember(6, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="credits")]
		public int credits
		{
			get
			{
				return this._credits;
			}
			set
			{
				this._credits = value;
			}
		}

		[ProtoMember(7, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="rank")]
		public int rank
		{
			get
			{
				return this._rank;
			}
			set
			{
				this._rank = value;
			}
		}

		/// <summary>
		/// A required bool, so false is written explicitly rather than inferred from the field
		/// being absent.
		/// </summary>
		[ProtoMember(8, DataFormat=DataFormat.Default, IsRequired=true, Name="pkable")]
		public bool pkable
		{
			get
			{
				return this._pkable;
			}
			set
			{
				this._pkable = value;
			}
		}

		[DefaultValue(""), ProtoMember(9, DataFormat=DataFormat.Default, IsRequired=false, Name="guild_name")]
		public string guild_name
		{
			get
			{
				return this._guild_name;
			}
			set
			{
				this._guild_name = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A wrapper message whose only content is the repeated loop field, tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="MagicLevelDto")]
	public class MagicLevelDto : IExtensible
	{
		/// <summary>
		/// The list is created once, is readonly and has no setter, so protobuf-net fills it by
		/// adding decoded items rather than replacing it. Decoding into an instance that already
		/// holds entries appends after them. An empty list writes nothing for tag 1, and a message
		/// without that tag leaves the list empty, not null.
		/// </summary>
		private readonly List<MagicLoopDto> _loop = new List<MagicLoopDto>();
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.Default, Name="loop")]
		public List<MagicLoopDto> loop
		{
			get
			{
				return this._loop;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Element type of MagicLevelDto.loop. Both fields are required, so each element on the wire
	/// carries both tags.
	/// </summary>
	[Serializable, ProtoContract(Name="MagicLoopDto")]
	public class MagicLoopDto : IExtensible
	{
		private int _cfg_id;
		private int _lighted_node_id;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="lighted_node_id")]
		public int lighted_node_id
		{
			get
			{
				return this._lighted_node_id;
			}
			set
			{
				this._lighted_node_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Fields 1 to 5 are required, 6 to 9 are optional ints and strings, 10 is a repeated list of
	/// ItemDto, and 11 to 13 are optional nested messages. has_attachment is a field of its own and
	/// is not derived from item, pet, spirit or signet; nothing in this class keeps it in step with
	/// them.
	/// </summary>
	[Serializable, ProtoContract(Name="MailDto")]
	public class MailDto : IExtensible
	{
		/// <summary>
		/// Values of type for the activity mails, in a range of their own above ProtoBuf.MailType.
		/// </summary>
		public static class MailType
		{
			/// <summary>
			/// The values run from 1001 to 1017 without gaps. KingOfCoinsReward sits at 1009 even
			/// though its name lacks the shared prefix. They are int constants, so they compare
			/// directly with the int type field: type == MailType.KingOfCoinsReward is true only
			/// for 1009.
			/// </summary>
			public const int ActivityMailType_SellChangeToGoing = 1001;
			public const int ActivityMailType_SellOutTimeGetBack = 1002;
			public const int ActivityMailType_ChampionshipRankReward = 1003;
			public const int ActivityMailType_AdvancePvpGuildRankReward = 1004;
			public const int ActivityMailType_MailMessageForKickPersonFromGuild = 1005;
			public const int ActivityMailType_MailMessageForAgreeJoinGuild = 1006;
			public const int ActivityMailType_MailMessageForRefuseJoinGuild = 1007;
			public const int ActivityMailType_MailMessageForGuildBossPunish = 1008;
			public const int KingOfCoinsReward = 1009;
			public const int ActivityMailType_ClubCityConqueror = 1010;
			public const int ActivityMailType_SkyCityDeath = 1011;
			public const int ActivityMailType_SkyCityStay = 1012;
			public const int ActivityMailType_SkyCityKill = 1013;
			public const int ActivityMailType_PersonalWildBossDeath = 1014;
			public const int ActivityMailType_PersonalWildBossKill = 1015;
			public const int ActivityMailType_WorldBossDeath = 1016;
			public const int ActivityMailType_BeShowOff = 1017;
		}

		/// <summary>
		/// id, type and sent_time start at 0 and the two flags start at false. All five are
		/// required, so these starting values are written as they are if the caller never sets
		/// them.
		/// </summary>
		private int _id;
		private int _type;
		private int _sent_time;
		private bool _is_read;
		private bool _has_attachment;
		private int _cfg_id;
		/// <summary>
		/// sender_name, title and body start as string.Empty to match their DefaultValue(""). An
		/// absent field therefore reads "" rather than null, and an empty string is not written.
		/// </summary>
		private string _sender_name = string.Empty;
		private string _title = string.Empty;
		private string _body = string.Empty;
		/// <summary>
		/// Same read-only list pattern as MagicLevelDto.loop: decoding appends ItemDto entries, and
		/// the list is never null.
		/// </summary>
		private readonly List<ItemDto> _item = new List<ItemDto>();
		/// <summary>
		/// pet, spirit and signet start null and carry DefaultValue(null). A null reference writes
		/// nothing for its tag, and a decoded mail without that tag keeps it null, so readers check
		/// for null before use.
		/// </summary>
		private PetDto _pet;
		private PetSpiritDto _spirit;
		private SignetDto _signet;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="id")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Plain int, so it accepts both the nested MailType constants from 1001 upward and any
		/// lower values used for other mail kinds.
		/// </summary>
		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="type")]
		public int type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}

		/// <summary>
		/// A signed 32-bit varint; no date conversion happens here.
		/// </summary>
		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="sent_time")]
		public int sent_time
		{
			get
			{
				return this._sent_time;
			}
			set
			{
				this._sent_time = value;
			}
		}

		[ProtoMember(4, DataFormat=DataFormat.Default, IsRequired=true, Name="is_read")]
		public bool is_read
		{
			get
			{
				return this._is_read;
			}
			set
			{
				this._is_read = value;
			}
		}

		[ProtoMember(5, DataFormat=DataFormat.Default, IsRequired=true, Name="has_attachment")]
		public bool has_attachment
		{
			get
			{
				return this._has_attachment;
			}
			set
			{
				this._has_attachment = value;
			}
		}

		/// <summary>
		/// Optional with default 0, so a cfg_id of 0 is not sent and cannot be told apart from an
		/// absent one.
		/// </summary>
		[DefaultValue(0), ProtoMember(6, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[DefaultValue(""), ProtoMember(7, DataFormat=DataFormat.Default, IsRequired=false, Name="sender_name")]
		public string sender_name
		{
			get
			{
				return this._sender_name;
			}
			set
			{
				this._sender_name = value;
			}
		}

		[ProtoMember(8, DataFormat=DataFormat.Default, IsRequired=false, Name="title"), DefaultValue("")]
		public string title
		{
			get
			{
				return this._title;
			}
			set
			{
				this._title = value;
			}
		}

		[ProtoMember(9, DataFormat=DataFormat.Default, IsRequired=false, Name="body"), DefaultValue("")]
		public string body
		{
			get
			{
				return this._body;
			}
			set
			{
				this._body = value;
			}
		}

		/// <summary>
		/// Each ItemDto goes out as its own length-prefixed entry under tag 10, repeated once per
		/// element. An empty list adds no bytes.
		/// </summary>
		[ProtoMember(10, DataFormat=DataFormat.Default, Name="item")]
		public List<ItemDto> item
		{
			get
			{
				return this._item;
			}
		}

		/// <summary>
		/// DataFormat.Default writes the nested PetDto length-prefixed under tag 11, and only when
		/// the reference is not null.
		/// </summary>
		[DefaultValue(null), ProtoMember(11, DataFormat=DataFormat.Default, IsRequired=false, Name="pet")]
		public PetDto pet
		{
			get
			{
				return this._pet;
			}
			set
			{
				this._pet = value;
			}
		}

		[DefaultValue(null), ProtoMember(12, DataFormat=DataFormat.Default, IsRequired=false, Name="spirit")]
		public PetSpiritDto spirit
		{
			get
			{
				return this._spirit;
			}
			set
			{
				this._spirit = value;
			}
		}

		[DefaultValue(null), ProtoMember(13, DataFormat=DataFormat.Default, IsRequired=false, Name="signet")]
		public SignetDto signet
		{
			get
			{
				return this._signet;
			}
			set
			{
				this._signet = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A wrapper whose single field is the repeated guardian list, tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="MapGuardianInfoDto")]
	public class MapGuardianInfoDto : IExtensible
	{
		/// <summary>
		/// Read-only list: decoding adds MapGuardianDto entries to it rather than replacing it, and
		/// it is never null.
		/// </summary>
		private readonly List<MapGuardianDto> _guardian = new List<MapGuardianDto>();
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.Default, Name="guardian")]
		public List<MapGuardianDto> guardian
		{
			get
			{
				return this._guardian;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// cfg_id and normal_progress are required. daemon_progress is optional and is skipped on write
	/// while it is 0, so a value of 0 and an absent one read the same.
	/// </summary>
	[Serializable, ProtoContract(Name="MapGuardianDto")]
	public class MapGuardianDto : IExtensible
	{
		private int _cfg_id;
		private int _normal_progress;
		private int _daemon_progress;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="normal_progress")]
		public int normal_progress
		{
			get
			{
				return this._normal_progress;
			}
			set
			{
				this._normal_progress = value;
			}
		}

		[DefaultValue(0), ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="daemon_progress")]
		public int daemon_progress
		{
			get
			{
				return this._daemon_progress;
			}
			set
			{
				this._daemon_progress = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// All four fields are required. state is an enum field, written as a varint of its numeric
	/// value.
	/// </summary>
	[Serializable, ProtoContract(Name="TeamGuardianStateDto")]
	public class TeamGuardianStateDto : IExtensible
	{
		private int _player_id;
		private TeamGuardianStateType _state;
		private int _profession;
		/// <summary>
		/// No initializer, so name reads null on an instance built in code until it is assigned.
		/// </summary>
		private string _name;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="player_id")]
		public int player_id
		{
			get
			{
				return this._player_id;
			}
			set
			{
				this._player_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="state")]
		public TeamGuardianStateType state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="profession")]
		public int profession
		{
			get
			{
				return this._profession;
			}
			set
			{
				this._profession = value;
			}
		}

		[ProtoMember(4, DataFormat=DataFormat.Default, IsRequired=true, Name="name")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Pairs a map_id with a nested PositionDto that carries the coordinates.
	/// </summary>
	[Serializable, ProtoContract(Name="MapLocationDto")]
	public class MapLocationDto : IExtensible
	{
		private int _map_id;
		private PositionDto _position;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="map_id")]
		public int map_id
		{
			get
			{
				return this._map_id;
			}
			set
			{
				this._map_id = value;
			}
		}

		/// <summary>
		/// position starts null because the class never creates a PositionDto. Code that builds a
		/// location assigns one before relying on it, and on the wire the nested message is
		/// length-prefixed under tag 2.
		/// </summary>
		[ProtoMember(2, DataFormat=DataFormat.Default, IsRequired=true, Name="position")]
		public PositionDto position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// position here is an int, unlike MapLocationDto.position, which is a PositionDto.
	/// expiration_time is the only optional field.
	/// </summary>
	[Serializable, ProtoContract(Name="LightMonsterDto")]
	public class LightMonsterDto : IExtensible
	{
		private int _cfg_id;
		private int _position;
		private int _state;
		private int _expiration_time;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="position")]
		public int position
		{
			get
			{
				return this._position;
			}
			set
			{
				this._position = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="state")]
		public int state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		/// <summary>
		/// Optional with default 0, whereas RareMonsterDto marks its expiration_time as required.
		/// Here a 0 is dropped on write, while there it is always sent.
		/// </summary>
		[ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="expiration_time"), DefaultValue(0)]
		public int expiration_time
		{
			get
			{
				return this._expiration_time;
			}
			set
			{
				this._expiration_time = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Maps tags 1, 2, 4 and 5. A field with tag 3 arriving on the wire is not bound to any
	/// property; it lands in the extension object and is written back out on reserialization.
	/// </summary>
	[Serializable, ProtoContract(Name="CityRuinsMonsterDto")]
	public class CityRuinsMonsterDto : IExtensible
	{
		private int _id;
		private int _cfg_id;
		private int _state;
		private int _position_id;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="id")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="state")]
		public int state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		[ProtoMember(5, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="position_id")]
		public int position_id
		{
			get
			{
				return this._position_id;
			}
			set
			{
				this._position_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Uses tags 1 to 3 with position_id at 3, whereas CityRuinsMonsterDto places its position_id
	/// at 5. The two classes do not share a tag layout.
	/// </summary>
	[Serializable, ProtoContract(Name="CityRuinsBoxDto")]
	public class CityRuinsBoxDto : IExtensible
	{
		private int _id;
		private int _cfg_id;
		private int _position_id;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="id")]
		public int id
		{
			get
			{
				return this._id;
			}
			set
			{
				this._id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="position_id")]
		public int position_id
		{
			get
			{
				return this._position_id;
			}
			set
			{
				this._position_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two required ints, so both are written even when they are 0.
	/// </summary>
	[Serializable, ProtoContract(Name="NpcDto")]
	public class NpcDto : IExtensible
	{
		private int _npc_id;
		private int _position_id;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="npc_id")]
		public int npc_id
		{
			get
			{
				return this._npc_id;
			}
			set
			{
				this._npc_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="position_id")]
		public int position_id
		{
			get
			{
				return this._position_id;
			}
			set
			{
				this._position_id = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// cfg_id, state and expiration_time are required. monster_type is optional with default 0, so
	/// it is omitted on write when it is 0.
	/// </summary>
	[Serializable, ProtoContract(Name="RareMonsterDto")]
	public class RareMonsterDto : IExtensible
	{
		private int _cfg_id;
		private int _state;
		private int _expiration_time;
		private int _monster_type;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="state")]
		public int state
		{
			get
			{
				return this._state;
			}
			set
			{
				this._state = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="expiration_time")]
		public int expiration_time
		{
			get
			{
				return this._expiration_time;
			}
			set
			{
				this._expiration_time = value;
			}
		}

		[ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=false, Name="monster_type"), DefaultValue(0)]
		public int monster_type
		{
			get
			{
				return this._monster_type;
			}
			set
			{
				this._monster_type = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Two required ints pairing a cfg_id with its rare_count.
	/// </summary>
	[Serializable, ProtoContract(Name="RareMonsterCountDto")]
	public class RareMonsterCountDto : IExtensible
	{
		private int _cfg_id;
		private int _rare_count;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="rare_count")]
		public int rare_count
		{
			get
			{
				return this._rare_count;
			}
			set
			{
				this._rare_count = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// FixedSize writes each float as 4 little-endian bytes, whatever its value. With a one-byte
	/// tag per field, the three required coordinates always take 15 bytes (3 × (1 + 4)), including
	/// when x, y and z are all 0. Special values such as NaN pass through unchanged.
	/// </summary>
	[Serializable, ProtoContract(Name="PositionDto")]
	public class PositionDto : IExtensible
	{
		private float _x;
		private float _y;
		private float _z;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.FixedSize, IsRequired=true, Name="x")]
		public float x
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}

		[ProtoMember(2, DataFormat=DataFormat.FixedSize, IsRequired=true, Name="y")]
		public float y
		{
			get
			{
				return this._y;
			}
			set
			{
				this._y = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.FixedSize, IsRequired=true, Name="z")]
		public float z
		{
			get
			{
				return this._z;
			}
			set
			{
				this._z = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// A wrapper whose single field is the repeated item list of MarketItemDto, tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name="MarketInfoDto")]
	public class MarketInfoDto : IExtensible
	{
		/// <summary>
		/// Read-only list filled by appending during decoding. It is never null, and when it is
		/// empty nothing is written for tag 1.
		/// </summary>
		private readonly List<MarketItemDto> _item = new List<MarketItemDto>();
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.Default, Name="item")]
		public List<MarketItemDto> item
		{
			get
			{
				return this._item;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// All four fields are required, so price and old_price are both written even when they are
	/// equal or 0. A comparison such as old_price 120 against price 90, a drop of 30, is left to
	/// readers, since the class stores no difference.
	/// </summary>
	[Serializable, ProtoContract(Name="MarketItemDto")]
	public class MarketItemDto : IExtensible
	{
		private int _cfg_id;
		private int _has_buy_count_today;
		private int _price;
		private int _old_price;
		private IExtension extensionObject;

		[ProtoMember(1, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="cfg_id")]
		public int cfg_id
		{
			get
			{
				return this._cfg_id;
			}
			set
			{
				this._cfg_id = value;
			}
		}

		/// <summary>
		/// Holds the count as sent. Nothing in this class resets or increments it.
		/// </summary>
		[ProtoMember(2, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="has_buy_count_today")]
		public int has_buy_count_today
		{
			get
			{
				return this._has_buy_count_today;
			}
			set
			{
				this._has_buy_count_today = value;
			}
		}

		[ProtoMember(3, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="price")]
		public int price
		{
			get
			{
				return this._price;
			}
			set
			{
				this._price = value;
			}
		}

		[ProtoMember(4, DataFormat=DataFormat.TwosComplement, IsRequired=true, Name="old_price")]
		public int old_price
		{
			get
			{
				return this._old_price;
			}
			set
			{
				this._old_price = value;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
