/// <summary>
    /// Enumeration of available levels for the synchronization setting of the PhotonView.
    /// </summary>
    public enum ViewSynchronization
    {
        /// <summary>No state updates are sent.</summary>
        Off,

        /// <summary>Network messages with updates or when the state changed.</summary>
        ReliableDeltaCompressed,

        /// <summary>Sets Unreliable updates and a freqency to re-check for updates.</summary>
        Unreliable,

        /// <summary>Sets Unreliable as state update frequency. Should be low when it does not change (eg 1 time/second).</summary>
        UnreliableOnChange
    }
