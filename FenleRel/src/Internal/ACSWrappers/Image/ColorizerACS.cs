/*
 * Wraps a native colorizer handle and exposes its auto-scale and render-scale flags, its scale
 * range, its scale image and a renderer view. Every method makes one RendererImport call on the
 * stored handle and runs ErrorException.CheckExceptionStatus before returning, so the check always
 * sits between the native call and the caller receiving its value.
 */
namespace FenleRel.Internal.ACSWrappers.Image;

using System;
using Exceptions;
using Image;
using FenleRel.Internal;
using FenleRel.Internal.ACSWrappers.Live;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.DllImport.Live;
using FenleRel.Internal.DllImport.Tools;

internal class ColorizerACS
{
    private readonly IntPtr nativeColorizer;

    internal ColorizerACS(IntPtr colorizer)
    {
        nativeColorizer = colorizer;
    }

    internal bool IsAutoScale()
    {
        var autoScale = RendererImport.ACS_Colorizer_isAutoScale(nativeColorizer);
        ErrorException.CheckExceptionStatus();
        return autoScale;
    }
    
    internal void SetAutoScale(bool autoscale)
    {
        RendererImport.ACS_Colorizer_setAutoScale(nativeColorizer, autoscale);
        ErrorException.CheckExceptionStatus();
    }
    
    internal TemperatureRange GetTemperatureRange()
    {
        var range = RendererImport.ACS_Colorizer_getScaleRange(nativeColorizer);
        ErrorException.CheckExceptionStatus();
        return range;
    }
    
    internal ImageBufferACS GetScaleImage()
    {
        // The returned pointer goes through the pointer-taking ImageBufferACS constructor, which
        // marks it borrowed, so disposing this buffer does not free the native scale image.
        var buffer = new ImageBufferACS(RendererImport.ACS_Colorizer_getScaleImage(nativeColorizer));
        ErrorException.CheckExceptionStatus();
        return buffer;
    }

    internal bool IsRenderScale()
    {
        var render = RendererImport.ACS_Colorizer_isRenderScale(nativeColorizer);
        ErrorException.CheckExceptionStatus();
        return render;
    }
    
    internal void SetRenderScale(bool renderScale)
    {
        RendererImport.ACS_Colorizer_setRenderScale(nativeColorizer, renderScale);
        ErrorException.CheckExceptionStatus();
    }

    internal RendererACS AsRenderer()
    {
        // The RendererACS wraps the pointer returned for this colorizer; no separate allocation is
        // made here.
        var renderer = new RendererACS(RendererImport.ACS_Colorizer_asRenderer(nativeColorizer));
        ErrorException.CheckExceptionStatus();
        return renderer;
    }
}
