/// <summary>
/// Internal enum of four join choices with implicit values 0 to 3.
/// </summary>
internal enum JoinType
    {
        CreateGame,
        JoinGame,
        JoinRandomGame,
        JoinOrCreateOnDemand
    }
