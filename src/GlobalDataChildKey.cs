/// <summary>
/// Ids of the Global table. Each name ends with its id.
/// </summary>
public static class GlobalDataChildKey
{
    /// <summary>
    /// Ids 1001–1004, 1011 and 1012 are not listed here; they are in GlobalDataType.
    /// </summary>
    public const int spellballspeed_1005 = 1005;
    public const int spellballspeed_1006 = 1006;
    public const int spellballgravityscale_1007 = 1007;
    public const int spellballresistance_1008 = 1008;
    /// <summary>
    /// As with 1005 and 1006, this name is shared by two ids, and only the suffix tells them apart.
    /// </summary>
    public const int spellballdragdistance_1009 = 1009;
    public const int spellballdragdistance_1010 = 1010;
    public const int newspellkarmavalue_1015 = 1015;
    public const int newspellballnumofshots_1016 = 1016;
    public const int spellphysicalprowess_1018 = 1018;
    public const int spellballhesitation_1021 = 1021;
    public const int spellballhesitationmoment_1022 = 1022;
    public const int spellballfuserecoverytime_1024 = 1024;
    public const int newspellballrecovery_1025 = 1025;
    public const int spellballresurgence_1027 = 1027;
}
