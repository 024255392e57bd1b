/*
 * Holds one payload of up to 65536 bytes in a single array that is reused on every write. Each
 * Write copies from offset 0 and records the copied length, and Read copies exactly that many
 * bytes out to native memory.
 */
namespace MELVERIX
{
    using System;
    using System.Runtime.InteropServices;

    public class QLuaBufferObject
    {
        private int size;
        private byte[] buffer = new byte[65536];

        public QLuaBufferObject() {}

        /// <summary>
        /// Returns the whole 65536-byte array rather than a trimmed copy, so read it together with
        /// Size().
        /// </summary>
        public byte[] GetBytes() {
            return buffer;
        }

        public int Size() {
            return size;
        }

        /// <summary>
        /// When this returns false, the calling Write skips both the copy and the size update, so
        /// the earlier content and length stay as they were.
        /// </summary>
        private bool CheckSourceLength(int length) {
            if (length > 65536) {
                global::QDebug.Log(global::DEBUG_LEVEL.ERROR,
                                   "<QLuaBufferObject> write : length > 65536",
                                   global::DEBUG_CATEGORY.FRAMEWORK);
                return false;
            }
            return true;
        }

        public void Write(IntPtr srcPtr, int length) {
            if (CheckSourceLength(length)) {
                Marshal.Copy(srcPtr, buffer, 0, length);
                size = length;
            }
        }
        public void Write(Array srcArray, int length) {
            if (CheckSourceLength(length)) {
                // BlockCopy counts length in bytes, so for an int[] source a length of 8 copies
                // two elements.
                Buffer.BlockCopy(srcArray, 0, buffer, 0, length);
                size = length;
            }
        }

        public int Read(IntPtr destPtr) {
            Marshal.Copy(buffer, 0, destPtr, size);
            return size;
        }
    }
}
