/*
 * Writes a list of paths to a new .m3u playlist in the temp folder, last list item first, and
 * returns the playlist's path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Strings;

namespace MitaVik.Business
{
    public class TrackBLL
    {

        public static string ProducePlayList(List<string> listPath)
        {
            string tempFilePath = Path.Combine(Path.GetTempPath(), DateTime.Now.ToString(StringTable.GetText16()) + ".m3u");
            using (StreamWriter sw = new StreamWriter(tempFilePath, false, System.Text.Encoding.Default))
            {
                // Counting down puts the list's last entry on the playlist's first line.
                for (int i = listPath.Count - 1; i >= 0; i--)
                {
                    sw.WriteLine(listPath[i]);
                }
            }

            return tempFilePath;
        }

    }
}
