/*
 * Walks a folder tree without recursion and sorts its files by extension into CUE sheets and audio
 * files. It then parses each CUE sheet it found and collects the audio files its tracks point to.
 * The audio files that no sheet names are returned as extras. Both the walk and the parsing poll
 * the form's IsCancelIndex flag, so a cancel returns whatever was gathered so far. A static helper
 * deletes a whole folder after clearing the attributes of its files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using App.Text;
using CueSharp;
using MitaVik.Business;

namespace MitaVik.WinFormUI
{
    /// <summary>
    /// 查找文件夹中的cue文件和不在cue中的音乐文件
    /// </summary>
    public class FileFinder
    {
        /// <summary>
        /// TagLib能读取的音乐文件
        /// </summary>
        private static readonly HashSet<string> AudioExtensions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            ".ape", ".flac", ".wav", ".mp3", ".wma", ".m4a", ".ogg", ".tta", ".wv", ".aac", ".aiff", ".mpc", ".opus"
        };

        /// <summary>
        /// SearchFiles reads this form's IsCancelIndex flag between folders and between CUE sheets,
        /// so a null form makes it throw.
        /// </summary>
        private readonly frmMain _form;

        public FileFinder(frmMain form)
        {
            _form = form;
        }

        /// <summary>
        /// 查找文件夹及其子文件夹中的cue文件，用户取消时提前结束
        /// </summary>
        /// <param name="folder">文件夹</param>
        /// <param name="extraList">不在cue中的音乐文件</param>
        /// <returns>cue文件</returns>
        public List<string> SearchFiles(string folder, out List<string> extraList)
        {
            List<string> cueList = new List<string>();
            List<string> audioList = new List<string>();
            // An explicit stack takes the place of recursion, so deep trees do not grow the call
            // stack. Folders are visited depth-first, with the last-pushed folder first, so the
            // results come in the reverse order of GetDirectories.
            Stack<string> folders = new Stack<string>();
            folders.Push(folder);

            // On cancel the loop stops here, and the CUE stage below ends at its next check.
            while (folders.Count != 0 && !_form.IsCancelIndex)
            {
                string current = folders.Pop();
                string[] files;
                string[] subFolders;
                try
                {
                    // Both reads happen before any file is handled, so a folder that fails either
                    // call adds nothing, not even its own files.
                    files = Directory.GetFiles(current);
                    subFolders = Directory.GetDirectories(current);
                }
                //无法读取的文件夹（如System Volume Information）跳过
                catch (UnauthorizedAccessException) { continue; }
                catch (IOException) { continue; }
                foreach (string file in files)
                {
                    string extension = Path.GetExtension(file);
                    // The comparison ignores case, so .CUE counts as well. A file without an
                    // extension gets an empty string and falls through both branches.
                    if (extension.Equals(".cue", StringComparison.OrdinalIgnoreCase))
                    {
                        cueList.Add(file);
                    }
                    else if (AudioExtensions.Contains(extension))
                    {
                        audioList.Add(file);
                    }
                }
                foreach (string subFolder in subFolders)
                {
                    folders.Push(subFolder);
                }
            }

            //cue中FILE行指定的音乐文件
            HashSet<string> filesInCues = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string cuePath in cueList)
            {
                if (_form.IsCancelIndex)
                {
                    break;
                }
                // A sheet that fails to read or parse is skipped silently, so its audio files stay
                // among the extras.
                try
                {
                    // A sheet that passes the UTF-8 check is read as UTF-8; any other sheet is
                    // read with the encoding named by GetString47.
                    Encoding encoding = UTF8Checker.IsUTF8(cuePath) ? Encoding.UTF8 : Encoding.GetEncoding(EncodedStrings.GetString47());
                    foreach (Track track in new CueSheet(cuePath, encoding).Tracks)
                    {
                        if (!string.IsNullOrEmpty(track.File))
                        {
                            // FILE paths are relative to the sheet's folder. Combining them and
                            // running GetFullPath makes them comparable to the absolute audio
                            // paths: for the sheet D:\Music\A\x.cue, FILE "..\A\x.wav" becomes
                            // D:\Music\A\x.wav.
                            filesInCues.Add(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(cuePath), track.File)));
                        }
                    }
                }
                catch { }
            }

            // An audio file counts as extra when its full path, compared without case, matches no
            // CUE track. The CUE list is returned whole, including sheets that failed to parse.
            extraList = audioList.FindAll(x => !filesInCues.Contains(Path.GetFullPath(x)));
            return cueList;
        }

        /// <summary>
        /// 删除文件夹及其中的所有内容（包括只读文件）
        /// </summary>
        public static void DeleteFolder(string folder)
        {
            // A missing folder is not an error; the method just returns.
            if (!Directory.Exists(folder))
            {
                return;
            }
            // A recursive Directory.Delete fails on read-only files, so every file under the
            // folder is first set to Normal. Folder attributes are left as they are.
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(folder, true);
        }
    }
}
