/*
 * Holds application-wide state as static fields: application and project paths, the project
 * extension and title, and two flags, one for unsaved edits and one for whether the project path
 * names a file on disk. The controller reads and writes them between calls, and FormClosed stores
 * the last project location in the settings.
 */
using System;
using System.Windows.Forms;

using KS_LIB;


namespace KS_DRC
{
    class cKS_MODEL
    {
        private static string _apptitle = "ScoutChecker";
        private static string _ver = "0.2.0.3";


        private static bool _flag_edit = false;
        private static bool _flag_prj_file_exist = false;

        private static string _ext = ".schkprj";
        private static string _app_path = "";
        private static string _prj_path = "";

        public static void SetAppPath(string path)
        {
            _app_path = path;
        }
        /// <summary>
        /// Also sets the on-disk flag from whether the path has a file name: "C:\prj\a.schkprj"
        /// sets it, "C:\prj\" clears it; callers needing another value call SetFlag_ExistPrjFile
        /// afterwards.
        /// </summary>
        public static void SetPrjPath(string path)
        {
            try
            {
                _prj_path = path;
                string tmp = KS_LIB.cTools.GetFileName(path);
                if (tmp != "")
                {
                    _flag_prj_file_exist = true;
                }
                else
                {
                    _flag_prj_file_exist = false;
                }
            }
            catch (ArgumentException Asx) { MessageBox.Show("[WaitCheckEnd] VALSANO Error  " + Asx.Source.ToString() + "が異常"); }
        }

       

        public static void SetFlag_ExistPrjFile(bool flg)
        {
            _flag_prj_file_exist = flg;
        }
        public static void SetFlag_Edit(bool flg)
        {
            _flag_edit = flg;
        }

        /// <summary>
        /// Stores the full project path when the project was edited or exists on disk, else only
        /// its folder, then saves the settings so the location survives a restart.
        /// </summary>
        public static void FormClosed()
        {
            try
            {
                if (Flag_Edit())
                {
                    SCTop.Settings1.Default.LastPath_PRJ = PrjPath();
                    SCTop.Settings1.Default.Save();
                }
                else if (Flag_ExistPrjFile())
                {
                    SCTop.Settings1.Default.LastPath_PRJ = PrjPath();
                    SCTop.Settings1.Default.Save();
                }
                else
                {
                    SCTop.Settings1.Default.LastPath_PRJ = PrjDir();
                    SCTop.Settings1.Default.Save();
                }
            }
            catch (ArgumentException Asx) { MessageBox.Show("[InitLoadOfd] VALSANO Error  " + Asx.Source.ToString() + "が異常"); }
        }


        public static string Ext() { return _ext; }
        public static string Ver() { return _ver; }
        public static string AppTitle() { return _apptitle; }
        public static string PrjPath() { return _prj_path; }
        /// <summary>
        /// Folder part ending in "\", through cTools.GetDir.
        /// </summary>
        public static string PrjDir() { return cTools.GetDir(_prj_path); }
        public static string PrjFileName() { return cTools.GetFileName(_prj_path); }

        public static string AppPath() { return _app_path; }
        public static string AppDir() { return cTools.GetDir(_app_path); }
        public static string AppFileName() { return cTools.GetFileName(_app_path); }
        

        public static bool Flag_ExistPrjFile() { return _flag_prj_file_exist; }
        public static bool Flag_Edit() { return _flag_edit; }

    }
}
