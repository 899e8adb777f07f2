namespace ad5758_8ch
{
    /// <summary>
    /// Converter register addresses the GUI writes directly, as listed in Resources\AD5758.xml.
    /// </summary>
    public enum DEVICE_REGISTER : byte
    {
        CONFIG2 = 0x0C
    }
}
