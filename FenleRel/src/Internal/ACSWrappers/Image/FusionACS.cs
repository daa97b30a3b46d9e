/*
 * Wraps a native fusion handle and reads or writes how thermal and visual images are combined: the
 * active mode, the settings for each mode, an image transformation and the visual data. Settings
 * travel as the nested ACS_ structs, and the FusionExtensions ToACS and FromACS methods convert
 * between these and the public settings types on each set and get. Each method makes one
 * FusionImport call on the stored handle and then runs ErrorException.CheckExceptionStatus. The
 * mode itself is passed as a plain int, so callers cast FusionMode values to and from it.
 */
namespace FenleRel.Internal.ACSWrappers.Image;

using System;
using System.Runtime.InteropServices;
using Exceptions;
using FenleRel.Image;
using FenleRel.Internal.ACSWrappers.Image;
using FenleRel.Internal.ACSWrappers.Image.FusionExtensions;
using FenleRel.Internal.DllImport.Image;

internal class FusionACS
{
    private readonly IntPtr nativeReference;

    internal FusionACS(IntPtr fusion)
    {
        nativeReference = fusion;
    }

    /// <summary>
    /// The explicit numbers are the ints exchanged with SetFusionMode and GetCurrentFusionMode when
    /// callers cast, for example (int)FusionMode.Msx is 3.
    /// </summary>
    internal enum FusionMode {
    	ThermalOnly = 0,
    	VisualOnly = 1,
    	Blending = 2,
    	Msx = 3,
    	ThermalFusion = 4,
    	PictureInPicture = 5,
    	ColorNightVision = 6,
    }

    /// <summary>
    /// BlackAndWhite takes the next value after Color, so it is 1; the settings structs below hold
    /// color mode as a plain int field.
    /// </summary>
    internal enum ColorMode {
	    Color = 0,
	    BlackAndWhite,
    }

    /// <summary>
    /// Takes an int, so a FusionMode value must be cast first, for example (int)FusionMode.Blending
    /// is 2.
    /// </summary>
    internal void SetFusionMode(int mode)
    {
        FusionImport.ACS_Fusion_setFusionMode(nativeReference, mode);
        ErrorException.CheckExceptionStatus();
    }

    internal int GetCurrentFusionMode()
    {
        var mode = FusionImport.ACS_Fusion_getCurrentFusionMode(nativeReference);
        ErrorException.CheckExceptionStatus();
        return mode;
    }

    /// <summary>
    /// Sequential layout keeps fields in memory in declared order, so reordering or retyping fields
    /// changes what the native side reads; the same holds for every ACS_ struct in this class.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ACS_FusionMsxSettings
    {
        private double Alpha;
    }

    internal void SetMsx(FusionMsxSettings settings)
    {
        FusionImport.ACS_Fusion_setMsx(nativeReference, settings.ToACS());
        ErrorException.CheckExceptionStatus();
    }
    
    internal FusionMsxSettings GetMsx()
    {
        var settings = FusionImport.ACS_Fusion_getMsx(nativeReference).FromACS();
        ErrorException.CheckExceptionStatus();
        return settings;
    }
    
    /// <summary>
    /// Laid out as area, then an int colorMode, then a double blending, in that order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ACS_FusionPipSettings
    {
        private Rectangle area;
        private int colorMode;
        private double blending;
    }
    
    internal void SetPictureInPicture(FusionPipSettings settings)
    {
        FusionImport.ACS_Fusion_setPictureInPicture(nativeReference, settings.ToACS());
        ErrorException.CheckExceptionStatus();
    }

    internal FusionPipSettings GetPictureInPicture()
    {
        var settings = FusionImport.ACS_Fusion_getPictureInPicture(nativeReference).FromACS();
        ErrorException.CheckExceptionStatus();
        return settings;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct ACS_FusionVisualOnlySettings
    {
        private int colorMode;
    }

    internal void SetVisualOnly(FusionVisualOnlySettings settings)
    {
        FusionImport.ACS_Fusion_setVisualOnly(nativeReference, settings.ToACS());
        ErrorException.CheckExceptionStatus();
    }

    internal FusionVisualOnlySettings GetVisualOnly()
    {
        var settings = FusionImport.ACS_Fusion_getVisualOnly(nativeReference).FromACS();
        ErrorException.CheckExceptionStatus();
        return settings;
    }
    
    [StructLayout(LayoutKind.Sequential)]
    internal struct ACS_FusionBlendingSettings
    {
        private double level;
        private int colorMode;
    }
    
    internal void SetBlending(FusionBlendingSettings settings)
    {
        FusionImport.ACS_Fusion_setBlending(nativeReference, settings.ToACS());
        ErrorException.CheckExceptionStatus();
    }

    internal FusionBlendingSettings GetBlending()
    {
        var settings = FusionImport.ACS_Fusion_getBlending(nativeReference).FromACS();
        ErrorException.CheckExceptionStatus();
        return settings;
    }

    /// <summary>
    /// Holds both bounds; SetThermalFusionAbove and SetThermalFusionBelow each send a single
    /// ThermalValue instead of this struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ACS_ThermalFusionSettings
    {
        private ThermalValue min;
        private ThermalValue max;
    }

    internal void SetThermalFusion(ThermalFusionSettings settings)
    {
        FusionImport.ACS_Fusion_setThermalFusion(nativeReference, settings.ToACS());
        ErrorException.CheckExceptionStatus();
    }

    internal ThermalFusionSettings GetThermalFusion()
    {
        var settings = FusionImport.ACS_Fusion_getThermalFusion(nativeReference).FromACS();
        ErrorException.CheckExceptionStatus();
        return settings;
    }
    
    internal void SetThermalFusionAbove(ThermalValue min)
    {
        FusionImport.ACS_Fusion_setThermalFusionAbove(nativeReference, min);
        ErrorException.CheckExceptionStatus();
    }
    
    internal void SetThermalFusionBelow(ThermalValue max)
    {
        FusionImport.ACS_Fusion_setThermalFusionBelow(nativeReference, max);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Pan values are ints while scale and rotation are floats, so the struct has four 4-byte
    /// fields in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ACS_Transformation
    {
        private int panX;
        private int panY;
        private float scale;
        private float rotation;
    }

    internal void SetTransformation(Transformation transform)
    {
        FusionImport.ACS_Fusion_setTransformation(nativeReference, transform.ToACS());
        ErrorException.CheckExceptionStatus();
    }

    internal Transformation GetTransformation()
    {
        var transform = FusionImport.ACS_Fusion_getTransformation(nativeReference).FromACS();
        ErrorException.CheckExceptionStatus();
        return transform;
    }

    /// <summary>
    /// The caller supplies and keeps the ImageBufferACS; this method only passes its
    /// nativeReference to the native call, which fills it instead of returning a new buffer.
    /// </summary>
    internal void GetVisualData(ImageBufferACS buffer)
    {
        FusionImport.ACS_Fusion_getVisualData(nativeReference, buffer.nativeReference);
        ErrorException.CheckExceptionStatus();
    }
}
