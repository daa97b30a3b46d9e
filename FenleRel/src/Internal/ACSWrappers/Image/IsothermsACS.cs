/*
 * Wraps a native isotherm collection and a native list of isotherms. IsothermsACS removes, finds,
 * clears and counts isotherms by id and reads the two palette colours. GetAll hands the native
 * list to a ListIsothermACS, whose Count and Item then walk it by index. Each native call is
 * followed by the status check before anything is returned.
 */
using FenleRel.Exceptions;
using FenleRel.Internal.DllImport.Image;
using FenleRel.Internal.Utils;

namespace FenleRel.Internal.ACSWrappers.Image;

internal class IsothermsACS
{
    internal readonly nint nativeReference;

    internal IsothermsACS(nint isotherms)
    {
        nativeReference = isotherms;
    }

    internal void Remove(int id)
    {
        // The int id is cast to nuint without a range check, so an id of -1 becomes the largest
        // nuint value instead of failing here.
        IsothermImport.ACS_Isotherms_remove(nativeReference, (nuint)id);
        ErrorException.CheckExceptionStatus();
    }

    /// <summary>
    /// Returns the raw native handle unwrapped, with the same nuint cast of the id as Remove.
    /// </summary>
    internal nint Find(int id)
    {
        var isotherm = IsothermImport.ACS_Isotherms_find(nativeReference, (nuint)id);
        ErrorException.CheckExceptionStatus();
        return isotherm;
    }

    internal void Clear()
    {
        IsothermImport.ACS_Isotherms_clear(nativeReference);
        ErrorException.CheckExceptionStatus();
    }

    internal bool Empty()
    {
        var empty = IsothermImport.ACS_Isotherms_empty(nativeReference);
        ErrorException.CheckExceptionStatus();
        return empty;
    }

    internal int Size()
    {
        var size = (int)IsothermImport.ACS_Isotherms_size(nativeReference);
        ErrorException.CheckExceptionStatus();
        return size;
    }

    internal Ycbcr GetPaletteColor()
    {
        var color = IsothermImport.ACS_Isotherms_getPaletteColor1(nativeReference);
        ErrorException.CheckExceptionStatus();
        return color;
    }

    internal Ycbcr GetPaletteColor2()
    {
        var color = IsothermImport.ACS_Isotherms_getPaletteColor2(nativeReference);
        ErrorException.CheckExceptionStatus();
        return color;
    }

    internal ListIsothermACS GetAll()
    {
        var isotherms = new ListIsothermACS(IsothermImport.ACS_Isotherms_getAll(nativeReference));
        ErrorException.CheckExceptionStatus();
        return isotherms;
    }
}

/// <summary>
/// Owns the list returned by ACS_Isotherms_getAll and frees it with ACS_ListIsotherm_free on
/// disposal. IsothermACS objects from Item hold pointers taken from this list and are not
/// disposable themselves.
/// </summary>
internal class ListIsothermACS : DisposableObject
{
    private readonly nint nativeReference;

    public ListIsothermACS(nint listIsotherm)
    {
        nativeReference = listIsotherm;
    }

    protected override void DisposeUnmanagedResources()
    {
        IsothermImport.ACS_ListIsotherm_free(nativeReference);
        base.DisposeUnmanagedResources();
    }

    internal int Count()
    {
        var count = (int)IsothermImport.ACS_ListIsotherm_size(nativeReference);
        ErrorException.CheckExceptionStatus();
        return count;
    }

    /// <summary>
    /// The index is cast to nuint, and each call builds a new IsothermACS around the native item
    /// handle.
    /// </summary>
    internal IsothermACS Item(int index)
    {
        var isotherm = new IsothermACS(IsothermImport.ACS_ListIsotherm_item(nativeReference, (nuint)index));
        ErrorException.CheckExceptionStatus();
        return isotherm;
    }
}
