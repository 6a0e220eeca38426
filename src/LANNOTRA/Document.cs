using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace LANNOTRA
{
    /// <summary>
    /// The program's files: configuration folders, saved search options and settings, module
    /// hardware data, window texts per language and the text logs.
    /// </summary>
    public static class Document
    {
        public static string autoConfigPath = string.Empty;
        public static string remoteConfigPath = string.Empty;

        private const string keyPathString = @"SOFTWARE\Apps\Dcon_Utility";
        private static List<string> moduleData = null;

        private static string DocPath()
        {
            return FileUtil.GetAppPath() + "document\\";
        }

        /// <summary>
        /// Reads the configuration folders from the registry key that iniComment and
        /// frmRemoteConfig write, and the saved search options and settings.
        /// </summary>
        public static void Init()
        {
            autoConfigPath = FileUtil.GetAppPath() + "AutoConfig\\";
            // In the form iniComment's save gives the chosen folder: system separators, one at the end.
            remoteConfigPath = Path.Combine(Platform.GetAppPath(), "RemoteConfig") + Path.DirectorySeparatorChar;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPathString);
                if (key != null)
                {
                    autoConfigPath = (string)key.GetValue("AutoConfig", autoConfigPath);
                    remoteConfigPath = (string)key.GetValue("Remote", remoteConfigPath);
                    key.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception at Document Init registry " + e.Message);
            }

            INI setting = new INI(DocPath() + "Setting.ini", false);
            SearchComportOption op = Utility.sOption;
            op.portNumber = Convert.ToInt16(ReadSetting(setting, "portNumber", op.portNumber.ToString()));
            op.startAddress = Convert.ToInt16(ReadSetting(setting, "startAddress", op.startAddress.ToString()));
            op.endAddress = Convert.ToInt16(ReadSetting(setting, "endAddress", op.endAddress.ToString()));
            op.useTimeout = Convert.ToInt16(ReadSetting(setting, "useTimeout", op.useTimeout.ToString()));
            op.noChecksum = Convert.ToBoolean(ReadSetting(setting, "noChecksum", op.noChecksum.ToString()));
            op.needChecksum = Convert.ToBoolean(ReadSetting(setting, "needChecksum", op.needChecksum.ToString()));
            op.useDCON = Convert.ToBoolean(ReadSetting(setting, "useDCON", op.useDCON.ToString()));
            op.useRTU = Convert.ToBoolean(ReadSetting(setting, "useRTU", op.useRTU.ToString()));
            op.useASCII = Convert.ToBoolean(ReadSetting(setting, "useASCII", op.useASCII.ToString()));
            op.useN81 = Convert.ToBoolean(ReadSetting(setting, "useN81", op.useN81.ToString()));
            op.useN82 = Convert.ToBoolean(ReadSetting(setting, "useN82", op.useN82.ToString()));
            op.useEven = Convert.ToBoolean(ReadSetting(setting, "useEven", op.useEven.ToString()));
            op.useOdd = Convert.ToBoolean(ReadSetting(setting, "useOdd", op.useOdd.ToString()));
            op.needRTSToggle = Convert.ToBoolean(ReadSetting(setting, "needRTSToggle", op.needRTSToggle.ToString()));
            op.needSetRTS = Convert.ToBoolean(ReadSetting(setting, "needSetRTS", op.needSetRTS.ToString()));
            string bauds = ReadSetting(setting, "baudrate", string.Empty);
            if (bauds != string.Empty)
            {
                op.baudrate.Clear();
                foreach (string b in bauds.Split(','))
                    op.baudrate.Add(Convert.ToInt32(b));
            }
            Utility.Language = ReadSetting(setting, "Language", Utility.Language);
            Utility.Debug = Convert.ToBoolean(ReadSetting(setting, "Debug", Utility.Debug.ToString()));
        }

        private static string ReadSetting(INI setting, string key, string defaultStr)
        {
            string val = defaultStr;
            setting.ReadINI("Setting", key, defaultStr, ref val);
            return val;
        }

        /// <summary>
        /// Keeps every search option of Utility.sOption, the language and the debug flag.
        /// </summary>
        public static void SaveSearchOption()
        {
            SearchComportOption op = Utility.sOption;
            string bauds = string.Empty;
            foreach (object b in op.baudrate)
                bauds += (bauds == string.Empty ? "" : ",") + b.ToString();
            FileUtil.MKDir(DocPath());
            INI setting = new INI(DocPath() + "Setting.ini", false);
            setting.WriteINI("Setting", "portNumber", op.portNumber.ToString());
            setting.WriteINI("Setting", "startAddress", op.startAddress.ToString());
            setting.WriteINI("Setting", "endAddress", op.endAddress.ToString());
            setting.WriteINI("Setting", "useTimeout", op.useTimeout.ToString());
            setting.WriteINI("Setting", "noChecksum", op.noChecksum.ToString());
            setting.WriteINI("Setting", "needChecksum", op.needChecksum.ToString());
            setting.WriteINI("Setting", "useDCON", op.useDCON.ToString());
            setting.WriteINI("Setting", "useRTU", op.useRTU.ToString());
            setting.WriteINI("Setting", "useASCII", op.useASCII.ToString());
            setting.WriteINI("Setting", "useN81", op.useN81.ToString());
            setting.WriteINI("Setting", "useN82", op.useN82.ToString());
            setting.WriteINI("Setting", "useEven", op.useEven.ToString());
            setting.WriteINI("Setting", "useOdd", op.useOdd.ToString());
            setting.WriteINI("Setting", "needRTSToggle", op.needRTSToggle.ToString());
            setting.WriteINI("Setting", "needSetRTS", op.needSetRTS.ToString());
            setting.WriteINI("Setting", "baudrate", bauds);
            setting.WriteINI("Setting", "Language", Utility.Language);
            setting.WriteINI("Setting", "Debug", Utility.Debug.ToString());
            setting.Save(DocPath() + "Setting.ini");
        }

        /// <summary>
        /// Fills the plug-in and channel counts of a model from document\module\module.ini. The
        /// search's own fields of io stay as they are. False for an unknown ID; never throws.
        /// </summary>
        public static bool LoadModuleINI(string id, ref CIO io)
        {
            try
            {
                if (moduleData == null)
                    moduleData = new Log(DocPath() + "module\\", "module.ini").ReadAll(-1);
                string section = "[" + id + "]";
                string cls = TextUtil.GetINI(moduleData, section, "CLASS", null);
                if (cls == null)
                    return false;
                io.module.moduleClass = cls;
                io.module.moduleDLL = cls;
                io.module.moduleNameSpace = "LANNOTRA";
                io.module.aiCh = Convert.ToInt16(TextUtil.GetINI(moduleData, section, "AI", "0"));
                io.module.aoCh = Convert.ToInt16(TextUtil.GetINI(moduleData, section, "AO", "0"));
                io.module.diCh = Convert.ToInt16(TextUtil.GetINI(moduleData, section, "DI", "0"));
                io.module.doCh = Convert.ToInt16(TextUtil.GetINI(moduleData, section, "DO", "0"));
                io.module.cfCh = Convert.ToInt16(TextUtil.GetINI(moduleData, section, "CF", "0"));
                io.module.pwmCh = Convert.ToInt16(TextUtil.GetINI(moduleData, section, "PWM", "0"));
                if (!io.module.remote8K)
                    io.module.moduleType = Convert.ToInt16(TextUtil.GetINI(moduleData, section, "TYPE", "-1"));
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception at LoadModuleINI " + id + " " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Appends one line to log_report\name_date.log under the program's folder.
        /// </summary>
        public static void TLog(string logName, string line)
        {
            Log log = new Log(FileUtil.GetAppPath() + "log_report\\", logName + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            log.OpenAppend(null);
            log.Append(DateTime.Now.ToString("HH:mm:ss") + " " + line, false);
            log.CloseAppend();
        }

        /// <summary>
        /// Stores each control's name and text of one module window, section = module ID, in
        /// document\language\language.ini. With overwrite false an existing text is kept.
        /// </summary>
        public static void SaveUILanguage(string moduleId, string language, ArrayList names, ArrayList texts, bool overwrite)
        {
            string file = DocPath() + "language\\" + language + ".ini";
            FileUtil.MKDir(DocPath() + "language\\");
            INI lang = new INI(file, false);
            for (int i = 0; i < names.Count && i < texts.Count; i++)
            {
                string old = string.Empty;
                if (overwrite || !lang.ReadINI(moduleId, (string)names[i], string.Empty, ref old))
                    lang.WriteINI(moduleId, (string)names[i], (string)texts[i]);
            }
            lang.Save(file);
        }

        /// <summary>
        /// The names and texts of one module window in one language; false when there are none.
        /// </summary>
        public static bool LoadUILanguage(string moduleId, string language, ArrayList names, ArrayList texts)
        {
            List<string> lines = new Log(DocPath() + "language\\", language + ".ini").ReadAll(-1);
            bool inSection = false;
            foreach (string line in lines)
            {
                if (line.StartsWith("["))
                    inSection = (line == "[" + moduleId + "]");
                else if (inSection && line.IndexOf('=') > 0)
                {
                    names.Add(line.Substring(0, line.IndexOf('=')));
                    texts.Add(line.Substring(line.IndexOf('=') + 1));
                }
            }
            return names.Count > 0;
        }

        /// <summary>
        /// The controls of a module window whose texts are kept per language: the top-level ones,
        /// the tab pages and their children, not the combo, text, list and number boxes.
        /// </summary>
        private static List<Control> UITargets(Control.ControlCollection controls)
        {
            List<Control> targets = new List<Control>();
            foreach (Control ctl in controls)
            {
                targets.Add(ctl);
                if (ctl is TabControl)
                    foreach (TabPage page in ((TabControl)ctl).TabPages)
                    {
                        targets.Add(page);
                        foreach (Control child in page.Controls)
                            targets.Add(child);
                    }
            }
            targets.RemoveAll(c => c is ComboBox || c is TextBox || c is ListBox || c is NumericUpDown || c is TabControl);
            return targets;
        }

        /// <summary>
        /// Stores the English (designer) texts of a module window, as the windows' own
        /// SaveUILanguage methods do.
        /// </summary>
        public static void SaveUILanguage(string moduleId, Control.ControlCollection controls)
        {
            ArrayList names = new ArrayList();
            ArrayList texts = new ArrayList();
            foreach (Control ctl in UITargets(controls))
                if (ctl.Text != string.Empty)
                {
                    names.Add(ctl.Name);
                    texts.Add(ctl.Text);
                }
            SaveUILanguage(moduleId, "English", names, texts, false);
        }

        /// <summary>
        /// Sets the texts of a module window in Utility.Language by control name, on the controls
        /// its SaveUILanguage collects. English is the designer's own text.
        /// </summary>
        public static void ApplyUILanguage(string moduleId, Control.ControlCollection controls)
        {
            ArrayList names = new ArrayList();
            ArrayList texts = new ArrayList();
            if (Utility.Language == "English" || !LoadUILanguage(moduleId, Utility.Language, names, texts))
                return;
            foreach (Control ctl in UITargets(controls))
            {
                int k = names.IndexOf(ctl.Name);
                if (k >= 0)
                    ctl.Text = (string)texts[k];
            }
        }

        /// <summary>
        /// The languages that have texts: English and each document\language\*.ini.
        /// </summary>
        public static List<string> GetLanguages()
        {
            List<string> langs = new List<string>();
            langs.Add("English");
            if (FileUtil.DirectoryExists(DocPath() + "language\\"))
                foreach (System.IO.FileInfo f in FileUtil.FileList(DocPath() + "language\\", false))
                    if (f.Extension.ToLower() == ".ini" && !langs.Contains(f.Name.Substring(0, f.Name.Length - 4)))
                        langs.Add(f.Name.Substring(0, f.Name.Length - 4));
            return langs;
        }
    }
}
