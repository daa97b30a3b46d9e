namespace FenleRel.Image;

/// <summary>
/// Pixel type of the image buffer
/// </summary>
public enum PixelType
{
    /// <summary>
    /// Each type is a distinct bit, so values can be combined as masks; Undefined is zero and
    /// matches no bit.
    /// </summary>
    Undefined = 0,
    /// <summary> Unsigned 16-bit, 1 channel</summary>
    U16C1 = 1 << 0,
    
    /// <summary> Unsigned 16-bit, 2 channel</summary>
    U16C2 = 1 << 1,

    /// <summary> Unsigned 8-bit, 1 channel</summary>
    U8C1 = 1 << 2,

    /// <summary> Unsigned 8-bit, 3 channel</summary>
    U8C3 = 1 << 3,

    /// <summary> Unsigned 8-bit, 4 channel</summary>
    U8C4 = 1 << 4,

    /// <summary> Float 1 channel</summary>
    F32C1 = 1 << 5,

    /// <summary> Float 2 channel</summary>
    F32C2 = 1 << 6,

    /// <summary> Signed 16-bit, 1 channel</summary>
    S16C1 = 1 << 7,

    /// <summary> Signed 32-bit, 1 channel</summary>
    S32C1 = 1 << 8,
    
    /// <summary> Float 16, 1 channel</summary>
    F16C1 = 1 << 9,

    /// <summary> Float 32, 4 channel</summary>
    F32C4 = 1 << 10,

    /// <summary> Unsigned 8-bit, 2 channel</summary>
    U8C2 = 1 << 11
};
