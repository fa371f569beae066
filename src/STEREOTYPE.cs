namespace QP_V4
{
    /// <summary>
    /// The 3D mode of an effect frame. Flat (0) returns the frame as drawn; the effects treat any
    /// other Mode_3D value as a 3D mode for bmp_3D.
    /// </summary>
    public enum STEREOTYPE
    {
        Flat = 0
    }
}
