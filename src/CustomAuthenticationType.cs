/// <summary>
/// Available login types for custom authentication.
/// </summary>
    public enum CustomAuthenticationType : byte
    {
        Custom,

        Steam,

        Facebook,

        /// <summary>
        /// None is pinned at 255, well apart from the others at 0 to 2.
        /// </summary>
        None = byte.MaxValue
    }
