using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Data;



namespace LANNOTRA
{
    /// <summary>
    /// This class provide read/write log functions
    /// </summary>
    public class Log
    {
        /// <summary>
        /// Append, overwrite and read each use their own stream, and each has an opened flag that
        /// blocks reopening while the stream is open.
        /// </summary>
        private StreamWriter ALog;          // Append
        private StreamWriter OLog;          // Overwrite
        private StreamReader RLog;          // Read
        private bool ALogOpened = false;
        private bool OLogOpened = false;
        private bool RLogOpened = false;

        private List<String> ReadList = new List<string>();

        private String filePathWithName = System.String.Empty;

        // Class constructor
        public Log(String path, String fileName)
        {
            try
            {
                FileUtil.MKDir(path);
                // The path and file name are joined without a separator, so path must already end
                // with a directory separator.
                filePathWithName = path + fileName;
            }
            catch (IOException e)
            {
                // Only IOException is caught. filePathWithName then stays empty, and later file
                // operations work on that empty name.
                System.Console.WriteLine("Contruct Log failed ==>" + e.Message);
            }
        }

        /// <summary>
        /// Log continuous appending--Append data with no record
        /// </summary>
        /// <param name="fileHead"> the header of the record; 
        /// If it's null, no header is appned at the beginning</param>
        /// <returns>
        /// return true if the header is added;
        /// return false if it is not added
        /// </returns>
        public bool OpenAppend(String fileHead)
        {
            bool HeadAdded = false;
            bool add = false;

            // Flag used to determine if a Header should be added 

            if (ALogOpened) return false;

            try
            {
                // The existence check runs before the writer is created, because creating the
                // writer makes the file exist.
                add = FileUtil.IsFileExist(filePathWithName);
                // Open the existing file for appending data
                // or create a file with data if it doesn't exist
                ALog = new StreamWriter(filePathWithName, true, Encoding.Default);
                
                // The header is written only into a newly created file, so appending to an
                // existing log never repeats it.
                if (!add)
                {
                    HeadAdded = true;
                    // A newly opened File, so add header
                    if (fileHead != System.String.Empty)
                        ALog.WriteLine(fileHead);
                }
                ALogOpened = true;
                // Returns true only when the file was new, whether or not a header text was given.
                return HeadAdded;
            }
            catch (IOException e)
            {
                if (ALog != null) ALog.Close();
                System.Console.WriteLine("OpenAppend " + filePathWithName + " Failed " + e.Message);
                return HeadAdded;
            }
        }

        /// <summary>
        /// Log append
        /// </summary>
        /// <param name="data"> The data string to be appended to a data log file</param>
        /// <param name="continuous"> 
        /// If true, log will be kept open for next log append; 
        /// if false, log will be closed after this file written
        /// </param>
        /// <returns></returns>
        public bool Append(String data, bool continuous)
        {
            try
            {
                // OpenAppend must have been called first, or ALog is null.
                ALog.WriteLine(data);
                // With continuous set to false, each call closes the file, and OpenAppend is
                // needed before the next write.
                if (!continuous)  CloseAppend();    
                return true;
            }
            catch (IOException e)
            {
                System.Console.WriteLine("Append " + data + " Failed " + e.Message);
                CloseAppend();
                return false;
            }
        }

        /// <summary>
        /// Append the data sent in the List<string> to the file
        /// </summary>
        /// <param name="dataList">List<string> of data sent from the caller</param>
        /// <returns></returns>
        public bool Append(List<String> dataList)
        {
            try
            {
                foreach (String i in dataList)
                {
                    ALog.WriteLine(i);
                    // Flushing after every line keeps already written lines on disk if a later
                    // write throws.
                    ALog.Flush();
                }
                // The list overload always closes the file afterwards.
                CloseAppend();
                return true;
            }
            catch (IOException e)
            {
                System.Console.WriteLine("Append dataList Failed " + e.Message);
                CloseAppend();
                return false;
            }

        }
        /// <summary>
        /// Close the previously opened log file for appending
        /// </summary>
        public void CloseAppend()
        {
            // The stream is closed but the reference is kept, so any further write must go through
            // OpenAppend again.
            ALog.Close();
            ALogOpened = false;
        }

        /// <summary>
        /// Log overwriting
        /// </summary>
        /// <param name="fileHead"> Log file header, if it is null, there is no file header</param>
        /// <returns></returns>
        public bool OpenOverwrite(String fileHead)
        {
            bool fileExist = false;

            if (OLogOpened) return false;

            try
            {
                fileExist = FileUtil.IsFileExist(filePathWithName);

                // if the file existed, delete it
                if (fileExist)
                    FileUtil.DeleteFile(filePathWithName);

                // check it's deleted
                fileExist = FileUtil.IsFileExist(filePathWithName);

                OLog = new StreamWriter(filePathWithName, false, Encoding.Default);
                if (!fileExist)
                {
                    if (fileHead != System.String.Empty)
                        OLog.WriteLine(fileHead);
                }
                OLogOpened = true;
                // Returns true when the writer is opened, whether or not a header was written.
                return true;
            }
            catch (IOException e)
            {
                if (OLog != null) OLog.Close();
                System.Console.WriteLine("OpenOverwrite " + filePathWithName + " Failed " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Write data to log file, with file opened by OpenOverwrite().
        /// </summary>
        /// <param name="data"> Data string to be appended to the log file</param>
        /// <param name="continuous">
        /// continuously opened--Next record will not close the log file;
        /// Log Closed--The appened log file will be closed
        /// </param>
        /// <returns></returns>
        public bool Overwrite(String data, bool continuous)
        {
            try
            {
                OLog.WriteLine(data);
                // With continuous set to false, the file is closed after this line, and
                // OpenOverwrite is needed before the next write.
                if (!continuous)  CloseOverwrite();
                return true;
            }
            catch (IOException e)
            {
                System.Console.WriteLine("Overwrite " + data + " Failed " + e.Message);
                CloseOverwrite();
                return false;
            }
        }

        /// <summary>
        /// Append the data sent in the List<string> to the file
        /// </summary>
        /// <param name="dataList">List<string> of data sent from the caller</param>
        /// <returns></returns>
        public bool Overwrite(List<String> dataList)
        {
            try
            {
                foreach (String i in dataList)
                {
                    OLog.WriteLine(i);
                }
                // The list overload always closes the file, so OpenOverwrite must be called before
                // each use.
                CloseOverwrite();
                return true;
            }
            catch (IOException e)
            {
                System.Console.WriteLine("Overwrite dataList Failed " + e.Message);
                CloseOverwrite();
                return false;
            }
        }

        public void CloseOverwrite()
        {
            // Flushing before Close pushes any buffered lines to disk.
            OLog.Flush();
            OLog.Close();
            OLogOpened = false;
        }

        /// <summary>
        /// A negative sortDirection keeps the file's order. 0 sorts ascending and any other
        /// non-negative value sorts descending, both on column sortIndex.
        /// </summary>
        public List<String> ReadAll(int sortDirection, char delmilter, int sortIndex, bool hasFileHead)
        {
            bool fileExist = false;
            int i = 0;
            String head = System.String.Empty ;
            // A fresh list is made on every call, so a list returned earlier is not changed by
            // this call.
            ReadList = new List<string>();

            if (RLogOpened)
                return ReadList;
            try
            {
                fileExist = FileUtil.IsFileExist(filePathWithName);

                // if the file existed, continue
                if (!fileExist)
                {
                    return ReadList;
                }

                RLog = new StreamReader(filePathWithName, Encoding.Default);

                while (!RLog.EndOfStream)
                {
                    // When hasFileHead is true, the first line is held back so sorting does not
                    // move it, and it is put back at index 0 afterwards.
                    if (hasFileHead && (i == 0))
                    {
                        if (i == 0) head = RLog.ReadLine().Trim();
                    }
                    else
                    {
                        String temp = RLog.ReadLine().Trim();
                        // Remove the empty line
                         if(temp.Length != 0)  ReadList.Add(temp);
                    }
                    i++;

                }
                RLog.Close();

                // Sort the List according to the direction ans column number
                if (sortDirection >= 0)
                    SortData(sortDirection, delmilter, sortIndex, ReadList);

                // re-insert the file header
                if(hasFileHead) ReadList.Insert(0, head);
                return ReadList;

            }
            catch (IOException e)
            {
                System.Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
                return ReadList;
            }
        }

        public List<String> ReadAll(int sortDirection)
        {
            return ReadAll(sortDirection, ',', 0, false);
        }

        /// <summary>
        /// Sort the data in the source list according to its rows
        /// Each row data string is split by split character in data
        /// 
        /// Uses the insert sort algorithm as it's fast for small list of data
        /// </summary>
        /// <param name="direction">0--Sort as ascending direction; 1--Sort as descending direction</param>
        /// <param name="type">The split character used in the data source</param>
        /// <param name="index">Sort according this this column number</param>
        /// <param name="Source">Sorted data list</param>
        public void SortData(int direction, char type, int index, List<String> Source)
        {
            // This is an insertion sort. Rows with equal keys keep their order, because the inner
            // loop stops at the first key that does not compare past them.
            int k = 0, j = 0;
            String temp;
            String[] tempSplitList;
            String compare;
            String[] compareSplitList;

            // 0 means ascending. Any other value means descending.
            if (direction == 0)
            {
                // The following algorithm is used to sort the string
                for (k = 1; k < Source.Count; k++)
                {
                    temp = Source[k];
                    tempSplitList = temp.Split(type);
                    for (j = k; j > 0; j--)
                    {
                        compare = Source[j - 1];
                        compareSplitList = compare.Split(type);
                        // Get a numeric value of the "index" string 
                        if (Convert.ToSingle(tempSplitList[index]) > Convert.ToSingle(compareSplitList[index]))
                            break;

                        Source[j] = Source[j - 1];
                    }
                    // j is where the inner loop stopped, which is the insert position for temp.
                    Source[j] = temp;
                }
            }
            else
            {
                // The following algorithm is used to sort the string
                for (k = 1; k < Source.Count; k++)
                {
                    temp = Source[k];
                    tempSplitList = temp.Split(type);
                    for (j = k; j > 0; j--)
                    {
                        compare = Source[j - 1];
                        compareSplitList = compare.Split(type);
                        // Get a numeric value of the "index" string 
                        if (Convert.ToSingle(tempSplitList[index]) < Convert.ToSingle(compareSplitList[index]))
                            break;

                        Source[j] = Source[j - 1];
                    }
                    Source[j] = temp;
                }
            }
        }

        /// <summary>
        /// Returns the 0-based row of the first line whose column searchIndex equals searchString,
        /// and sets data to that line. If nothing matches, it returns the row count and data holds
        /// the last line read.
        /// </summary>
        public int Read(char delmilter, int searchIndex, string searchString, ref string data)
        {
            bool fileExist = false;
            int rowNum = 0;
            string foundStr = System.String.Empty;

            if (RLogOpened)
                return rowNum;
            try
            {
                fileExist = FileUtil.IsFileExist(filePathWithName);

                // if the file existed, continue
                if (!fileExist)
                {
                    // A missing file returns 0 and leaves data unchanged, which looks the same as
                    // a match on row 0.
                    return rowNum;
                }

                RLog = new StreamReader(filePathWithName, Encoding.Default);

                while (!RLog.EndOfStream)
                {
                    foundStr = RLog.ReadLine().Trim();
                    string[] strList = foundStr.Split(delmilter);

                    // If you find the search string, exit search
                    if (strList[searchIndex] == searchString)
                    {
                        break;
                    }
                    rowNum++;
                }
                RLog.Close();
                data = foundStr;

                return rowNum;

            }
            catch (IOException e)
            {
                if (RLog != null) RLog.Close();
                System.Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
                return rowNum;
            }
        }
        /// <summary>
        /// Read the value according to the input key, return the value as a string
        /// </summary>
        /// <param name="key">The key to look up</param>
        /// <param name="value">The value as the string</param>
        /// <returns></returns>
        public int ReadKey(String key, ref String value)
        {
            bool fileExist = false;
            int rowNum = 0;
            bool keyFound = false;
            String keyValue = System.String.Empty;

            if (RLogOpened)
                return rowNum;
            try
            {
                fileExist = FileUtil.IsFileExist(filePathWithName);

                // if the file existed, continue
                if (!fileExist)
                {
                    return rowNum;
                }
                String[] strList = new  String[2];
                RLog = new StreamReader(filePathWithName, Encoding.Default);

                while (!RLog.EndOfStream)
                {
                    keyValue = RLog.ReadLine().Trim();
                    strList = keyValue.Split(',');
                    // A line that is not exactly "key,value" is treated as key with value "0". For
                    // example, "a,b,c" gives key "a" and value "0".
                    if (strList.Length != 2) strList = new String[] { strList[0], "0" };

                    // If you find the Key, exit search
                    if (strList[0] == key)
                    {
                        keyFound = true;
                        break;
                    }
                    rowNum++;
                }
                RLog.Close();

                // If key not found, set value to 0.
                if (keyFound) 
                    value = strList[1]; 
                else 
                    value = "0";

                return rowNum;

            }
            catch (IOException e)
            {
                if (RLog != null) RLog.Close();
                System.Console.WriteLine("ReadKey " + filePathWithName + " Failed " + e.Message);
                return rowNum;
            }
        }

        /// <summary>
        /// Read a comma separated file into a data set,
        /// the first line holds the column names
        /// </summary>
        /// <param name="dataSetName"> Name the table in the data set</param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static DataSet GetData(string dataSetName, string filePath)
        {
            // The first line supplies the column names, and every later line becomes a row of
            // string values.
            String inLine;
            String[] split = null; 
            DataSet ds = new DataSet(); // 创建一个DataSet对象
            DataTable dt = ds.Tables.Add(dataSetName); // 创建一个数据表

            // Separator between data value
            Char[] delimiters = new Char[] {
                    ','}; //分隔符号，最常用的逗号，分隔

            // FileMode.Open throws if the file does not exist. There is no try/catch, so the
            // exception reaches the caller.
            FileStream   fStream = new FileStream(filePath, FileMode.Open);
            StreamReader   sr = new StreamReader(fStream,Encoding.Default);

            inLine = sr.ReadLine();
            // An empty file makes ReadLine return null here, and Split then throws
            // NullReferenceException.
            split = inLine.Split(delimiters);
            for (int i = 0; i <= split.GetUpperBound(0); i++)
            { 
                // Duplicate or empty header names are handled by DataColumnCollection.Add. A
                // repeated name throws DuplicateNameException.
                dt.Columns.Add(split[i].Trim());
            }
           
            // Empty data string at the first
            inLine = sr.ReadLine();
            while (inLine != null)
            {
                split = inLine.Split(delimiters);
                DataRow dr = dt.NewRow();
                // A row with more fields than there are header columns throws when it indexes past
                // the last column.
                for (int i = 0; i <= split.GetUpperBound(0); i++)
                { 
                    dr[i] = split[i].Trim();
                }
                dt.Rows.Add(dr);
                inLine = sr.ReadLine();
            }
            sr.Close();

            return ds;
        }

        public void WriteKey(String key, String value)
        {
            bool fileExist = false;
            bool keyFound = false;
            List<String> fileList = new List<String>(); // original file backup list
            List<String> saveList= new List<String>();  // processed list
            String rowLine = System.String.Empty;

            // if this function is called when file is read, do nothing
            if (RLogOpened)
            {
                // value is a by-value parameter, so this assignment is not seen by the caller.
                value = "-";
                return;
            }

            // if original file doesn't exist, write the only data into the file
            try
            {
                fileExist = FileUtil.IsFileExist(filePathWithName);
                
                if (!fileExist)
                {
                    // In a new file the entry is stored as a single "key,value" line with no
                    // header.
                    rowLine = key + ',' + value;
                    saveList.Add(rowLine);

                    // An empty header is passed so that OpenOverwrite writes no header line.
                    OpenOverwrite("");
                    Overwrite(saveList);
                    return;
                }

                // load the original file 
                fileList = ReadAll(-1, ',',0,false);

                String[] strList;
                foreach (String row in fileList)
                {
                    strList = row.Split(',');
                    // Every row with a matching key is updated, so duplicate keys all receive the
                    // new value.
                    if (strList[0] == key)
                    {
                        if (strList.Length > 1) strList[1] = value; else strList = new String[] { key, value };
                        rowLine = String.Join(",", strList);
                        saveList.Add(rowLine);
                        keyFound = true;
                    }
                    else
                    {
                        saveList.Add(row);
                    }
                }

                // append new key/value if no key found
                if (!keyFound)
                {
                    // A new key is appended at the end, which preserves the order of the existing
                    // keys.
                    rowLine = key + ',' + value;
                    saveList.Add(rowLine);
                }

                RLog.Close();

                // write original file
                OpenOverwrite("");
                 // The list overload of Overwrite closes the file once all lines are written.
                 Overwrite(saveList);

            }
            catch (IOException e)
            {
                RLog.Close();
                OLog.Close();
                System.Console.WriteLine("WriteKey " + filePathWithName + " Failed " + e.Message);
            }

        }

        /// <summary>
        /// startLineNum is 0-based. The return value is 1-based: reading line 2 returns 3 and sets
        /// data to the third line.
        /// </summary>
        public int ReadLine(int startLineNum, ref String data)
        {
            bool fileExist = false;
            int lineNum = 0;
            String lineStr = System.String.Empty;

            if (RLogOpened)
                return lineNum;
            try
            {
                fileExist = FileUtil.IsFileExist(filePathWithName);

                // if the file existed, continue
                if (!fileExist)
                {
                    // A missing file returns 0, which no line that is found can produce, because a
                    // found line returns at least 1.
                    return lineNum;
                }

                RLog = new StreamReader(filePathWithName, Encoding.Default);

                while (!RLog.EndOfStream)
                {
                    lineStr = RLog.ReadLine().Trim();

                    // Stop at the requested line
                    if (startLineNum == lineNum)
                    {
                        break;
                    }
                    lineNum++;
                }
                // If startLineNum is past the end, data holds the last line and the return value
                // is the line count plus 1.
                RLog.Close();
                data = lineStr;

                return lineNum+1;

            }
            catch (IOException e)
            {
                if (RLog != null) RLog.Close();
                System.Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
                return lineNum;
            }
        }

        /// <summary>
        /// This sorts the file's rows and rewrites the file in the new order. Blank lines are kept
        /// and take part in sorting, unlike in ReadAll.
        /// </summary>
        public List<String> ReadSaveAsOrder(int sortDirection, char delmilter, int sortIndex, bool hasFileHead)
        {
            bool fileExist = false;
            String head = System.String.Empty;
            int i = 0;
            ReadList = new List<string>();

            if (RLogOpened)
                return ReadList;
            try
            {
                fileExist = FileUtil.IsFileExist(filePathWithName);

                // if the file existed, continue
                if (!fileExist)
                {
                    return ReadList;
                }

                RLog = new StreamReader(filePathWithName, Encoding.Default);

                while (!RLog.EndOfStream)
                {
                    if (hasFileHead && (i == 0))
                    {
                        if (i == 0) head = RLog.ReadLine().Trim();
                    }
                    else
                        ReadList.Add(RLog.ReadLine().Trim());
                    i++;
                }

                RLog.Close();

                // Sort the List according to the direction ans column number
                SortData(sortDirection, delmilter, sortIndex, ReadList);

                // Delete file to open for writing
                FileUtil.DeleteFile(filePathWithName);

                // re-insert the file header
                if (hasFileHead) ReadList.Insert(0, head);

                // At the end of reading, re-open the file for writing
                OLog = new StreamWriter(filePathWithName, false, Encoding.Default);

                // Write append to file and close 
                foreach (String temp in ReadList)
                        OLog.WriteLine(temp);

                OLog.Close();
               

                return ReadList;

            }
            catch (IOException e)
            {
                if (RLog != null) RLog.Close();
                System.Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
                return ReadList;
            }
        }
    }

}
namespace LANNOTRA
{
    /// <summary>
    /// To be used in Class "Pair" and "SectionGroup"
    /// </summary>
    public class Pair
    {
        public string key;
        public string val;

        public Pair()
        {
        }
    }

    /// <summary>
    /// To be use in class SectionGroup
    /// </summary>
    public class Property : System.Collections.CollectionBase
    {
        /// <summary>
        /// Returns the new item count, truncated to short.
        /// </summary>
        public short Add(Pair pI)
        {
            List.Add(pI);
            return (short)List.Count;
        }

        public short RemoveAt(short index)
        {
            // An out-of-range index returns -1 and leaves the list unchanged.
            if (index < 0 || index >= List.Count) return -1;
            List.RemoveAt(index);
            return (short)List.Count;
        }
        public Pair this[short index]
        {
            get { return (Pair)List[index]; }
            set { List[index] = value; }
        }
    }
}






 namespace LANNOTRA
{
    /// <summary>
    /// A section in class INI
    /// </summary>
    public class SectionGroup
    {
        private string sectionID;
        public Property pairList;

        /// <summary>
        /// To create section with specified Id
        /// </summary>
        /// <param name="id"> Sting name of the new section</param>
        public SectionGroup(string id)
        {
            sectionID = id;
            // The pair list starts empty and is public, so callers add pairs directly.
            pairList = new Property();
        }
        /// <summary>
        /// Clears all the parameters in the section
        /// </summary>
        public void Clear()
        {
            // Clear also blanks the name, so the section no longer matches any section lookup.
            sectionID = string.Empty;
            pairList.Clear();
        }
        /// <summary>
        /// Returns name of the section
        /// </summary>
        /// <returns>Section name as string</returns>
        public string Section()
        {
            return sectionID;
        }
        // Return the amount of (key,pair) in each section
        /// <summary>
        /// Get the count of pair in the specified section
        /// </summary>
        /// <returns></returns>
        public short PairCount()
        {
            return (short)pairList.Count;
        }
    }
}



 namespace LANNOTRA
{
    /// <summary>
    /// This class encapsulates the Window(TM) INI file and access methods
    /// </summary>
    public class INI : System.Collections.CollectionBase
    {
        private string iniFile = string.Empty;
        private bool m_bExist = false;
        private bool updateAtOnce = true;

        public INI(string strFile, bool updateRightAway)
        {
            updateAtOnce = updateRightAway;
            iniFile = strFile;
            bool fileExist = false;

            // Only an existing file is parsed. Otherwise the collection starts empty, and the file
            // is created on the first Save.
            fileExist = FileUtil.IsFileExist(iniFile);

            if (!fileExist)
            {
                m_bExist = false;
            }
            else
            {
                m_bExist = true;
                //  File exist, try to parse all items into the "Section-Property" 
                try
                {
                    LoadINI(iniFile);
                }
                catch (Exception ex1)
                {
                    // A parse failure is reported, not thrown, so sections read before the failure
                    // remain loaded.
                    EventCenter.Raise("Exception at LoadINI ini file " + ex1.Message, iniFile);
                }
            }
        }


        /// <summary>
        /// To read .INI file and analyze it to the class items
        /// </summary>
        /// <param name="file"> String file name</param>
        /// <returns></returns>
        private bool LoadINI(string file)
    {                
        string iniText, iniSectionStr, iniKeyStr = "", iniValStr;
        bool bmem = false;
        char[] keyValSep = { '=' };
        // preItem, curItem and bmem are not used for parsing, so LoadINI always returns false.
        int preItem = -1 , curItem = -1;       // -1 nothing; 1 "["; 2 IniList; 3 KeyList
        Property curSecKeyList = new Property();

        if (!m_bExist) return false; 
        if (iniFile.Length == 0) return false;
        
        iniValStr = "";
        // Read a line from ini file, abandon the comment
            System.IO.StreamReader sr = new System.IO.StreamReader(iniFile, System.Text.Encoding.Default);
            while  ( !sr.EndOfStream ){
                iniText = sr.ReadLine().Trim();

                // Take the space character off from the line string
                // comment,  comments lines  are those start from / or ; or *
                iniText = System.Text.RegularExpressions.Regex.Replace(iniText, "^[ \t]+|[ \t]+$", "");
            // Empty lines are skipped along with comments.
            if  (iniText.Length > 0 && iniText.Substring(0,1) != "/" && iniText.Substring(0,1) != ";" && iniText.Substring(0,1) != "*")
                {// Add below, skip empty line
                    // A line counts as a section header only when it contains brackets and no '='.
                    if (System.Text.RegularExpressions.Regex.IsMatch(iniText,@"\[[^\]]*\]") && iniText.IndexOf("=") < 0)
                    {
                        // Spaces and tabs are removed from section names, so "[My Sec]" is stored
                        // as "MySec".
                        iniSectionStr = System.Text.RegularExpressions.Regex.Replace(iniText, @"\[|\]| |\t", "");
                        SectionGroup aGroup = new SectionGroup(iniSectionStr);
                        Add(aGroup);
                        curItem = 2;
                    }
                    else
                    {
                        if (iniText.IndexOf("=") >= 0)
                        {
                            string[] splitInfo = iniText.Split(keyValSep);
                            iniKeyStr = System.Text.RegularExpressions.Regex.Replace(splitInfo[0], "^[ \t]+|[ \t]+$", "");
                            // Only the text between the first and second '=' is kept. For example,
                            // "k=a=b" gives the value "a".
                            iniValStr = System.Text.RegularExpressions.Regex.Replace(splitInfo[1], "^[ \t]+|[ \t]+$", "");

                            // Read until empty string read -----after a '=' comes muliti-line
                            if  (iniValStr == "")   {// read until blank row
                                while(!sr.EndOfStream) {
                                    String strTmp = sr.ReadLine().Trim();
                                    if  (strTmp.Length > 0)
                                        iniValStr +=  strTmp ;
                                    else
                                        break;
                                }
                            }

                            Pair aPair = new Pair();
                            aPair.key = iniKeyStr;
                            aPair.val = iniValStr;
                            // A pair always goes into the most recently added section. A key=value
                            // line before any section makes Count - 1 equal -1, which throws
                            // ArgumentOutOfRangeException.
                            curSecKeyList = this[(short)(Count-1)].pairList;
                            curSecKeyList.Add(aPair);
                            curItem = 3;
                        }

                    }
                }//if
            }
            sr.Close();
            return bmem;
        }//private bool LoadINI

        /// <summary>
        /// To read from INI file
        /// </summary>
        /// <param name="secStr">String of section name to read</param>
        /// <param name="keyStr">String of key name to read</param>
        /// <param name="defaultStr">The default string that will be returned if failed</param>
        /// <param name="valStr">Value string that will be returned if found</param>
        /// <returns>Returns if the function successfully found the item</returns>
        public  bool ReadINI(string secStr, string keyStr, string defaultStr, ref string valStr)
        {
            bool fn_result = false;

                // Find it throug hall the Section>keylist pairs
            for ( short i = 0; i < Count; ++i)  {
                SectionGroup tmp_sg = this[i];
                if(tmp_sg.Section() == secStr)  {
                    Property tmp_pl = tmp_sg.pairList;
                    for ( short ii = 0; ii < tmp_pl.Count; ++ii) {
                        if(tmp_pl[ii].key == keyStr)   {
                            valStr = tmp_pl[ii].val;
                            fn_result = true;
                        }
                    }
                }
            }
            //  if not found item, return defaultStr
            if (!fn_result) valStr = defaultStr;
            return fn_result;
        }// bool ReadINI()
        /// <summary>
        /// To write INI file
        /// </summary>
        /// <param name="secStr">String of section name to write</param>
        /// <param name="keyStr">String of key name to write</param>
        /// <param name="valStr">Value string that will be write</param>
        /// <returns>Returns if the function successfully write the item</returns>
        public bool WriteINI(string secStr, string keyStr, string valStr)
        {
            //有三种情况，1. Key已存在， 2 Key 不存在，section存在 3 都不存， 新建
            //   只返回Key已存在修改情况
            bool fn_result = false;
            // bfind records whether the section exists, and fn_result records whether the key was
            // replaced in place.
            bool bfind = false;
            short ilog = -1;

            // 1,2 found sec
            for ( short i = 0; i < Count; ++i)  {
                SectionGroup tmp_sg = this[i];
                if(tmp_sg.Section() == secStr)  {
                    bfind = true;
                    ilog = i;
                    Property tmp_pl = tmp_sg.pairList;
                    for ( short ii = 0; ii < tmp_pl.Count; ++ii) {
                        if(tmp_pl[ii].key == keyStr)   {
                            Pair aPair = new Pair();
                            aPair.key = keyStr;
                            aPair.val = valStr;
                            // A new Pair replaces the stored one rather than editing it, so a Pair
                            // obtained earlier through the indexer keeps its old value.
                            this[i].pairList[ii] = aPair;

                            fn_result = true;
                        }
                    }
                }
            }

            // if addon section in ini file content
            if(!bfind)
            {
                SectionGroup aGroup = new SectionGroup(secStr);
                Pair aPair = new Pair();
                aPair.key = keyStr;
                aPair.val = valStr;
                aGroup.pairList.Add(aPair);
                 Add(aGroup);
            }else
                 if(!fn_result){
                     Pair aPair = new Pair();
                    aPair.key = keyStr;
                    aPair.val = valStr;
                    // ilog is the last matching section, so a new key goes into that one when the
                    // name repeats.
                    this[ilog].pairList.Add(aPair);
          }

           // When updateAtOnce is false, changes stay in memory until Save is called.
           if (updateAtOnce) Save(iniFile);

             // Returns true only when an existing key was overwritten. Adding a key or a section
             // returns false even though it succeeded.
             return fn_result && bfind;
        }

        /// <summary>
        /// To remove a speicified section, no matter how many pairs are contained in the section
        /// </summary>
        /// <param name="secStr"> String of the section to remove</param>
        /// <returns> If successfully remove the section </returns>
        public bool RemoveSection(string secStr)
        {
            bool fn_result = false;

            // Removing an item shifts the later ones down and i still increments, so of two
            // adjacent sections with the same name, the second is skipped.
            for ( short i = 0; i < Count; ++i)
                if (this[i].Section() == secStr) {
                    RemoveAt(i);
                    fn_result = true;
                }

            return fn_result;
        }

        /// <summary>
        /// Add a SectionGroup in the INI
        /// </summary>
        /// <param name="pI"> The new secton to add to</param>
        /// <returns> Number of section groups after adding</returns>
        public short Add(SectionGroup pI)
        {
            List.Add(pI);
            return (short)List.Count;
        }

        /// <summary>
        /// Remove a SectionGroup from the INI
        /// </summary>
        /// <param name="index"> Id of the section to remove </param>
        /// <returns> Number of the Section after removebale</returns>
        public short RemoveAt(short index)
        {
            // An out-of-range index returns -1 without removing anything.
            if (index < 0 || index >= List.Count) return -1;
            List.RemoveAt(index);
            return (short)List.Count;
        }
        // Return the indexed SectionGroup from collection
        /// <summary>
        /// Returns the section at the specified position
        /// </summary>
        /// <param name="index"> position of the section in INI list</param>
        /// <returns> The section object at the position in the INI list</returns>
        public SectionGroup this[short index]
        {
            get { return (SectionGroup)List[index]; }
            set { List[index] = value; }
        }


        /// <summary>
        /// To save the inifile from are adjust
        /// </summary>
        /// <param name="file">String,name of the file to save as</param>
        /// <returns></returns>
        public bool Save(string file)
        {
         // A null or empty file name saves back to the file the object was loaded from.
         if(string.IsNullOrEmpty(file))  file = iniFile;
        
            // The file is truncated and rewritten completely. Comments and the original formatting
            // are not kept.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(file,false,  System.Text.Encoding.Default);

            // take out one section and for each section take each pair  
            for ( short i = 0; i < Count; ++i) {
                SectionGroup tmp_sg = this[i];
                sw.WriteLine("[" + tmp_sg.Section() + "]");
               for ( short ii = 0; ii < tmp_sg.pairList.Count; ++ii) { 
                    Pair tmp_p = tmp_sg.pairList[ii];
                    // Values are written on a single line, so a value joined from several lines is
                    // not split again on the next load.
                    sw.WriteLine(tmp_p.key + "=" + tmp_p.val);
               }
            }

            sw.Close();
            return true;
        }
    }
}
