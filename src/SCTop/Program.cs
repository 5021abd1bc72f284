using System;
using System.Windows.Forms;

namespace SCTop
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // アプリケーションで視覚効果を有効にします。

            Application.EnableVisualStyles();

            // このメソッドで、フォームのテキストをレンダリングする既定値が GDI+ 互換の値に設定されます。

            Application.SetCompatibleTextRenderingDefault(false);



            string[] cmds = Environment.GetCommandLineArgs();

            string StartFile = "";
            bool isStartFile = false;
            string ParamString = "";
            bool isParam = false;
            // The first element is the executable path, which never contains either flag. A flag
            // stays set until the other flag is seen, so every later argument replaces its value
            // and the last argument after it is the one used.
            foreach (string cmd in cmds) {

                if (cmd.Contains("-projectpath")) {
                    isStartFile = true;
                    isParam = false;
                }
                else if (cmd.Contains("-param")) {
                    isStartFile = false;
                }
                else if (isStartFile) {
                    StartFile = cmd;
                }
                if (cmd.Contains("-param")) {
                    isParam = true;
                }
                else if (isParam) {
                    ParamString = cmd;
                }
            }

            // With no path on the command line, the last saved project path is used, and the
            // default folder only when that setting is empty.
            if (StartFile == "") {

                if (Settings1.Default.LastPath_PRJ == "") {
                    // The default path ends in a backslash, so it reads as a folder.
                    StartFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\AlleLix\\ScoutChecker\\";
                }
                else {
                    StartFile = Settings1.Default.LastPath_PRJ;
                }
                
            }

            // The form is disposed once Run returns after the window closes.
            using ( var frmSCTop = new SCTop.frmSCTop(StartFile, ParamString) ) {

                Application.Run(frmSCTop);

            }

        }

    }

}
