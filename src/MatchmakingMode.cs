/// <summary>Picking a random free slot vs. fill them sequentially.</summary>
    public enum MatchmakingMode : byte
    {
        /// <summary>Sets mode for CreateRoom() and JoinRandomRoom() to: Optimal sequential filling. Optimal to find other rooms (while not too crowded).</summary>
        FillRoom = 0,

        /// <summary>Sets mode for CreateRoom() and JoinRandomRoom() to: Find someone to share the current room. Optimal if your players like to be (potentially) invaded.</summary>
        SerialMatching = 1,

        /// <summary>Sets mode for CreateRoom() and JoinRandomRoom() to: Pick a random, not listed room. Useful if your public room lists are too crowded.</summary>
        RandomMatching = 2
    }
