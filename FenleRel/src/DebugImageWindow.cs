using FenleRel.Image;
using FenleRel.Internal.ACSWrappers;

namespace FenleRel
{
    /// <summary>
    /// Thin wrapper over the native debug window; every call is forwarded to the ACS wrapper
    /// created in the constructor.
    /// </summary>
    public class DebugImageWindow
    {
        public DebugImageWindow(string windowTitle)
        {
            // The window exists from construction on; there is no separate open step.
            debugImageWindowACS = new DebugImageWindowACS(windowTitle);
        }

        /// <summary>
        /// Handles window events that are pending in the event queue in a non-blocking manner.
        /// </summary>
        /// <returns>Whether a quit-event was received (request to close the window).</returns>
        public bool Poll()
        {
            return debugImageWindowACS.Poll();
        }

        /// <summary>
        /// Updates the content of the window with the image. Depending on the pixel format of the image, additional
        /// steps are required to generate a correctly displayed image:
        /// - GRAY10_PACKED / 10bit image. No direct support exists but a interpretation as RGB565 can be used, which
        /// might randomly contain green tinted areas.
        /// - GRAY16: 16bit grayscale, limits the range to 8bit.
        /// - GRAY12_PACKED: 12bit grayscale, no 12bit per channel support. Workaround: Use RGB565 interpretation.
        /// - Rgb111, Rgb2322 and Rgb222: Small number of bits per pixel, no direct support exists, these image types
        /// require a transformation to 8bit per channel.
        /// </summary>
        /// <param name="imageBuffer">Image buffer from which to copy the image contents from for the update.</param>
        public void Update(ImageBuffer imageBuffer)
        {
            // Only the wrapped native buffer is passed on, so the window copies from the same
            // buffer the caller holds.
            debugImageWindowACS.Update(imageBuffer.imageBufferACS);
        }

        private readonly DebugImageWindowACS debugImageWindowACS;
    }
}
