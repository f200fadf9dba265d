/// <summary>
    /// The reason for a disconnect of the PUN client. Similar to: NetworkDisconnection but with more details.
    /// </summary>
    public enum DisconnectCause
    {
        /// <summary>
        /// Obsolete names share their replacement's code, so the two compare equal.
        /// </summary>
        [System.Obsolete("Replaced by clearer: DisconnectByClientTimeout")]
        TimeoutDisconnect = 1040,
        DisconnectByClientTimeout = 1040,

        [System.Obsolete("Replaced by clearer: DisconnectByServerTimeout")]
        DisconnectByServer = 1041,
        DisconnectByServerTimeout = 1041,

        DisconnectByServerUserLimit = 1042,
        DisconnectByServerLogic = 1043,

        /// <summary>
        /// Members are fixed codes, not in numeric order, so keep each value as it is.
        /// </summary>
        Exception = 1026,
        ExceptionOnConnect = 1023,
        SecurityExceptionOnConnect = 1022,


        InternalReceiveException = 1039, // TCP errors on higher layer but not in transport

        InvalidRegion = 32756, // custom PUN error
        MaxCcuReached = 32757, // custom PUN error
    }
