/*
 * Wraps native isotherm handles: ListYcbcr reports the size of a native colour list, and
 * IsothermACS reads an isotherm's id and sets its fill mode. Both fill-mode overloads build an
 * ACS_Isotherm_FillMode whose type field tells native code which union member is filled, and pass
 * it by reference to ACS_Isotherm_setFillMode.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;

namespace FenleRel.Internal.ACSWrappers.Image;

internal class ListYcbcr
{
    private readonly nint nativeReference;

    internal int Size()
    {
        var size =
            (int)IsothermImport.ACS_ListYcbcr_size(nativeReference);
        ErrorException.CheckExceptionStatus();
        return size;
    }
}

internal class IsothermACS
{
    /// <summary>
    /// Not disposable, so this wrapper never frees the isotherm it points to.
    /// </summary>
    internal readonly nint nativeReference;

    internal IsothermACS(nint isotherm)
    {
        nativeReference = isotherm;
    }

    internal int GetId()
    {
        var id =
            (int)IsothermImport.ACS_Isotherm_getId(nativeReference);
        ErrorException.CheckExceptionStatus();
        return id;
    }

    internal void SetFillMode(Ycbcr[] palette)
    {
        // The palette's colours go into a native list in the union's palette member; the list is
        // freed once the fill mode is set.
        var colors = IsothermImport.ACS_ListYcbcr_alloc();
        ErrorException.CheckExceptionStatus();
        // Makes one addItem call per palette entry, in array order; a three-colour palette makes
        // three calls. An empty palette still sets palette mode, with an empty list.
        foreach (var color in palette)
        {
            IsothermImport.ACS_ListYcbcr_addItem(colors, color);
        }
        var fillMode = new IsothermImport.ACS_Isotherm_FillMode()
        {
            type = (int)ACS_FillModes.ACS_FillModes_palette,
            value = new IsothermImport.ACS_FillModeType { palette = new IsothermImport.ACS_FillMode_Palette { colors = colors } }
        };
        // The finally frees the list even when the native call or the status check throws.
        try
        {
            IsothermImport.ACS_Isotherm_setFillMode(nativeReference, ref fillMode);
            ErrorException.CheckExceptionStatus();
        }
        finally
        {
            IsothermImport.ACS_ListYcbcr_free(colors);
        }
    }

    internal void SetFillMode(BlendedColor blendedColor)
    {
        // Only the color member of the union is filled, and the blending mode is stored as its int
        // value.
        var union = new IsothermImport.ACS_FillModeType
        {
            color = new IsothermImport.ACS_FillMode_BlendedColor()
            {
                blendingMode = (int)blendedColor.mode,
                color = blendedColor.color
            }
        };
        var fillMode = new IsothermImport.ACS_Isotherm_FillMode()
        {
            type = (int)ACS_FillModes.ACS_FillModes_blendedColor,
            value = union
        };
        IsothermImport.ACS_Isotherm_setFillMode(nativeReference, ref fillMode);
        ErrorException.CheckExceptionStatus();
    }


    /// <summary>
    /// These numbers are written into the type field: 0 selects the blended colour member, 1 the
    /// palette member.
    /// </summary>
    internal enum ACS_FillModes
    {
        ACS_FillModes_blendedColor = 0,
        ACS_FillModes_palette = 1
    }
}
