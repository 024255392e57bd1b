/*
 * Writes one message in the frame layout the decoder reads: the shared magic number, then the id,
 * a 32-bit length and the payload, each integer most significant byte first. The payload is the
 * serialized Msg when Usedfor has bit 0x1. Otherwise, when bit 0x2 is set, it is the Lua buffer.
 * When message logging is on, the same per-id debug flow counters as the decoder are updated.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace MELVERIX
{
    /// <summary>
    /// 消息编码器
    /// </summary>
    public class QMessageEncoder
    {
        /// <summary>
        /// 消息编码器
        /// </summary>
        public QMessageEncoder() { }

        /// <summary>
        /// 编码一个消息并且写入数据流
        /// </summary>
        /// <param name="output">数据流</param>
        /// <param name="proto">消息对象</param>
        public void Encode(BinaryWriter output, QProtoMessage proto)
        {
            int length = 0;
            
            // 写入消息头
            this.WriteUInt16(output, QMessageDecoder.MAGIC_NUMBER);

            // Bit 0x1 is tested first, so a message flagged for both sides is sent from its
            // serialized object, not its Lua bytes.
            if((proto.Usedfor & 0x1) != 0)
            {
                byte[] buffer = QProtoMessage.ToArray(proto.Msg);
                length = buffer.Length;
                // 写入消息ID
                this.WriteUInt16(output, proto.Id);
                // 写入消息数据
                this.WriteInt32(output, length);
                output.Write(buffer, 0, buffer.Length);
            }
            else if((proto.Usedfor & 0x2) != 0)
            {
                // The length comes from LuaBufferSize rather than from the array, so only that
                // many leading bytes of LuaBufferBytes are written.
                length = proto.LuaBufferSize;
                // 写入消息ID
                this.WriteUInt16(output, proto.Id);
                // 写入消息数据
                this.WriteInt32(output, length);
                output.Write(proto.LuaBufferBytes, 0, length);
            }

            // The length stays 0 when neither bit is set, so in that case the counters grow by 6.
            if (QDebug.IsOutputCategory(DEBUG_CATEGORY.MESSAGE))
            {
                QMessageService msgDispatch = QMessageService.Instance;
                Dictionary<int, int> dic = msgDispatch.debugMsgFlow;
                int nagTotle = length + 6;
                if (!dic.ContainsKey(proto.Id))
                {
                    dic.Add(proto.Id, nagTotle);
                }
                else
                {
                    dic[proto.Id] += nagTotle;
                }
                msgDispatch.debugTotleFlow += nagTotle;
            }
        }

        /// <summary>
        /// 向数据流输出16位无符号整数
        /// </summary>
        /// <param name="output">数据流</param>
        /// <param name="x">16位无符号整数</param>
        private void WriteUInt16(BinaryWriter output, ushort x)
        {
            // GetBytes uses machine byte order. Reversing makes the output most significant byte
            // first on a little-endian machine, so 32683 is written as 0x7F 0xAB.
            byte[] data = BitConverter.GetBytes(x);
            Array.Reverse(data);
            output.Write(data, 0, data.Length);
        }

        /// <summary>
        /// 向数据流输出32位整数
        /// </summary>
        /// <param name="output">数据流</param>
        /// <param name="x">32位整数</param>
        private void WriteInt32(BinaryWriter output, int x)
        {
            // Same reversal over four bytes. A length of 256 goes out as 00 00 01 00, matching
            // ReadInt32.
            byte[] data = BitConverter.GetBytes(x);
            Array.Reverse(data);
            output.Write(data, 0, data.Length);
        }
    }
}
