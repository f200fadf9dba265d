/// <summary>
    /// Settings to define how this client synchronizes it's rigidbody3d.
    /// </summary>
    public enum OnSerializeRigidBody
    {
        /// <summary>Only synchronize own velocity.</summary>
        OnlyVelocity,

        /// <summary>Only synchronize own angularVelocity.</summary>
        OnlyAngularVelocity,

        /// <summary>Synchronize both values.</summary>
        All
    }
