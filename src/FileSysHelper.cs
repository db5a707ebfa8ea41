/*
 * Groups static file system helpers used by the installer: recursive copy, delete and move of
 * folders, attribute clearing, ACL changes, file size text, and making file names unique or valid.
 * The methods share no state. DirectoryDelete depends on RemoveRecursiveFolderReadonly running
 * first, so that read-only files do not block deletion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Selbera.Drivers.DriverInstaller
{
    internal class FileSysHelper
    {
        /// <summary>
        /// Copies the files at this level first, then recurses into each subfolder when copySubDirs
        /// is set. overWrite is passed straight to FileInfo.CopyTo, so with false an existing
        /// target file raises IOException.
        /// </summary>
        public static void CopyDirectory(string sourceDirName, string destDirName, bool copySubDirs, bool overWrite)
        {
            DirectoryInfo dir = new DirectoryInfo(sourceDirName);
            DirectoryInfo[] dirs = dir.GetDirectories();
            if (!dir.Exists)
            {
                throw new DirectoryNotFoundException(
                    "Source directory does not exist or could not be found: " + sourceDirName);
            }

            if (!Directory.Exists(destDirName))
            {
                Directory.CreateDirectory(destDirName);
            }

            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                string temppath = Path.Combine(destDirName, file.Name);
                file.CopyTo(temppath, overWrite);
            }

            if (copySubDirs)
            {
                foreach (DirectoryInfo subdir in dirs)
                {
                    string temppath = Path.Combine(destDirName, subdir.Name);
                    CopyDirectory(subdir.FullName, temppath, copySubDirs, overWrite);
                }
            }
        }

        /// <summary>
        /// Read-only attributes are cleared on the whole tree first, because File.Delete fails on
        /// read-only files. Subfolders are then removed depth first, then this folder's files, and
        /// finally the folder itself.
        /// </summary>
        public static void DirectoryDelete(string directoryPath)
        {
            RemoveRecursiveFolderReadonly(directoryPath);
            foreach (string d in Directory.GetDirectories(directoryPath))
            {
                DirectoryDelete(d);
            }

            foreach (string f in Directory.GetFiles(directoryPath))
            {
                File.Delete(f);
            }

            Directory.Delete(directoryPath, true);
        }

        public static FileVersionInfo GetFileVersion(string dllFile)
        {
            return FileVersionInfo.GetVersionInfo(dllFile);
        }

        public static string GetFileSize(FileInfo fileInfo)
        {
            // Rounds up to whole kilobytes: 1500 bytes gives 1500/1024 = 1.46, shown as "2KB". An
            // empty file gives "0KB".
            return Math.Ceiling((decimal)fileInfo.Length / 1024).ToString() + "KB";
        }

        /// <summary>
        /// 物理移动目录
        /// </summary>
        public static bool MoveDirectory(string sourcePath, string targetPath)
        {
            // A missing source folder still returns true without moving anything. Any exception
            // from Directory.Move, such as an existing target, is swallowed and returns false.
            bool result = true;
            if (string.IsNullOrEmpty(sourcePath) || string.IsNullOrEmpty(targetPath))
            {
                throw new ArgumentException();
            }
            if (Directory.Exists(sourcePath))
            {
                try
                {
                    System.IO.Directory.Move(sourcePath, targetPath);
                }
                catch
                {
                    result = false;
                }
            }
            return result;
        }


        /// <summary>
        /// 递归清除文件夹内文件的只读属性
        /// </summary>
        public static void RemoveRecursiveFolderReadonly(string directoryPath)
        {
            if (Directory.Exists(directoryPath))
            {
                foreach (string d in Directory.GetDirectories(directoryPath))
                {
                    RemoveRecursiveFolderReadonly(d);
                }

                foreach (string f in Directory.GetFiles(directoryPath))
                {
                    // Setting Normal clears every attribute, not only read-only, so hidden and
                    // system flags are removed too. The folders themselves keep their attributes.
                    File.SetAttributes(f, FileAttributes.Normal);
                }
            }
        }

        /// <summary>
        /// 删除指定的文件
        /// </summary>
        public static bool DeleteFile(string file)
        {
            // A missing folder or a missing file counts as a successful delete. Any exception
            // during the delete returns false instead of propagating.
            try
            {
                //删除之前检测file指定的根目录是否存在
                string directory = Path.GetDirectoryName(file);
                if (!Directory.Exists(directory))
                    return true;

                //如果文件不存在，肯定会删除成功
                if (!File.Exists(file))
                    return true;

                //知道了文件存在，就可以获取信息
                FileInfo fileInfo = new FileInfo(file);
                if (!fileInfo.Exists)
                    return false;

                // Only the read-only bit is cleared, because Delete fails on a read-only file, and
                // the other attributes are left as they are.
                fileInfo.Attributes &= ~FileAttributes.ReadOnly;
                fileInfo.Delete();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 清楚指定文件只读属性
        /// </summary>
        public static bool RemoveFileReadOnly(string file)
        {
            // Returns false only when the file is absent; exceptions from writing the attributes
            // propagate to the caller.
            FileInfo fileInfo = new FileInfo(file);
            if (!fileInfo.Exists)
                return false;   //文件不存 ，返回false

            fileInfo.Attributes &= ~FileAttributes.ReadOnly;

            return true;
        }
        
        public static void SetPermission(string directoryPath)
        {
            // AddAccessRule merges into the rules already present, and nothing changes on disk
            // until SetAccessControl writes the whole security object back. The caller needs the
            // right to change the folder's ACL.
            DirectorySecurity security = Directory.GetAccessControl(directoryPath);
            // Grants Write, ReadAndExecute and WriteData to Everyone, named by its well-known SID
            // so that it holds in every system language.
            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.Write, AccessControlType.Allow));
            security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.ReadAndExecute, AccessControlType.Allow));
            security.AddAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.WriteData, AccessControlType.Allow));
            Directory.SetAccessControl(directoryPath, security);
        }

        /// <summary>
        /// Returns the first path that does not exist. For example, if "a.txt" exists it tries "a
        /// (2).txt"; if that also exists, the number in parentheses is incremented to "a (3).txt",
        /// and so on recursively.
        /// </summary>
        public static string ChangeConflictFileName(string fileName)
        {
            string result = string.Empty;
            FileInfo fileInfo = new FileInfo(fileName);
            if (fileInfo.Exists)
            {
                // The first "(" and ")" of the file name are used; parentheses in folder names
                // take no part.
                int nameIndex = fileName.Length - Path.GetFileName(fileName).Length;
                int first = fileName.IndexOf("(", nameIndex);
                int last = fileName.IndexOf(")", nameIndex);
                int currentIndex = -1;
                // The text between the parentheses must parse as an int. A name such as "a
                // (x).txt" fails this test and falls to the else branch, which gives "a (x)
                // (2).txt".
                if ((first != -1) && (last != -1) && (last > first) && int.TryParse(fileName.Substring(first + 1, last - first - 1), out currentIndex))
                {
                    // Keeps everything up to and including "(" and from ")" onward, and replaces
                    // only the number between them.
                    fileName = string.Format("{0}{1}{2}", fileName.Substring(0, first + 1), currentIndex + 1, fileName.Substring(last));
                    result = ChangeConflictFileName(fileName);
                }
                else
                {
                    string directoryName = Path.GetDirectoryName(fileName);
                    string realFileName = Path.GetFileNameWithoutExtension(fileName);
                    string extension = Path.GetExtension(fileName);

                    result = string.Format("{0} (2)", realFileName);
                    result = Path.Combine(directoryName, result + extension);
                    result = ChangeConflictFileName(result);
                }
            }
            else
            {
                result = fileName;
            }

            return result;
        }


        public static string ReplaceInvalidChar(string str, string replaceChar)
        {
            // Every invalid file-name and path character found in str is replaced; an empty
            // replaceChar strips them. Characters that appear in both sets are simply replaced
            // again, with no further effect.
            string invalidFileCharInStr = new string(System.IO.Path.GetInvalidFileNameChars())
                              + new string(System.IO.Path.GetInvalidPathChars());
            foreach (char c in invalidFileCharInStr)
            {
                str = str.Replace(c.ToString(), replaceChar);
            }
            return str;
        }
    }
}
