/*
 * Holds the program's text constants as one byte table that the static constructor transforms in
 * place, and hands them out through GetText0 to GetText36. Each accessor decodes a fixed UTF-8
 * slice of the table on its first call and stores the result in its own CachedStrings slot; later
 * calls return that string without decoding. The slices run back to back in accessor order, each
 * offset being the previous offset plus its count, and together they cover all 199 bytes. Adding a
 * string means appending bytes, using the next index and enlarging CachedStrings.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using Microsoft.Win32;

namespace Strings
{
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Filled by the static constructor and already transformed before any accessor reads it.
        /// </summary>
        internal static byte[] EncodedBytes;

        /// <summary>
        /// One slot per accessor, indexed by the number in its name; null means not yet decoded.
        /// </summary>
        internal static String[] CachedStrings;

        /// <summary>
        /// Decodes count bytes starting at offset as UTF-8 and caches the result at index. The
        /// caller supplies all three values, so they must match that accessor's slice.
        /// </summary>
        private static string GetString(int index, int offset, int count)
        {
            string text = Encoding.UTF8.GetString(EncodedBytes, offset, count);
            CachedStrings[index] = text;
            return text;
        }

        public static string GetText0()
        {
            // The ?? returns the cached string when present, so only the first call decodes bytes
            // 0 to 5.
            return CachedStrings[0] ?? GetString(0, 0, 6);
        }

        public static string GetText1()
        {
            return CachedStrings[1] ?? GetString(1, 6, 3);
        }

        public static string GetText2()
        {
            return CachedStrings[2] ?? GetString(2, 9, 2);
        }

        public static string GetText3()
        {
            return CachedStrings[3] ?? GetString(3, 11, 4);
        }

        public static string GetText4()
        {
            return CachedStrings[4] ?? GetString(4, 15, 9);
        }

        public static string GetText5()
        {
            return CachedStrings[5] ?? GetString(5, 24, 10);
        }

        public static string GetText6()
        {
            return CachedStrings[6] ?? GetString(6, 34, 5);
        }

        public static string GetText7()
        {
            return CachedStrings[7] ?? GetString(7, 39, 7);
        }


        public static string GetText8()
        {
            return CachedStrings[8] ?? GetString(8, 46, 5);
        }

        public static string GetText9()
        {
            return CachedStrings[9] ?? GetString(9, 51, 5);
        }

        public static string GetText10()
        {
            // ConvertString passes this value to Encoding.GetEncoding as an encoding name.
            return CachedStrings[10] ?? GetString(10, 56, 6);
        }

        public static string GetText11()
        {
            // A count of zero decodes to an empty string, which is non-null and so is cached like
            // the others.
            return CachedStrings[11] ?? GetString(11, 62, 0);
        }

        public static string GetText12()
        {
            return CachedStrings[12] ?? GetString(12, 62, 4);
        }

        public static string GetText13()
        {
            // GetInfoFromFile tests converted ID3v1 titles against this prefix.
            return CachedStrings[13] ?? GetString(13, 66, 2);
        }

        public static string GetText14()
        {
            return CachedStrings[14] ?? GetString(14, 68, 10);
        }

        public static string GetText15()
        {
            // JoinValues places this between joined values.
            return CachedStrings[15] ?? GetString(15, 78, 2);
        }

        public static string GetText16()
        {
            // ProducePlayList uses this as the DateTime format for playlist file names.
            return CachedStrings[16] ?? GetString(16, 80, 14);
        }

        public static string GetText17()
        {
            return CachedStrings[17] ?? GetString(17, 94, 4);
        }

        public static string GetText18()
        {
            // IsValidChar uses this as its ArgumentException message.
            return CachedStrings[18] ?? GetString(18, 98, 14);
        }

        public static string GetText19()
        {
            return CachedStrings[19] ?? GetString(19, 112, 5);
        }

        public static string GetText20()
        {
            return CachedStrings[20] ?? GetString(20, 117, 4);
        }

        public static string GetText21()
        {
            return CachedStrings[21] ?? GetString(21, 121, 3);
        }

        public static string GetText22()
        {
            return CachedStrings[22] ?? GetString(22, 124, 6);
        }

        public static string GetText23()
        {
            return CachedStrings[23] ?? GetString(23, 130, 6);
        }

        public static string GetText24()
        {
            return CachedStrings[24] ?? GetString(24, 136, 1);
        }

        public static string GetText25()
        {
            return CachedStrings[25] ?? GetString(25, 137, 4);
        }

        public static string GetText26()
        {
            return CachedStrings[26] ?? GetString(26, 141, 5);
        }

        public static string GetText27()
        {
            return CachedStrings[27] ?? GetString(27, 146, 5);
        }

        public static string GetText28()
        {
            return CachedStrings[28] ?? GetString(28, 151, 6);
        }

        public static string GetText29()
        {
            return CachedStrings[29] ?? GetString(29, 157, 6);
        }

        public static string GetText30()
        {
            return CachedStrings[30] ?? GetString(30, 163, 4);
        }

        public static string GetText31()
        {
            return CachedStrings[31] ?? GetString(31, 167, 5);
        }

        public static string GetText32()
        {
            return CachedStrings[32] ?? GetString(32, 172, 4);
        }

        public static string GetText33()
        {
            return CachedStrings[33] ?? GetString(33, 176, 4);
        }

        public static string GetText34()
        {
            return CachedStrings[34] ?? GetString(34, 180, 4);
        }

        public static string GetText35()
        {
            return CachedStrings[35] ?? GetString(35, 184, 6);
        }

        public static string GetText36()
        {
            return CachedStrings[36] ?? GetString(36, 190, 9);
        }
        /// <summary>
        /// A static constructor runs before any member of the class is used, so the accessors never
        /// see the arrays unset.
        /// </summary>
        static StringTable() {
            CachedStrings = new String[37];
            EncodedBytes = new byte[] {237, 233, 154, 154, 159, 157, 235, 239, 233, 235, 250, 227, 207, 192, 145, 230, 244, 232, 152, 136, 143, 137, 136, 142, 251, 224, 255, 145, 132, 135, 134, 135, 201, 197, 221, 221, 200, 162, 180, 216, 236, 234, 227, 238, 226, 226, 197, 214, 217, 210, 209, 214, 202, 215, 217, 207, 222, 242, 228, 248, 248, 166, 186, 252, 153, 132, 215, 214, 134, 135, 176, 215, 143, 142, 188, 219, 149, 148, 200, 197, 131, 130, 129, 128, 179, 178, 152, 153, 186, 187, 157, 156, 133, 132, 218, 152, 249, 190, 129, 167, 184, 174, 160, 164, 166, 227, 172, 164, 168, 160, 176, 173, 240, 245, 172, 161, 170, 182, 178, 187, 189, 166, 162, 189, 50, 108, 95, 50, 145, 166, 207, 135, 174, 203, 151, 166, 15, 13, 74, 81, 65, 65, 86, 74, 84, 79, 91, 86, 72, 90, 78, 91, 93, 95, 84, 84, 68, 210, 132, 180, 227, 150, 170, 39, 108, 98, 124, 35, 104, 115, 101, 102, 40, 115, 109, 99, 52, 124, 113, 127, 48, 111, 114, 122, 70, 91, 69, 92, 84, 68, 91, 71, 35, 44, 33, 39, 47, 35, 63};
            for (int i = 0; i < EncodedBytes.Length; i++) {
            	// Each byte is XORed with its own index and with 0xAA. XOR is its own inverse, so
            	// a second pass would restore the stored values; the loop must run only once.
            	EncodedBytes[i] = (byte)(EncodedBytes[i] ^ i ^ 0xAA);
            }
        }
    }
}
