/// <summary>
/// Enumeration of available logging levels.
/// </summary>
public enum PhotonLogLevel
{
    /// <summary>Default logging, excludes debug.</summary>
    ErrorsOnly,

    /// <summary>More logging (e.g. logging of state updates).</summary>
    Informational,

    /// <summary>Very verbose logging.</summary>
    Full
}
