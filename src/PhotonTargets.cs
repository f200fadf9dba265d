/// <summary>
    /// Enum of send-targets for PUN RPCs and SetReceivingEnabled (which is used for cache clearing, so should only be used with *buffered options).
    /// </summary>
    public enum PhotonTargets
    {
        /// <summary>Sends the RPC or RaiseEvent to all.</summary>
        All,

        /// <summary>Sends the RPC or RaiseEvent to everyone else.</summary>
        Others,

        /// <summary>Sends the RPC or RaiseEvent to the master client only.</summary>
        MasterClient,

        /// <summary>Sends the RPC or RaiseEvent to all and buffers it for players joining later.</summary>
        AllBuffered,

        /// <summary>Sends the RPC or RaiseEvent to everyone else and buffers it for players joining later.</summary>
        OthersBuffered,
    }
