namespace BirdRace
{
    /// <summary>
    /// Specials an item gives, in the number space of the item XML's SpecialUse and SpecialLevel1.
    /// Numbers that name no item here are the attack specials (BirdGameData.specials).
    /// </summary>
    public enum TypeItem
    {
        EmptyItem = 0,
        ExtraSpeedItem = 2,
        ExtraSpeedBlackItem = 3,
        SonicWaveItem = 7,
        NitroFuelItem = 13,
        BarrierItem = 14,
        AttractiveItem = 15,
        ReviveItem = 16,
        ExtraSubmarineItem = 17,
        ExtraBombItem = 18
    }

    /// <summary>
    /// Special of a speed boost, by the item that starts it.
    /// </summary>
    public enum TypeSpecial
    {
        ExtraSpeed = TypeItem.ExtraSpeedItem,
        Tornado = TypeItem.ExtraSpeedBlackItem,
        BionicCrashShot = TypeItem.NitroFuelItem
    }

    /// <summary>
    /// Statuses by their row in the status XML.
    /// </summary>
    public enum TypeStatus
    {
        Stune = 1,
        InStune = 2,
        Submarine = 7,
        Dead = 9,
        Bomb = 9
    }

    /// <summary>
    /// Motion types of BirdShoot are 1 to 4; a random item shot hits no plane.
    /// </summary>
    public enum TypeShoot
    {
        RandomItemShoot = 5
    }

    public enum TypeExplosion
    {
        BigExplosion = 1
    }

    public enum TypeEffect
    {
        Chain = 2
    }

    /// <summary>
    /// 0 is no transform.
    /// </summary>
    public enum TypeTransformBird
    {
        RobotTypeTransform = 1,
        DragonTypeTransform = 2
    }

    public enum Language
    {
        English = 1,
        VietNam = 2
    }
}
