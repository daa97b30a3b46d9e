using FenleRel.Exceptions;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;
using System;
namespace FenleRel.Internal.ACSWrappers
{
    /// <summary>
    /// Represents a wrapper of the native DebugImageWindow that exposes managed-type methods for usage in C#
    /// </summary>
    internal class DebugImageWindowACS : DisposableObject
    {
        private readonly nint nativeWindow;

        /// <summary>
        /// Constructor using the title of the window as string
        /// </summary>
        /// <param name="windowTitle">title of the window</param>
        public DebugImageWindowACS(string windowTitle)
        {
            // The title is converted to a UTF-8 C string before the native call.
            nativeWindow = RendererImport.ACS_DebugImageWindow_alloc(windowTitle.ToUtf8CString());
        }

        /// <summary>
        /// <c>Poll</c> Polls window events until empty. Returns true if the window should be closed. 
        /// </summary>
        internal bool Poll()
        {
            var res = RendererImport.ACS_DebugImageWindow_poll(nativeWindow);
            ErrorException.CheckExceptionStatus();
            return res;
        }

        /// <summary>
        /// <c>Update</c> Updates the window with the specified image. The image must be an rvl-image.
        /// </summary>
        internal void Update(ImageBufferACS imageBufferACS)
        {
            // The native call receives the image's native reference directly, so the image must
            // not be disposed before it returns.
            RendererImport.ACS_DebugImageWindow_update(nativeWindow, imageBufferACS.nativeReference);
            ErrorException.CheckExceptionStatus();
        }

        /// <summary>
        /// The native window is freed before the base class disposes its own resources.
        /// </summary>
        protected override void DisposeUnmanagedResources()
        {
            RendererImport.ACS_DebugImageWindow_free(nativeWindow);
            base.DisposeUnmanagedResources();
        }
    }
}
