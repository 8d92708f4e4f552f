/*
 * Supplies ten UI strings, one per accessor, from a byte table that the static constructor
 * transforms in place once, before first use. Each accessor returns its cached string if present,
 * otherwise calls DecodeString with a fixed slot, offset and length, which reads that slice of the
 * table as UTF-8 and stores it in the cache. The slices lie back to back: each offset equals the
 * previous offset plus length, from 0 up to 106 + 8 = 114.
 */
using System;
using System.Text;

namespace MitaVik.Strings
{
    /// <summary>
    /// 字符串资源
    /// </summary>
    internal class StringResources
    {
        internal static byte[] encodedBytes;
        internal static string[] cachedStrings;

        /// <summary>
        /// index picks the cache slot, while offset and length pick the byte slice; the three are
        /// fixed per accessor, so a slot always holds the same text.
        /// </summary>
        private static string DecodeString(Int32 index, Int32 offset, Int32 length)
        {
            string value = Encoding.UTF8.GetString(encodedBytes, offset, length);
            cachedStrings[index] = value;
            return value;
        }

        public static string TrackNumberLabel()
        {
            // The ?? returns the cached value on later calls, so on a single thread each slot is
            // decoded at most once.
            return cachedStrings[0] ?? DecodeString(0, 0, 14);
        }

        public static string StatusLabel()
        {
            return cachedStrings[1] ?? DecodeString(1, 14, 11);
        }

        public static string TitleLabel()
        {
            return cachedStrings[2] ?? DecodeString(2, 25, 10);
        }

        public static string PerformerLabel()
        {
            return cachedStrings[3] ?? DecodeString(3, 35, 14);
        }

        public static string DurationLabel()
        {
            return cachedStrings[4] ?? DecodeString(4, 49, 13);
        }

        public static string IndexLabel()
        {
            return cachedStrings[5] ?? DecodeString(5, 62, 18);
        }

        public static string FileLabel()
        {
            return cachedStrings[6] ?? DecodeString(6, 80, 12);
        }

        public static string CommentLabel()
        {
            return cachedStrings[7] ?? DecodeString(7, 92, 9);
        }

        public static string CueIndexTypeName()
        {
            return cachedStrings[8] ?? DecodeString(8, 101, 5);
        }

        public static string SeparateIndexTypeName()
        {
            return cachedStrings[9] ?? DecodeString(9, 106, 8);
        }

        static StringResources()
        {
            cachedStrings = new string[10];
            encodedBytes = new byte[] { 236, 217, 199, 199, 218, 236, 195, 219, 199, 209, 238, 192, 203, 194, 240, 215, 219, 216, 211, 247, 203, 210, 222, 216, 192, 231, 194, 208, 213, 220, 224, 220, 254, 231, 237, 221, 252, 238, 239, 230, 210, 230, 242, 231, 233, 245, 233, 224, 232, 207, 234, 248, 253, 244, 216, 232, 224, 242, 228, 248, 249, 249, 192, 231, 139, 136, 131, 175, 135, 131, 137, 168, 154, 151, 133, 143, 149, 142, 139, 139, 169, 143, 151, 139, 159, 152, 153, 177, 147, 145, 149, 157, 183, 155, 150, 128, 167, 155, 169, 189, 166, 141, 181, 142, 151, 134, 147, 164, 182, 166, 182, 164, 174, 190 };
            for (Int32 i = 0; i < encodedBytes.Length; i++)
            {
                // Each byte is XORed with its own position and then with 170; the table must be
                // transformed by this loop before any DecodeString call reads it, which the static
                // constructor guarantees.
                encodedBytes[i] = (byte)(encodedBytes[i] ^ i ^ 170);
            }
        }
    }
}
