/*
 * Pairs a protocol id, a second ushort and a protobuf-net message with a QLuaBufferObject that is
 * attached lazily and carries raw bytes across native pointers. Create and Dispose take instances
 * from ObjectPool and give them back, and Dispose also gives back the attached buffer, so a
 * message must not be touched after Dispose. ToArray and DecodeMsg are static helpers that turn
 * any IExtensible into bytes and back.
 */
namespace MELVERIX {
    using System;
    using System.IO;

    using ProtoBuf;

    public class QProtoMessage
    {
        public ushort Id; // 协议id
        public ushort Usedfor;
        public IExtensible Msg; // 消息体

        private QLuaBufferObject LuaBuffer;

        public QProtoMessage() {}

        /// <summary>
        /// The buffer is freed and the field cleared before this object is freed, so a reused
        /// instance starts with no buffer; Id, Usedfor and Msg are left unchanged.
        /// </summary>
        public void Dispose() {
            if(LuaBuffer != null) {
                ObjectPool<QLuaBufferObject>.Free(LuaBuffer);
                LuaBuffer = null;
            }
            ObjectPool<QProtoMessage>.Free(this);
        }

        public static QProtoMessage Create() {
            return ObjectPool<QProtoMessage>.Get();
        }

        public static byte[] ToArray(IExtensible msg) {
          MemoryStream stream = ObjectPool<MemoryStream>.Get();
          // A pooled stream may still hold bytes from an earlier call, and truncating it to zero
          // keeps them out of the result.
          stream.SetLength(0);
          try {
            Serializer.Serialize(stream, msg);
          } catch (Exception) {
          }
          // If Serialize throws, the exception is dropped and whatever had been written before it
          // is returned. ToArray copies the bytes, so freeing the stream on the next line does not
          // alter the result.
          byte[] byteMsg = stream.ToArray();
          ObjectPool<MemoryStream>.Free(stream);
          return byteMsg;
        }

        public static IExtensible DecodeMsg(Type msgType, byte[] msgData) {
            // The stream wraps msgData without copying it. A null msgData throws at
            // msgData.Length, and a msgType that is not IExtensible makes the cast throw.
            MemoryStream stream = new MemoryStream(msgData, 0, msgData.Length);
            IExtensible msg = (IExtensible)Serializer.NonGeneric.Deserialize(msgType, stream);
            return msg;
        }

        private bool CheckLuaBuffer() {
            if (LuaBuffer == null) {
                global::QDebug.Log(global::DEBUG_LEVEL.ERROR,
                                   "<QProtoMessage> LuaBuffer is null while trying to access.",
                                   global::DEBUG_CATEGORY.FRAMEWORK);
                return false;
            }
            return true;
        }

        public byte[] LuaBufferBytes {
            get {
                return LuaBuffer == null ? null : LuaBuffer.GetBytes();
            }
        }

        public int LuaBufferSize {
            get {
                return LuaBuffer == null ? 0 : LuaBuffer.Size();
            }
        }

        /// <summary>
        /// The first write takes a buffer from the pool, and CheckLuaBuffer then covers a pool that
        /// hands back null. A length over 65536 is logged and leaves the earlier bytes in place.
        /// </summary>
        public void WriteLuaBuffer(System.IntPtr srcPtr, int length) {
            if (LuaBuffer == null) {
                LuaBuffer = ObjectPool<QLuaBufferObject>.Get();
            }
            if (CheckLuaBuffer()) {
                LuaBuffer.Write(srcPtr, length);
            }
        }

        public void WriteLuaBuffer(byte[] srcArray, int length) {
            if (LuaBuffer == null) {
                LuaBuffer = ObjectPool<QLuaBufferObject>.Get();
            }
            if (CheckLuaBuffer()) {
                LuaBuffer.Write(srcArray, length);
            }
        }

        /// <summary>
        /// With no buffer attached, this logs an error and returns 0 without writing to destPtr.
        /// </summary>
        public int ReadLuaBuffer(System.IntPtr destPtr) {
            return CheckLuaBuffer() ? LuaBuffer.Read(destPtr) : 0;
        }
    }
}
