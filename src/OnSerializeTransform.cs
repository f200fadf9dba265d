/// <summary>
    /// Settings to define how this client synchronizes it's transform.
    /// </summary>
    public enum OnSerializeTransform
    {
        OnlyPosition,

        OnlyRotation,

        OnlyScale,

        /// <summary>
        /// Combined options follow the single ones, and values are implicit, 0 to 4.
        /// </summary>
        PositionAndRotation,

        All,
    }
