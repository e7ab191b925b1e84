namespace IXRARIO.Expert.Remote
{
    /// <summary>
    /// Columns of the compare result grid: the hidden topology Guid and the topology shown.
    /// </summary>
    internal enum TTDTopologyKeys
    {
        Guid,
        Path,
    }
}
