// Working replacement for the native 7-Zip/LZMA plug-in class `lzma`, not the plug-in itself: the two calls the
// code makes, over SharpCompress. doDecompress7zip unpacks a .7z archive into a folder (1 on success);
// decompressBuffer unpacks an LZMA buffer such as a downloaded .unity3d file (0 on success).
using System;
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Compressors.LZMA;

public static class lzma
{
    // Unpacks every file of the archive (or only `entry` when given) into destDir; with fullPaths the folders
    // inside the archive are kept, without it every file lands straight in destDir. Progress is not reported
    // (the code passes false). Returns 1 on success, -1 when the archive cannot be opened, -2 when a file
    // cannot be unpacked or written.
    public static int doDecompress7zip(string filePath, string destDir, bool progress, bool fullPaths, string entry)
    {
        SevenZipArchive archive;
        try
        {
            archive = SevenZipArchive.Open(filePath);
        }
        catch (Exception)
        {
            return -1;
        }
        using (archive)
        {
            try
            {
                foreach (SevenZipArchiveEntry e in archive.Entries)
                {
                    if (e.IsDirectory || (entry != null && e.Key != entry))
                        continue;
                    string name = e.Key.Replace('\\', '/');
                    string path = Path.Combine(destDir, fullPaths ? name : Path.GetFileName(name));
                    string dir = Path.GetDirectoryName(path);
                    if (!string.IsNullOrEmpty(dir))
                        Directory.CreateDirectory(dir);
                    using (Stream input = e.OpenEntryStream())
                    using (FileStream output = File.Create(path))
                    {
                        input.CopyTo(output);
                    }
                }
            }
            catch (Exception)
            {
                return -2;
            }
        }
        return 1;
    }

    // Unpacks an LZMA stream: 5 bytes of coder properties, then (with hasHeader) the unpacked size as 8 bytes
    // little-endian (all ones when unknown: the data ends with an end marker), then the packed data. Without
    // the size field the unpacked size is customLength. Returns 0 and sets outBuffer, or 1 on bad data.
    public static int decompressBuffer(byte[] inBuffer, ref byte[] outBuffer, bool hasHeader = true, int customLength = 0)
    {
        int dataStart = hasHeader ? 13 : 5;
        if (inBuffer == null || inBuffer.Length < dataStart)
            return 1;
        byte[] properties = new byte[5];
        Array.Copy(inBuffer, properties, 5);
        long size = hasHeader ? BitConverter.ToInt64(inBuffer, 5) : customLength;
        try
        {
            using (MemoryStream packed = new MemoryStream(inBuffer, dataStart, inBuffer.Length - dataStart))
            using (LzmaStream decoder = new LzmaStream(properties, packed, inBuffer.Length - dataStart, size))
            using (MemoryStream unpacked = new MemoryStream())
            {
                decoder.CopyTo(unpacked);
                outBuffer = unpacked.ToArray();
            }
        }
        catch (Exception)
        {
            return 1;
        }
        return 0;
    }
}
