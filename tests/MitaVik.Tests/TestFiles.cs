using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using MitaVik.SQLiteData;
using Xunit;

// The data layer keeps one database path for the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Folders, audio files, images and databases that the tests make for themselves.
/// </summary>
static class TestFiles
{
    public static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "mitavik-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// A new empty database in its own folder, used by the data layer from here on.
    /// </summary>
    public static void NewDatabase()
    {
        CommonDAL.CreateDatabaseFile(NewFolder());
    }

    /// <summary>
    /// A silent 8 kHz mono WAV file of the given length.
    /// </summary>
    public static void Wav(string path, int seconds)
    {
        int dataLength = 8000 * 2 * seconds;
        using (BinaryWriter w = new BinaryWriter(File.Create(path)))
        {
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + dataLength); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(dataLength); w.Write(new byte[dataLength]);
        }
    }

    /// <summary>
    /// A FLAC file with only its stream header (44.1 kHz, the given length) and some padding.
    /// </summary>
    public static void Flac(string path, int seconds)
    {
        ulong bits = (44100UL << 44) | (1UL << 41) | (15UL << 36) | 44100UL * (ulong)seconds;
        byte[] info = new byte[34];
        info[0] = 0x10; info[2] = 0x10;
        for (int i = 0; i < 8; i++) info[10 + i] = (byte)(bits >> (56 - 8 * i));
        using (FileStream f = File.Create(path))
        {
            f.Write(Encoding.ASCII.GetBytes("fLaC"), 0, 4);
            f.Write(new byte[] { 0x80, 0, 0, 34 }, 0, 4);
            f.Write(info, 0, info.Length);
            f.Write(new byte[2000], 0, 2000);
        }
    }

    public static void Image(string path, int width, int height, ImageFormat format)
    {
        using (Bitmap bitmap = new Bitmap(width, height))
        {
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
            bitmap.Save(path, format);
        }
    }
}
