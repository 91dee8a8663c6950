namespace TelvaNor
{
    /// <summary>
    /// Channel type of a one-value-per-level channel; the MREX depth conversion passes it as the
    /// first level it reads and writes.
    /// </summary>
    public enum ChanType
    {
        CHANTYPE_SCALAR = 1
    }
}
