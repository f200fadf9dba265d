/// <summary>
    /// This Enum defines values that other games may want to check/use for a game logic implementation.
    /// This has NO effect on the Photon logic.
    /// </summary>
    public enum PeerState
    {
        Uninitialized,

        PeerCreated,

        Connecting,

        Connected,

        Queued,

        Authenticated,

        JoinedLobby,

        DisconnectingFromMasterserver,

        ConnectingToGameserver,

        ConnectedToGameserver,

        Joining,

        Joined,

        Leaving,

        DisconnectingFromGameserver,

        ConnectingToMasterserver,

        ConnectedComingFromGameserver,

        QueuedComingFromGameserver,


        Disconnecting,

        Disconnected,


        /// <summary>
        /// Pinned at 19, right after Disconnected at 18. A member added above would give
        /// Disconnected this same value.
        /// </summary>
        ConnectedToMaster = 19,
    }
