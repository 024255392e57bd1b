/*
 * Reads one framed message from a binary stream. A frame is a magic number, a message id and a
 * 32-bit payload length, each written most significant byte first, followed by the payload bytes.
 * The payload is gathered into a buffer that every call reuses. When message logging is on, the
 * frame is counted in the message service's per-id debug flow table. The payload is then handed to
 * whichever sides the service reports as registered for the id: protobuf deserialization into a C#
 * object, WriteLuaBuffer for Lua, or both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using ProtoBuf;

namespace MELVERIX
{
    /// <summary>
    /// 消息解码器
    /// </summary>
    public class QMessageDecoder
    {
        /// <summary>
        /// Largest accepted payload, 0xFFFFF bytes (2^20 - 1). It is also the size of msgData, so
        /// any length that passes the check in Decode fits in the buffer.
        /// </summary>
        public const int MSG_LENGTH = 1048575;
        /// <summary>
        /// Written by the encoder and checked by the decoder. On the wire it is the bytes 0x7F
        /// 0xAB, which ReadUInt16 turns back into 32683.
        /// </summary>
        public static ushort MAGIC_NUMBER = 32683;

        /// <summary>
        /// 消息数据缓存
        /// </summary>
        private byte[] msgData = new byte[MSG_LENGTH];

        /// <summary>
        /// 消息解码器
        /// </summary>
        public QMessageDecoder() { }

        /// <summary>
        /// 从数据流读取一个消息并进行解码
        /// </summary>
        /// <param name="reader">数据流</param>
        /// <returns>消息对象</returns>
        public QProtoMessage Decode(BinaryReader reader)
        {
            // 读取消息头
            ushort magicNumber = this.ReadUInt16(reader);
            // A mismatch means the stream is not positioned at the start of a frame, and no id,
            // length or payload is read.
            if (magicNumber != MAGIC_NUMBER)
            {
                throw new IOException("Bad Magic Number: " + magicNumber);
            }

            // 消息ID标识
            ushort protoID = this.ReadUInt16(reader);

            // 读取消息数据
            int length = this.ReadInt32(reader);
            int size = 0;

            // Four wire bytes with the top bit set decode to a negative length. Rejecting values
            // below zero and above MSG_LENGTH keeps the read loop inside msgData.
            if (length < 0 || length > MSG_LENGTH)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "MsgLength Should not " + MSG_LENGTH, DEBUG_CATEGORY.MESSAGE, true);
                throw new IOException("Bad Message Length: " + length);
            }

            // A stream read may return fewer bytes than requested, so the loop keeps asking for
            // the remainder at offset size. It ends when the payload is complete or when a read
            // returns 0 at end of stream.
            while (size < length)
            {
                int read = reader.Read(this.msgData, size, length - size);
                if (read <= 0)
                {
                    break;
                }
                size += read;
            }

            // Reached only when the loop broke early. For example, a length of 100 with the stream
            // ending after 60 bytes leaves size at 60 and throws here.
            if (size != length)
            {
                QDebug.Log(DEBUG_LEVEL.ERROR, "Receive Message Length ERROR MsgLength: " + length + " Receive Length: " + size, DEBUG_CATEGORY.MESSAGE, true);
                throw new EndOfStreamException("Receive Message Length ERROR MsgLength: " + length + " Receive Length: " + size);
            }

            QProtoMessage msg = QProtoMessage.Create();
            msg.Id = protoID;
            // Usedfor is a bit set filled in below: 0x1 when Msg holds a deserialized object, 0x2
            // when the Lua buffer was written. It stays 0 when neither side has the id registered.
            msg.Usedfor = 0;

            QMessageService msgDispatch = QMessageService.Instance;

            if(QDebug.IsOutputCategory(DEBUG_CATEGORY.MESSAGE))
            {
                Dictionary<int, int> dic = msgDispatch.debugMsgFlow;
                // Adds the payload length plus 6, so a 10-byte payload adds 16 to this id's entry
                // and to the running total.
                int nagTotle = length + 6;                                              // 当前消息包总字节数
                if (!dic.ContainsKey(protoID))
                {
                    dic.Add(protoID, nagTotle);
                }
                else
                {
                    dic[protoID] += nagTotle;
                }
                msgDispatch.debugTotleFlow += nagTotle;
            }

            if (msgDispatch.IsMsgRegisteredCs(protoID))
            {
                // 反序列化
                MemoryStream ms = new MemoryStream(this.msgData, 0, length);
                // The stream wraps only the first length bytes of the shared buffer, so leftover
                // bytes from a longer earlier message are not parsed.
                Type msgType = msgDispatch.GetMsgTypeById(protoID);
                IExtensible iMessage = (IExtensible)Serializer.NonGeneric.Deserialize(msgType, ms);

                msg.Usedfor |= 1;
                msg.Msg = iMessage;
            }
            else
            {
                QDebug.Log(DEBUG_LEVEL.TRACE, "NOT LISTEN Received message #" + (MsgIdEnum)msg.Id, DEBUG_CATEGORY.MESSAGE, true);
            }
            
            // Checked independently of the C# registration, so one message can be delivered to
            // both sides.
            if(msgDispatch.IsMsgRegisteredLua(protoID))
            {
                msg.Usedfor |= 0x2;
                msg.WriteLuaBuffer(this.msgData, length);
            }

            return msg;
        }

        /// <summary>
        /// 从数据流中读取16位无符号整数
        /// </summary>
        /// <param name="reader">数据流</param>
        /// <returns>16位无符号整数</returns>
        private ushort ReadUInt16(BinaryReader reader)
        {
            // ReadBytes returns fewer than 2 bytes at end of stream, and BitConverter then throws
            // instead of returning a value.
            byte[] data = reader.ReadBytes(2);
            // Wire order is most significant byte first. Reversing puts the bytes in
            // BitConverter's order on a little-endian machine, so 0x7F 0xAB becomes 0x7FAB.
            Array.Reverse(data);
            return BitConverter.ToUInt16(data, 0);
        }

        /// <summary>
        /// 从数据流中读取32位整数
        /// </summary>
        /// <param name="reader">数据流</param>
        /// <returns>32位整数</returns>
        private int ReadInt32(BinaryReader reader)
        {
            // Same big-endian conversion as ReadUInt16, over four bytes. For example, 00 00 01 00
            // yields 256.
            byte[] data = reader.ReadBytes(4);
            Array.Reverse(data);
            return BitConverter.ToInt32(data, 0);
        }
    }
}
