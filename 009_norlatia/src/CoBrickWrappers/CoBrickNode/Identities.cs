namespace norlatia.CoBrickWrappers.CoBrickNode
{
    /// <summary>
    /// Identity entries a master can check at boot, in the order of the Identity arrays: device
    /// type (0x1000), then vendor ID, product code and revision number (0x1018 sub 1..3).
    /// </summary>
    public enum Identities
    {
        DevType = 0,
        VendorID = 1,
        ProdCode = 2,
        RevNum = 3
    }
}
