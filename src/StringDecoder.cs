namespace App
{
    /// <summary>
    /// The code's way of hiding its own strings. Nothing is decoded here: every hidden text is
    /// empty, so captions and other hidden texts stay blank.
    /// </summary>
    internal static class StringDecoder
    {
        internal static string DecodeBitPacked(byte[] data)
        {
            return "";
        }
    }
}
