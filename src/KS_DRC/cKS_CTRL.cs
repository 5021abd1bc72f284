/*
 * Connects the two WinForms grids to the project state kept in cKS_MODEL. The Hyoji_* entry points
 * set the project path and the edit and on-disk flags, build a cFile list and a cBaseArray of
 * project parameters, and hand both to Hyoji, which fills the file grid (dgv1) through MakeRow1,
 * fills the parameter grid (dgv2) and returns the window caption. Saving reverses this: dgv1 is
 * read back as string rows and LLString2FL rebuilds cFile records before cPrj2Files writes them.
 * Cell handlers edit single rows and set the edit flag, and RunSCT launches the cSCT programs one
 * by one against the project path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using KS_LIB;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

namespace KS_DRC
{
    /// <summary>
    /// Keeps no project state of its own; path and flags live in static cKS_MODEL members, so each
    /// method works with the values current at the time of the call.
    /// </summary>
    class cKS_CTRL
    {
        /// <summary>
        /// Grid helper that does the low-level work: initialising a grid, filling it from string
        /// rows or a cBaseArray, and reading it back into strings.
        /// </summary>
        private cKS_CTRL_DGV _ctrldgv;

        public cKS_CTRL()
        {
            _ctrldgv = new cKS_CTRL_DGV();
        }

        //プロジェクト新規ver
        public string Hyoji_NewPRJ(ref DataGridView dgv1, ref DataGridView dgv2)
        {
            try
            {
                // Starts an unsaved project named "NoTitle" plus the project extension in the
                // current folder, e.g. "C:\prj\" gives "C:\prj\NoTitle.schkprj", with no files and
                // the default parameters from cSCC.cPrjParam.
                string nowd = cKS_MODEL.PrjDir();
                cKS_MODEL.SetPrjPath(nowd + "NoTitle" + cKS_MODEL.Ext());
                List<cFile> fl = new List<cFile>();
                cBaseArray cba = _ctrldgv.Default_BaseArray(cSCC.cPrjParam);
                cKS_MODEL.SetFlag_Edit(true);
                // SetPrjPath has just set the on-disk flag because the path has a file name, so it
                // is cleared here afterwards; HyojiCaption then shows only the folder and
                // CellChangePathType refuses conversions until the project is saved.
                cKS_MODEL.SetFlag_ExistPrjFile(false);
                return Hyoji(ref dgv1, ref dgv2, fl, cba , "");
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show("[NewPRJ] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[NewPRJ] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
        }
        //一旦リセットするだけ ver
        public string Hyoji_ClosePRJ(ref DataGridView dgv1, ref DataGridView dgv2)
        {
            try
            {
                // Resets to an empty view but keeps the folder: the path becomes just the folder,
                // e.g. "C:\prj\", so PrjDir still returns "C:\prj\" and dialogs start there, while
                // both flags are cleared.
                string nowd = cKS_MODEL.PrjDir();
                cKS_MODEL.SetPrjPath(nowd);
                List<cFile> fl = new List<cFile>();
                cBaseArray cba = new cBaseArray();
                cKS_MODEL.SetFlag_Edit(false);
                cKS_MODEL.SetFlag_ExistPrjFile(false);
                return Hyoji(ref dgv1, ref dgv2, fl, cba, "");
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show("[ClosePRJ] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[ClosePRJ] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
        }

        /// <summary>
        /// Reads the project file at the current path into a file list and a parameter array, marks
        /// the project unedited and present on disk, and redraws both grids. When reading fails
        /// with a caught exception, a message box is shown, the caption returned is empty and the
        /// flags stay as they were.
        /// </summary>
        public string Hyoji_File2DGV(ref DataGridView dgv1, ref DataGridView dgv2)
        {
            try
            {
                string prj_path = cKS_MODEL.PrjPath();
                cPrj2Files cp2f = new cPrj2Files();
                cp2f.File2List(prj_path);
                List<cFile> fl = cp2f.FileList();
                cBaseArray prjparam = cp2f.PrjParam();
                cKS_MODEL.SetFlag_Edit(false);
                cKS_MODEL.SetFlag_ExistPrjFile(true);
                return Hyoji(ref dgv1, ref dgv2, fl, prjparam, prj_path);
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (ArgumentOutOfRangeException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (IOException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Message + "が異常");
                return "";
            }
        }

        /// <summary>
        /// Saves the grids to the current path: dgv1 becomes cFile records through LLString2FL,
        /// dgv2 becomes key/value pairs from its Param and Value columns, and cPrj2Files writes
        /// both. The grids are then redrawn from these same lists, so rows come back normalised,
        /// with folder and name split again and an unknown file type shown as NON.
        /// </summary>
        public string Hyoji_DGV2File(ref DataGridView dgv1, ref DataGridView dgv2)
        {
            try
            {
                string prj_path = cKS_MODEL.PrjPath();
                List<List<string>> lls = _ctrldgv.DGV2LLString(ref dgv1);
                cBaseArray prjparam = _ctrldgv.DGV2BaseArray(ref dgv2, (int)cSCC.iDGV2.Param, (int)cSCC.iDGV2.Value);
                List<cFile> fl = LLString2FL(lls);
                cPrj2Files cp2f = new cPrj2Files();
                cp2f.PrjParam(prjparam);
                cp2f.FileList(fl);
                cp2f.List2File(prj_path);
                // Flags change only after List2File returns; if writing throws, the catch blocks
                // below leave both flags unchanged.
                cKS_MODEL.SetFlag_Edit(false);
                cKS_MODEL.SetFlag_ExistPrjFile(true);
                return Hyoji(ref dgv1, ref dgv2, fl, prjparam, prj_path);
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (ArgumentOutOfRangeException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
            catch (IOException e)
            {
                MessageBox.Show("[DGV2File] VALSANO Error  " + e.Message + "が異常");
                return "";
            }
        }
        //DataGridViewの初期化です。不要かも・・・。
        public void InitDGV(ref DataGridView dgv1, ref DataGridView dgv2)
        {
            // An ArgumentException from the first grid shows a message and skips the second.
            try
            {
                //初期化してから表示します！！
                _ctrldgv.InitDGV(ref dgv1);
                _ctrldgv.InitDGV(ref dgv2);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[NewPRJ] VALSANO Error  " + e.Source.ToString() + "が異常");
            }
        }
        //チェック実行 cSCT.cBLの順にLib\のプログラムを起動し、止まったプログラム名を返す(すべて成功なら"")
        public string RunSCT(string param)
        {
            // Clears every pass flag first, so after a stop only the modules that exited with 0 in
            // this run read as passed; the failing one and all after it stay false.
            cSCT.ResetPassed();
            foreach (cMods m in cSCT.cBL)
            {
                try
                {
                    // Each program is started from the application folder plus its relative path,
                    // e.g. "C:\app\" and "Lib\PrepBackUp.exe" give "C:\app\Lib\PrepBackUp.exe",
                    // with the project path and the caller's parameter string passed as quoted
                    // arguments.
                    ProcessStartInfo psi = new ProcessStartInfo(cKS_MODEL.AppDir() + m.Path(),
                        "-projectpath \"" + cKS_MODEL.PrjPath() + "\" -param \"" + param + "\"");
                    psi.UseShellExecute = false;
                    using (Process p = Process.Start(psi))
                    {
                        // Runs strictly in sequence: each program must exit before the next
                        // starts. A non-zero exit code, or a Win32Exception from starting the
                        // process such as a missing program, ends the loop with that module's base
                        // name.
                        p.WaitForExit();
                        if (p.ExitCode != 0) { return m.Bname(); }
                    }
                    m.Passed(true);
                }
                catch (Win32Exception) { return m.Bname(); }
            }
            return "";
        }
        //DataGrid1をフォーマットに従って表示します
        private string Hyoji(ref DataGridView dgv1, ref DataGridView dgv2, List<cFile> fl, cBaseArray prjparam, string prj_path)
        {
            // Builds one string row per cFile in list order, then redraws dgv1 with the clDGV1
            // layout and dgv2 with the clDGV2 layout. The caption is read from cKS_MODEL last, so
            // callers must set the path and on-disk flag before calling.
            try
            {
                List<List<string>> lls = new List<List<string>>();
                foreach (cFile cf in fl)
                {
                    lls.Add(MakeRow1(ref dgv1, cf));
                }
                //初期化してから表示します！！
                _ctrldgv.HyojiDGV_LLString(ref dgv1, cSCC.clDGV1, lls);
                _ctrldgv.HyojiDGV_BaseArray(ref dgv2, cSCC.clDGV2, prjparam);
                return (HyojiCaption());
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show("[Hyoji] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
        }

        //クリックされた区画毎の制御

        //絶対パス<->相対パス
        public void CellChangePathType(ref DataGridView dgv)
        {
            try
            {
                // Needs a saved project because relative folders are resolved against the project
                // folder; the PathType cell, read after the user changed it, names the form to
                // convert to.
                if (cKS_MODEL.Flag_ExistPrjFile())
                {
                    DataGridViewRow dgvr = dgv.CurrentRow;
                    string nowf = (string)dgvr.Cells[(int)cSCC.iDGV1.FilePath].Value;
                    // Folder paths must end in a backslash before they are converted; an empty
                    // folder ("") is the project folder itself.
                    if (nowf.Length > 0 && nowf.ElementAt(nowf.Length - 1) != '\\') { nowf += "\\"; }
                    // "絶対" prefixes the project folder unless the folder is already rooted, e.g.
                    // "net\" with "C:\prj\" gives "C:\prj\net\"; otherwise the folder is made
                    // relative, e.g. "C:\other\" gives "..\other\". Only the folder cell changes,
                    // and the edit flag is set even if the text ends up the same.
                    if ((string)dgvr.Cells[(int)cSCC.iDGV1.PathType].Value == "絶対")
                    {
                        string nowd = cKS_MODEL.PrjDir();
                        dgvr.Cells[(int)cSCC.iDGV1.FilePath].Value = cTools.Soutai2Zettai( nowd, nowf);
                        dgv.Update();
                    }
                    else
                    {
                        string nowd = cKS_MODEL.PrjDir();
                        dgvr.Cells[(int)cSCC.iDGV1.FilePath].Value = cTools.Zettai2Soutai(nowd, nowf);
                        dgv.Update();
                    }
                    cKS_MODEL.SetFlag_Edit(true);
                }
                else
                {
                    MessageBox.Show("相対パスの起点が決まらないので、プロジェクトファイルを保存してください。");
                }
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[InitLoadOfd] VALSANO Error  " + e.Source.ToString() + "が異常");
            }
        }
        //ファイル削除
        public void CellChangeDelButton(ref DataGridView dgv)
        {
            try
            {
                // Keeps at least one row, and never removes the new-row placeholder.
                if (dgv.RowCount > 1 && !dgv.CurrentRow.IsNewRow)
                {
                    DataGridViewRow dgvr = dgv.CurrentRow;
                    dgv.Rows.Remove(dgvr);
                    cKS_MODEL.SetFlag_Edit(true);
                }
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[InitLoadOfd] VALSANO Error  " + e.Source.ToString() + "が異常");
            }
        }
        //ファイルセット
        public void CellChangeSetButton(ref DataGridView dgv)
        {
            try
            {
                // The clicked row picks the mode: on the new-row placeholder several files may be
                // chosen and each becomes a new row, while on an existing row one file is chosen
                // and replaces that row's folder and name.
                DataGridViewRow dgvr = dgv.CurrentRow;
                OpenFileDialog ofd = InitLoadOfd(cKS_MODEL.PrjPath(), false);
                string getfn = "";
                //明示されたものだけ開く
                if (dgvr.IsNewRow)
                {
                    ofd.Multiselect = true;
                    getfn = cKS_MODEL.PrjDir();//ファイルパス
                    ofd.FileName = cKS_MODEL.PrjPath();//ファイル名（とりあえずプロジェクトファイルでも指定しておく)
                }
                else
                {
                    ofd.Multiselect = false;
                    string ofname = (string)dgvr.Cells[(int)cSCC.iDGV1.FileName].Value;//ファイル名
                    getfn = (string)dgvr.Cells[(int)cSCC.iDGV1.FilePath].Value;
                    string nowd = cKS_MODEL.PrjDir();
                    // The stored folder may be relative, so it is resolved against the project
                    // folder to give the dialog an absolute starting point, e.g. "net\" becomes
                    // "C:\prj\net\".
                    getfn = cTools.Soutai2Zettai(nowd, getfn);
                    ofname = cTools.GetFileName(ofname);       //ファイル名
                    MessageBox.Show("GetDirectoryName " + getfn);
                    MessageBox.Show("GetFileName " + ofname);
                    ofd.FileName = getfn +ofname;//ファイル名
                }
                // Set after InitLoadOfd, so it overrides the folder taken from the project path.
                ofd.InitialDirectory = getfn;
                //読み込まれたものをセットする
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    if (dgvr.IsNewRow)
                    {//未セットのものは行追加
                        foreach (string f in ofd.FileNames)
                        {
                            AddRow1(ref dgv, f);
                        }
                    }
                    else
                    {//セット済みのものは変更する
                        // The folder written back is the absolute folder of the chosen file,
                        // ending in "\".
                        dgvr.Cells[(int)cSCC.iDGV1.FilePath].Value = cTools.GetDir(ofd.FileName);
                        dgvr.Cells[(int)cSCC.iDGV1.FileName].Value = cTools.GetFileName(ofd.FileName);
                    }
                    cKS_MODEL.SetFlag_Edit(true);
                }
                ofd.Dispose();
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[InitLoadOfd] VALSANO Error  " + e.Source.ToString() + "が異常");
            }
        }
        //fmtにしたがって開くダイアログを初期化する
        public OpenFileDialog InitLoadOfd(string prj_path, bool prj)
        {
            // Creates a single-file open dialog preset to the file name and folder of prj_path.
            // With prj true the project extension is the default and first filter; otherwise only
            // all files are offered. The caller owns and disposes the result, and an
            // ArgumentException yields a plain dialog instead.
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                //ダイアログのタイトルを指定する
                ofd.Title = "ファイルを選択してください";
                //拡張子を自動で付ける
                ofd.AddExtension = true;
                //存在しないファイルの名前が指定された場合、エラーを表示する
                ofd.CheckFileExists = true;
                //存在しないパスが指定された場合、エラーを表示する
                ofd.CheckPathExists = true;
                //ファイル名
                string npf = cTools.GetFileName(prj_path);
                ofd.FileName = npf;

                if (prj)
                {
                    //[ﾌｧｲﾙの種類]初期は
                    ofd.DefaultExt = cKS_MODEL.Ext();
                    ofd.Filter = "プロジェクトファイル(*" + cKS_MODEL.Ext() + ")|*" + cKS_MODEL.Ext() + "|すべてのファイル(*.*)|*.*";
                    //ファイルパス
                    string nfp = cTools.GetDir(prj_path);
                    ofd.InitialDirectory = nfp;
                }
                else
                {
                    ofd.DefaultExt = "";
                    ofd.Filter = "すべてのファイル(*.*)|*.*";
                    //ファイルパス
                    string nfp = cTools.GetDir(prj_path);
                    ofd.InitialDirectory = nfp;
                }

                //複数のファイルは選択不可にする
                ofd.Multiselect = false;

                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                ofd.RestoreDirectory = true;

                return (ofd);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[InitLoadOfd] VALSANO Error  " + e.Source.ToString() + "が異常");
                return new OpenFileDialog();
            }
        }

        /// <summary>
        /// Creates the project save dialog, preset to the file name and folder of prj_path with the
        /// project extension as default and first filter; the caller disposes it, and an
        /// ArgumentException yields a plain dialog instead.
        /// </summary>
        public SaveFileDialog InitSaveOfd(string prj_path)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();

                //拡張子を自動で付ける
                sfd.AddExtension = true;
                //ビストロでは、上書きするためにはfalseにしておかなあかんらしい。
                sfd.CheckFileExists = false;
                //存在しないパスが指定されても警告しない
                sfd.CheckPathExists = false;
                //存在しないファイルの名前が指定されたとき、新規ファイル作成意思確認のダイアログを表示する
                sfd.CreatePrompt = true;
                //ファイル名
                //フィルタを掛けているならば、save_filenameにもその拡張子が含まれてなきゃあかん
                string npf = cTools.GetFileName(prj_path);
                sfd.FileName = npf;
                //[ﾌｧｲﾙの種類]初期はプロジェクトファイル
                sfd.DefaultExt = cKS_MODEL.Ext();
                sfd.Filter = "プロジェクトファイル(*" + cKS_MODEL.Ext() + ")|*" + cKS_MODEL.Ext() + "|すべてのファイル(*.*)|*.*";
                //ファイルパス
                string nfp = cTools.GetDir(prj_path);
                sfd.InitialDirectory = nfp;
                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                sfd.RestoreDirectory = true;

                return (sfd);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[InitSaveOfd] VALSANO Error  " + e.Source.ToString() + "が異常");
                return new SaveFileDialog();
            }
        }

        //クラスへのprivate処理
        //タイトルと位置情報の表示
        private string HyojiCaption()
        {
            // With a file on disk the caption shows the full path, e.g. "[ <title> ]  -
            // C:\prj\a.schkprj"; otherwise only "C:\prj\", so an unsaved "NoTitle" project never
            // shows its placeholder name.
            try
            {
                //ファイル存在の有無でタイトルバー先頭の処理を変更する。
                string cp = "";
                if (cKS_MODEL.Flag_ExistPrjFile())
                {
                    cp = "[ " + cKS_MODEL.AppTitle() + " ]  -  " + cKS_MODEL.PrjPath();
                }
                else
                {
                    string npd = cKS_MODEL.PrjDir();
                    cp = "[ " + cKS_MODEL.AppTitle() + " ]  -  " + npd;
                }
                return (cp);
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show("[Hyoji] VALSANO Error  " + e.Source.ToString() + "が異常");
                return "";
            }
        }

        //一行目からデータを作ります。今回は独自処理。
        private List<string> MakeRow1(ref DataGridView dgv, cFile ins)
        {
            // Turns one cFile into cell strings in clDGV1 column order, splitting the stored
            // FILEPATH into folder and name, e.g. "net\a.net" gives "net\" and "a.net", and
            // "a.net" gives "" and "a.net". A record without FILEPATH yields "NotMatch" from
            // SeachValue, and both cells stay empty.
            try
            {
                string npath = ins.SeachValue(cSCC.clDGV1[(int)cSCC.iDGV1.FilePath].Key());
                string nfname = "";
                string ndir = "";
                if (npath != "NotMatch")
                {
                    nfname = System.IO.Path.GetFileName(npath);
                    ndir = System.IO.Path.GetDirectoryName(npath);
                    // Keeps the backslash-terminated folder form that LLString2FL expects when it
                    // joins folder and name again; a bare file name keeps an empty folder.
                    if (ndir.Length > 0 && ndir.ElementAt(ndir.Length - 1) != '\\') { ndir += "\\"; }
                }
                List<string> slret = new List<string>();
                foreach (cDGVCol cdgvc in cSCC.clDGV1)
                {
                    if (cdgvc.CType() == (int)cDGVCol.iCType.BTN)
                    {
                        slret.Add(cdgvc.Key());
                    }
                    else if (cdgvc.Key() == cSCC.clDGV1[(int)cSCC.iDGV1.FilePath].Key())
                    {
                        slret.Add(ndir);
                    }
                    else if (cdgvc.Key() == cSCC.clDGV1[(int)cSCC.iDGV1.FileName].Key())
                    {
                        slret.Add(nfname);
                    }
                    else if (cdgvc.Key() == cSCC.clDGV1[(int)cSCC.iDGV1.PathType].Key())
                    {
                        // A missing path ("NotMatch") is not rooted, so it shows as "相対".
                        slret.Add(JudgePtypeList(npath));
                    }
                    else if (cdgvc.Key() == cSCC.clDGV1[(int)cSCC.iDGV1.FileType].Key())
                    {
                        // A missing or unknown stored file type shows as NON.
                        slret.Add(JudgeFtypeList(ins.SeachValue(cdgvc.Key())));
                    }
                    else
                    {
                        // Other text columns take the stored value as is, which is "NotMatch" when
                        // the record lacks that key.
                        slret.Add(ins.SeachValue(cdgvc.Key()));
                    }
                }
               return slret;
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[MakeRow1] VALSANO Error  " + e.Source.ToString() + "が異常");
                return new List<string>();
            }
        }
        //パスの判定
        private string JudgePtypeList(string filepath)
        {
            try
            {
                string sret = "絶対";
                // Path.IsPathRooted decides, so "C:\x\a.net" and "\x\a.net" count as "絶対" and
                // "net\a.net" as "相対".
                if (Path.IsPathRooted(filepath))
                {//絶対パス
                    sret = "絶対";
                }
                else
                {//絶対パスではない
                    sret = "相対";
                }
                return (sret);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[JudgeFtypeList] VALSANO Error  " + e.Source.ToString() + "が異常");
                return ("");
            }
        }

        //ファイルタイプの判定
        private string JudgeFtypeList(string ftype)
        {
            try
            {
                // Returns the sFType entry equal to ftype, or NON when none matches, so the result
                // is always one of the eight listed codes.
                string sret = cSCC.sFType[(int)cSCC.iFType.NON];
                foreach (string f in cSCC.sFType)
                {
                    if (ftype == f)
                    {
                        sret = f;
                        break;
                    }
                }
                return (sret);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[JudgeFtypeList] VALSANO Error  " + e.Source.ToString() + "が異常");
                return ("");
            }
        }

        //ファイルを追加する
        private void AddRow1(ref DataGridView dgv, string fn)
        {
            try
            {
                // A new row starts from a record holding only the chosen full path, so MakeRow1
                // gives it an absolute folder, "絶対", NON and "NotMatch" in the other text columns.
                cFile new_file = new cFile();
                new_file.SetValue(cSCC.clDGV1[(int)cSCC.iDGV1.FilePath].Key(), fn);
                dgv.Rows.Add(MakeRow1(ref dgv, new_file).ToArray());
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[NewPRJ] VALSANO Error  " + e.Source.ToString() + "が異常");
            }
        }

        //DGVで入力された文字列(ただしETC含む)をcBaseArrayに成形してリスト化して返す。
        private List<cFile> LLString2FL(List<List<string>> lls)
        {
            // Rebuilds one cFile per string row; each row is indexed by iDGV1 positions and must
            // hold at least clDGV1.Count cells. Folder and name are joined into one FILEPATH
            // value, the file type is kept only if listed in sFType, symbol, format, description
            // and path type are kept as typed, and button columns are dropped. A caught exception
            // on any row discards everything and returns an empty list.
            try
            {
                List<cFile> flret = new List<cFile>();
                for (int i = 0; lls.Count > i; i++)
                {
                    cFile cf = new cFile();
                    string tfname = lls[i][(int)cSCC.iDGV1.FileName];
                    for (int j = 0; j < cSCC.clDGV1.Count; j++)
                    {
                        string k = cSCC.clDGV1[j].Key();
                        string v = lls[i][j];
                        if (j == (int)cSCC.iDGV1.FilePath)
                        {
                            string tfpath = v;
                            // An empty folder ("") is the project folder itself, so only the name is kept.
                            if (tfpath.Length > 0 && tfpath.ElementAt(tfpath.Length - 1) != '\\') { tfpath += "\\"; }
                            // e.g. folder "net" and name "a.net" give "net\a.net"; folder "" gives
                            // "a.net".
                            string tv = tfpath + tfname;
                            cf.Val.Add(new cBase(k, tv));
                        }
                        else if (j == (int)cSCC.iDGV1.FileType)
                        {
                            for (int psel = 0; psel < cSCC.sFType.Count; psel++)
                            {
                                if (cSCC.sFType[psel] == v)
                                {
                                    // An unknown or empty type adds no FTYPE pair at all, which
                                    // MakeRow1 later shows as NON.
                                    cf.Val.Add(new cBase(k, v));
                                    break;
                                }
                            }
                        }
                        else if (j == (int)cSCC.iDGV1.Symbol || j == (int)cSCC.iDGV1.Format ||
                            j == (int)cSCC.iDGV1.Description || j == (int)cSCC.iDGV1.PathType)
                        {
                            //シンボル・フォーマット・説明・パス種別を残す
                            cf.Val.Add(new cBase(k, v));
                        }
                    }
                    flret.Add(cf);
                }
                return (flret);
            }
            catch (InvalidOperationException e)
            {
                MessageBox.Show("[DGV2FL] VALSANO Error  " + e.Source.ToString() + "が異常");
                return new List<cFile>();
            }
            catch (ArgumentOutOfRangeException e)
            {
                MessageBox.Show("[DGV2FL] VALSANO Error  " + e.Source.ToString() + "が異常");
                return new List<cFile>();
            }
            catch (ArgumentException e)
            {
                MessageBox.Show("[DGV2FL] VALSANO Error  " + e.Source.ToString() + "が異常");
                return new List<cFile>();
            }
        }

    }
}
