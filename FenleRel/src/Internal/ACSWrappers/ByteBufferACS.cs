using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Tools;
using FenleRel.Internal.Utils;
using System;
using System.Runtime.InteropServices;

namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Class <c>ByteBufferACS</c> Represents a wrapper of the native ACS_ByteBuffer 
    /// </summary>
    internal class ByteBufferACS : DisposableObject
    {
        private readonly nint nativeBuffer;
        /// <summary>
        /// Constructor which takes pointer to an initialized ACS_ByteBuffer.
        /// </summary>
        /// <param name="buffer"></param>
        internal ByteBufferACS(nint buffer)
        {
            // Takes ownership of the pointer, so disposing this wrapper frees the native buffer.
            nativeBuffer = buffer;
        }
        /// <summary>
        /// Constructor which takes a managed array of bytes and its size
        /// </summary>
        /// <param name="data"></param>
        /// <param name="size"></param>
        internal ByteBufferACS(byte[] data, long size)
        {
            // The size is passed separately from the array, so the native side copies only that
            // many bytes from data.
            nativeBuffer = CommonImport.ACS_ByteBuffer_createFrom(data, (UIntPtr)size);
            ErrorException.CheckExceptionStatus();
        }
        /// <summary>
        /// Returns the underlying data
        /// </summary>
        /// <returns></returns>
        internal byte[] Data()
        {
            var data = CommonImport.ACS_ByteBuffer_getData(nativeBuffer);
            ErrorException.CheckExceptionStatus();
            var res = new byte[Size()];
            Marshal.Copy(data, res, 0, res.Length);
            return res;
        }
        /// <summary>
        /// Returns the number of bytes in the buffer
        /// </summary>
        /// <returns></returns>
        internal int Size()
        {
            // The native size is narrowed to int, so any value above int.MaxValue would not come
            // back intact.
            var res = (int)CommonImport.ACS_ByteBuffer_getSize(nativeBuffer);
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// The native buffer is freed before the base class disposes its own resources.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            CommonImport.ACS_ByteBuffer_free(nativeBuffer);
            base.DisposeUnmanagedResources();
        }
    }
}
