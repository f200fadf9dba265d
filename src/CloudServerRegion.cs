/// <summary>
/// The currently used Photon-Cloud region.
/// </summary>
public enum CloudServerRegion
{
    /// <summary>
    /// Members take implicit values from 0 in this order, so reordering renumbers them.
    /// </summary>
    EU,
    US,
    Asia,
    Japan,
}
