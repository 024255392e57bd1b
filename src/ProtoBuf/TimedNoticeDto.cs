/*
 * Holds one protobuf record of five required fields: an id, a text and three integers. All five
 * are written on every serialization.
 */
using System;
using ProtoBuf;

namespace ProtoBuf
{
  [Serializable, ProtoContract(Name=@"TimedNoticeDto")]
  public class TimedNoticeDto : IExtensible
  {
    
    private int _id;
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    
    private string _text;
    [ProtoMember(2, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    
    /// <summary>
    /// start_time, end_time and space are plain varint integers. Nothing here checks that
    /// start_time comes before end_time or that space is positive.
    /// </summary>
    private int _start_time;
    [ProtoMember(3, IsRequired = true, Name=@"start_time", DataFormat = DataFormat.TwosComplement)]
    public int start_time
    {
      get { return _start_time; }
      set { _start_time = value; }
    }
    
    private int _end_time;
    [ProtoMember(4, IsRequired = true, Name=@"end_time", DataFormat = DataFormat.TwosComplement)]
    public int end_time
    {
      get { return _end_time; }
      set { _end_time = value; }
    }
    
    private int _space;
    [ProtoMember(5, IsRequired = true, Name=@"space", DataFormat = DataFormat.TwosComplement)]
    public int space
    {
      get { return _space; }
      set { _space = value; }
    }
  
    /// <summary>
    /// Stores fields whose tags this contract does not declare. The object is created on first
    /// request when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
