/// <summary>
/// Simplified ENUM of the connection state.
/// </summary>
public enum ConnectionState
{
    /// <summary>Not running. Not initialized. This client can't connect to Photon servers in this state.</summary>
    Disconnected,

    /// <summary>Transition state while connecting to a server.</summary>
    Connecting,

    /// <summary>Connected to a server. This can be the Master or the Game server.</summary>
    Connected,

    /// <summary>Transition state. The client is currently getting disconnected (from any server).</summary>
    Disconnecting,


    /// <summary>This client reached a server and must initialize it's environment. Operations can now be called/received.</summary>
    InitializingApplication,
}
