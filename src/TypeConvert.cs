public class TypeConvert
{
    /// <summary>
    /// Reads two bytes as a short; bigEndian true takes the first byte as the high byte (as
    /// PackStream writes), false the second.
    /// </summary>
    public static short getShort(byte[] buf, bool bigEndian)
    {
        if (bigEndian)
        {
            return (short)((buf[0] << 8) | buf[1]);
        }
        return (short)((buf[1] << 8) | buf[0]);
    }
}
