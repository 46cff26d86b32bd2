// Grade / item / class codes stored in design-table columns.

public enum EItemType
{
    Rune_Red = 15, Rune_Green = 16, Rune_Blue = 17, Rune_Grey = 18, Rune_Purple = 19, Rune_Gold = 20,
}

public enum ArtifactGradeType
{
    /// <summary>
    /// The numbers rise from D=1 to A=4, so integer comparisons follow that order.
    /// </summary>
    D = 1, C = 2, B = 3, A = 4,
}

public enum WeaponGradeType
{
    D = 1, C = 2, B = 3, A = 4,
}

public enum EntityClass
{
    Magic = 4,
}

public enum PetGiveType
{
    Item = 1, Event = 3,
}
