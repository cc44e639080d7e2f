public enum eGarvoDorVersion
{
    /// <summary>
    /// Zero is the default value, so a version that was never set reads as Unknown.
    /// </summary>
    Unknown = 0,
    GarvoDor_10 = 1,
    GarvoDor_15 = 2,
    GarvoDorV2 = 3 // UI core (012): the GarvoDor 2.0, which this app doesn't read out
}
