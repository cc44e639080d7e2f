public enum eGarvoDorVersion
{
    Unknown = 0,
    GarvoDor_10 = 1,
    GarvoDor_15 = 2
}
