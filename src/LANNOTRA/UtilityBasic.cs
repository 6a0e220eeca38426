/*
 * Gathers shared helpers: status codes and auto-configuration storage held as static fields of
 * OffLineIO, backslash-based path and directory helpers in FileUtil, and an INI value lookup in
 * TextUtil that works on lines already read into a list. Path code splits on '\\' only, so a path
 * written with '/' counts as one segment. The listing methods in FileUtil check the directory
 * through DirectoryExists and return an empty list when it is missing. GetDateList builds on
 * FileNameList and SortDate to turn dated file names into a list of days, newest first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Runtime.InteropServices;

using System.IO;

namespace LANNOTRA
{
    public static partial class OffLineIO
    {
        #region Slot status
        //Slot Status
        public static readonly short SLOTOK = 0;
        /// <summary>
        /// Slot codes run from 0 to 10. These are static readonly fields, not const, so they cannot
        /// be used as switch case labels; compare them with == instead.
        /// </summary>
        public static readonly short SLOTEMPTY = 1;
        public static readonly short SLOTFIRM = 2;
        public static readonly short SLOTCMDERR = 3;
        public static readonly short SLOTCMDFORMATERR = 4;
        public static readonly short SLOTCMDFAIL = 5;
        public static readonly short SLOTLOSTIO = 6;
        public static readonly short SLOTWRONGID = 7;
        public static readonly short SLOTINITFAIL = 8;
        public static readonly short SLOTADDRESSERR = 9;
        public static readonly short SLOTCMDCNTERR = 10;

        /// <summary>
        /// The auto codes sit at 128 and above, outside the 0 to 10 slot range, so they never
        /// collide with a plain slot code.
        /// </summary>
        public static readonly short AUTODISABLE = 128;
        public static readonly short AUTOINITFAIL = 129;


        #endregion

        #region Command status
        //Command Status
        public static readonly short CMDOK = 0;
        /// <summary>
        /// Command codes reuse the values 0 to 5, so a short on its own does not say whether it is
        /// a slot code or a command code. The caller has to know which kind it holds;
        /// PROTOCOLNOTSUPPORT (256) lies outside both ranges.
        /// </summary>
        public static readonly short CMDFAILED = 1;
        public static readonly short CMDNORESPONSE = 2;
        public static readonly short CMDNOEXECUTE = 3;
        public static readonly short CMDNOTSUPPORT = 4;
        public static readonly short CMDCHECKSUMERROR = 5;

        #endregion

        #region System Error
        //System Error                                    
        public static readonly short PROTOCOLNOTSUPPORT = 0x0100; //Protocol Not Supported
        #endregion

        #region LANNOTRA SupportIO
        /// <summary>
        /// Shared, mutable list that starts empty; every caller sees the same instance.
        /// </summary>
        public static List<string> supportID = new List<string>();
        #endregion

        #region AutoConfig Variable
        /// <summary>
        /// Eight slots, indexed 0 to 7; each element is null until it is assigned.
        /// </summary>
        public static string[] slotID = new string[8];
        /// <summary>
        /// Only the arrays are allocated here; each List element is null and must be created before
        /// Add is called on it, in this array and in AutoConfigCmd.
        /// </summary>
        public static List<string>[] AutoConfigTitle = new List<string>[8];
        public static List<string>[] AutoConfigCmd = new List<string>[8];
        public static List<string> INIComment = new List<string>();
        public static string oldPath = string.Empty;
        public static string oldFile = string.Empty;
        /// <summary>
        /// Starts true and empty-string paths, so code reading oldPath or oldFile must allow for
        /// the empty value.
        /// </summary>
        public static bool useDefaultINI = true;
        #endregion
    }
    public static class FileUtil
    {
        /// <summary>
        /// Resolves relativePath against absoluteTo. Each leading ".." drops one trailing segment
        /// of absoluteTo, and the rest of relativePath is appended. Example: "..\\data\\a.ini"
        /// against "C:\\app\\bin" gives t of length 3 and i=1, so k=2 keeps "C:\\app". The result
        /// is "C:\\app\\data\\a.ini". It returns "" if relativePath is made only of ".." segments.
        /// </summary>
        static public string AbolutePath(string relativePath,string absoluteTo)
        {
            string strPath = relativePath;
            string[] p = strPath.Split(('\\'));
            string strAbsoluteTo = absoluteTo;
            string[] t = strAbsoluteTo.Split(('\\'));
            string          s = "";
            for (int i = 0; i < p.Length; i++)
            {
                // ".." segments only count while they lead; the loop breaks at the first other
                // segment, so a later ".." is copied literally.
                if (p[i].CompareTo("..") == 0)
                {
                    continue;
                }
                // k is how many base segments survive, equal to the base length minus the number
                // of leading ".."s. When that is zero or negative, nothing from the base is kept.
                int k = t.Length - i;
                for (int m = 0; m < k; m++)
                    s = s + t[m] + "\\";
                for (; i < p.Length; i++)
                {
                    s = s + p[i] + "\\";
                }
                // Removes the single trailing backslash added by the append loops.
                s = (((string)s).Substring(0, ((string)s.ToString()).Length - 1));
                break;
            }
            return s;
        }
        /// <summary>
        /// Builds the path that leads from the directory absolutePath to relativeTo, comparing
        /// segments case-sensitively. Example: from "C:\\app\\bin" to "C:\\app\\data\\a.ini", the
        /// common root ends at "app", "bin" adds "..\\" and the rest gives "..\\data\\a.ini".
        /// AbolutePath resolves that back against "C:\\app\\bin". It throws ArgumentException when
        /// even the first segments differ, e.g. different drives.
        /// </summary>
        static public string RelativePath(string absolutePath, string relativeTo)
        {
            string[] absoluteDirectories = absolutePath.Split('\\');
            string[] relativeDirectories = relativeTo.Split('\\');

            //Get the shortest of the two paths
            int length = absoluteDirectories.Length < relativeDirectories.Length ? absoluteDirectories.Length : relativeDirectories.Length;

            //Use to determine where in the loop we exited
            int lastCommonRoot = -1;
            int index;

            //Find common root
            for (index = 0; index < length; index++)
                if (absoluteDirectories[index] == relativeDirectories[index])
                    lastCommonRoot = index;
                else
                    break;

            //If we didn't find a common prefix then throw
            if (lastCommonRoot == -1)
                throw new ArgumentException("Paths do not have a common base");

            //Build up the relative path
            StringBuilder relativePath = new StringBuilder();

            //Add on the ..
            for (index = lastCommonRoot + 1; index < absoluteDirectories.Length; index++)
                if (absoluteDirectories[index].Length > 0)
                    relativePath.Append("..\\");

            //Add on the folders
            for (index = lastCommonRoot + 1; index < relativeDirectories.Length - 1; index++)
                relativePath.Append(relativeDirectories[index] + "\\");
            // The last segment of relativeTo is added without a trailing backslash.
            relativePath.Append(relativeDirectories[relativeDirectories.Length - 1]);

            return relativePath.ToString();
        }

        /// <summary>
        /// Returns only the first character of the current directory, e.g. "C" for "C:\\work",
        /// without the colon.
        /// </summary>
        public static string GetRootDir()        //功能：获取根目录
        {
            string rootDir = Directory.GetCurrentDirectory().Substring(0, 1);
            return rootDir;
        }
        /// <summary>
        /// Appends a backslash, so callers can concatenate a file name directly.
        /// </summary>
        public static string GetAppPath()
        {
            return Platform.GetAppPath() + "\\";
        }

        public static bool IsFileExist(string filePathWithName)
        {
            FileInfo fileInfo = new FileInfo(filePathWithName);
            return fileInfo.Exists;
        }
        //------------------------------------
        //函数：DirectoryExists(ByVal DirectoryPath As String) As Boolean 
        //功能：判断指定位置是否存在目录
        //参数： DirectoryPath为绝对路径的文件夹路径字符串
        //返回值：True-存在指定文件夹,False-不存在指定文件夹
        public static bool DirectoryExists(string DirectoryPath)
        {
            try
            {
                return Directory.Exists(DirectoryPath);
            }
            catch (Exception err)
            {
                throw err;
            }
        }//end Function


        //------------------------------------
        //函数：MKDir(ByVal DirectoryPath As String)
        //功能：在指定位置建立一个目录
        //参数： DirectoryPath为绝对路径的文件夹路径字符串
        public static void MKDir(string DirectoryPath)
        {
            // Only creates the directory when it is absent, so repeated calls are harmless.
            if (!DirectoryExists(DirectoryPath))
                Directory.CreateDirectory(DirectoryPath);
        }//end Function


        //------------------------------------
        //函数：FileList(ByVal DirectoryPath As String, ByVal Recursive As Boolean) As ArrayList
        //功能：返回指定文件夹下的文档全路径
        //参数：DirectoryPath为绝对路径的文件夹路径字符串。Recursive递归调用参数
        //返回值：得到的文档数组列表或者是长度为0的数据
        public static List<FileInfo> FileList(string DirectoryPath, bool Recursive)
        {
            try
            {
                // The non-recursive case delegates to the one-argument overload.
                if (!Recursive)
                {
                    return FileList(DirectoryPath);
                }
                else
                {
                    // Depth-first collection: a directory's own files come before those of each
                    // subdirectory. Subdirectories are visited in the order GetDirectories returns
                    // them.
                    List<FileInfo> fileList = new List<System.IO.FileInfo>();
                    if (DirectoryExists(DirectoryPath))
                    {
                        DirectoryInfo DirInfo = new DirectoryInfo(DirectoryPath);
                        FileInfo[] files = DirInfo.GetFiles();
                        foreach (FileInfo file in files)
                        {
                            fileList.Add(file);
                        }
                        DirectoryInfo[] DirArray = DirInfo.GetDirectories();
                        foreach (DirectoryInfo Dir in DirArray)
                        {
                            // Recurses with Recursive still true, so the whole subtree is walked;
                            // a missing directory yields an empty list.
                            List<FileInfo> tempArray = FileList(Dir.FullName, Recursive);
                            foreach (FileInfo file in tempArray)
                            {
                                fileList.Add(file);
                            }
                        }
                    }
                    return fileList;
                }
            }
            catch (Exception err)
            {
                throw err;
            }

        }//end Function

        /// <summary>
        /// Returns names, not full paths, of the immediate subdirectories only; the list is empty
        /// when the directory is missing.
        /// </summary>
        public static List<string> GetDirectoryList(string DirectoryPath)
        {
            try
            {
                List<string> directoryList = new List<string>();
                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo DirInfo = new DirectoryInfo(DirectoryPath);
                    DirectoryInfo[] DirArray = DirInfo.GetDirectories();
                    foreach (DirectoryInfo Dir in DirArray)
                    {
                        directoryList.Add(Dir.Name);
                    }
                }
                return directoryList;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        //------------------------------------
        //函数：FileList(ByVal DirectoryPath As String) As ArrayList
        //功能：返回指定文件夹下的文档全路径
        //参数：DirectoryPath为绝对路径的文件夹路径字符串
        //返回值：得到的文档数组列表或者是长度为0的数据
        public static List<FileInfo> FileList(string DirectoryPath)
        {
            try
            {
                List<FileInfo> fileList = new List<System.IO.FileInfo>();
                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo DirInfo = new DirectoryInfo(DirectoryPath);
                    FileInfo[] files = DirInfo.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        fileList.Add(file);
                    }
                }
                return fileList;
            }
            catch (Exception err)
            {
                throw err;
            }
        }//end Function

        /// <summary>
        /// Returns bare file names without directory, from the top level only.
        /// </summary>
        public static List<string> FileNameList(string DirectoryPath)
        {
            try
            {
                List<string> fileList = new List<string>();
                if (DirectoryExists(DirectoryPath))
                {
                    DirectoryInfo DirInfo = new DirectoryInfo(DirectoryPath);
                    FileInfo[] files = DirInfo.GetFiles();
                    foreach (FileInfo file in files)
                    {
                        fileList.Add(file.Name);
                    }
                }
                return fileList;
            }
            catch (Exception err)
            {
                throw err;
            }
        }


        /// <summary>
        /// Does nothing when the file is absent, so deleting twice does not throw for a missing
        /// file.
        /// </summary>
        public static void DeleteFile(string file)
        {
            FileInfo fileInfo = new FileInfo(file);
            if (fileInfo.Exists)
            {
                fileInfo.Delete();
            }
        }
        //------------------------------------
        //函数：SortDate(ByVal Arr As System.Collections.ArrayList)
        //功能：对日期数组进行排序
        //参数：Arr为需要排序的数组
        private static void SortDate(List<DateTime> Arr)
        {
            // Gnome sort into descending order, i.e. newest first. Example: [1,3,2] swaps to
            // [3,1,2], steps back, then swaps 1 and 2 to give [3,2,1]. Equal dates are left in
            // place because of >=.
            for (int i = 0; i < Arr.Count; )
            {
                // At i == 0 there is no left neighbour, so the index just advances; after a swap
                // it steps back one to recheck.
                if (i == 0 || Arr[i - 1] >= Arr[i])
                    i++;
                else
                {
                    DateTime Temp = Arr[i];
                    Arr[i] = Arr[i - 1];
                    Arr[i - 1] = Temp;
                    i--;
                }
            }
        }//end Function

        //------------------------------------
        //函数：GetDateList(ByVal DirectoryPath As String) As ArrayList
        //功能：返回指定文件夹下的日期列表
        //参数：DirectoryPath为绝对路径的文件夹路径字符串
        //返回值：返回该文档文件夹存在有哪几天文档记录数据
        public static List<string> GetDateList(string DirectoryPath)
        {
            try
            {
                List<DateTime> DArray = new List<DateTime>();
                if (DirectoryExists(DirectoryPath))
                {
                    List<string> fileList = FileNameList(DirectoryPath);
                    foreach (string fileName in fileList)
                    {
                        string[] Until = (fileName).Split('_');
                        for (int i = 0; i < Until.Length; i++)
                        {
                            // A token counts as a date only if it has a '-' after its first
                            // character. A name like "run_yyyy-MM-dd.csv" is split on '_', so only
                            // the second token qualifies.
                            if (Until[i].IndexOf('-') > 0)
                            {
                                // Text from the first '.' on, such as a file extension, is cut off
                                // before parsing. A token with '-' that is not a date makes
                                // Convert.ToDateTime throw, which ends the whole call.
                                if (Until[i].IndexOf('.') > 0)
                                    DArray.Add(Convert.ToDateTime(Until[i].Substring(0, Until[i].IndexOf('.'))));
                                else
                                    DArray.Add(Convert.ToDateTime(Until[i]));
                            }
                        }
                    }
                }
                // Sorting happens after all files are read; two files for the same day give two
                // identical entries.
                SortDate(DArray);
                List<string> dateList = new List<string>();
                foreach (DateTime date in DArray)
                {
                    // Month and day are not zero-padded, so a single-digit month comes out as one
                    // digit.
                    dateList.Add(string.Format("{0}-{1}-{2}", date.Year, date.Month, date.Day));
                }
                return dateList;
            }
            catch (Exception err)
            {
                throw err;
            }

        }//end Function
    }
    public static class TextUtil
    {
        /// <summary>
        /// The section must match a whole line exactly, brackets included, e.g. "[Slot1]". The
        /// first matching section is the one used. Returns the text after the first '=' of the
        /// first line in that section whose part before '=' equals key exactly, with no trimming of
        /// spaces.
        /// </summary>
        public static string GetINI(List<string> dataList, string section, string key, string defaultStr)
        {
            bool startPoint = false;
            startPoint = false;
            foreach ( string Text in dataList)
            {
                if (startPoint == true)
                {
                    // Any line containing '[' anywhere ends the section, even if the '[' sits
                    // inside a value.
                    if (Text.IndexOf("[") >= 0) break;
                    string[] valStr = ((string)Text).Split('=');
                    // A value containing '=' is cut at its second '='. A line that equals key but
                    // has no '=' makes valStr[1] throw IndexOutOfRangeException.
                    if (valStr[0] == key) return valStr[1];
                }
                else
                {
                    if (Text == section) startPoint = true;
                }
            }
            // Returned when the section is absent or the key is not found before the section ends.
            return defaultStr;
        }

    }
}
