/*
 * Collects bytes in a MemoryStream through a BinaryWriter; GetAllBytes copies everything written
 * so far into a new array and leaves the position at the end, so later writes append.
 */
using System.IO;

 class BitString
{
        public int len;
        public int val;
}

public class ByteArrayTool
{
    private MemoryStream stream;
    private BinaryWriter writer;

    public ByteArrayTool()
    {
        stream = new MemoryStream();
        writer = new BinaryWriter(stream);
    }

    public void writeByte(byte value)
    {
        writer.Write(value);
    }

    public byte[] GetAllBytes()
    {
        var bytes = new byte[stream.Length];
        // Rewinds before reading so all written bytes are returned.
        stream.Position = 0;
        stream.Read(bytes, 0, bytes.Length);

        return bytes;
    }
}
