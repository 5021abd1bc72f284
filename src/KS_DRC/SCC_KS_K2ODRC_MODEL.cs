/*
 * Loads and saves a project as a text file of tagged lines, and resolves paths against the
 * project's folder. cPrj2Files moves data through _org, which holds one string per line. File2List
 * reads the file into _org, then parses each line into either a cFile (file-list lines) or a
 * key/value pair (project-parameter lines). List2File rebuilds _org from _fl and _prj and writes
 * it back. cPrjPath splits a project file path into its folder and name parts, makes that folder
 * the process's current directory, and converts paths between absolute and folder-relative forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;

namespace KS_DRC
{
    class cPrj2Files
    {
        private bool fNew = true;

        /// <summary>
        /// _fl holds one cFile per file-list line, each a list of key/value pairs; _prj holds the
        /// project parameters; callers read and replace both through FileList and PrjParam.
        /// </summary>
        private List<KS_LIB.cFile> _fl;
        private KS_LIB.cBaseArray _prj;


        /// <summary>
        /// Raw lines of the project file, filled by File2Bufs when reading and by List2Bufs when
        /// writing; it is the hand-off between file I/O and parsing or formatting.
        /// </summary>
        private List<string> _org;

        //public
        public cPrj2Files()
        {
            _fl = new List<KS_LIB.cFile>();
            _org = new List<string>();
            _prj = new KS_LIB.cBaseArray();
        }

        public List<KS_LIB.cFile> FileList() { return _fl; }
        /// <summary>
        /// Keeps the caller's list reference itself, so later changes made by either side are seen
        /// by both.
        /// </summary>
        public void FileList(List<KS_LIB.cFile> fl)
        {
            _fl = fl;
        }
        public KS_LIB.cBaseArray PrjParam() { return _prj; }
        public void PrjParam(KS_LIB.cBaseArray prj)
        {
            _prj = prj;
        }
        public void List2File(string fname)
        {
            List2Bufs();
            Bufs2File(fname);
        }

        /// <summary>
        /// Parsed entries are appended to whatever _fl and _prj already hold, so ClearPrj has to be
        /// called first to avoid keeping entries from an earlier load.
        /// </summary>
        public void File2List(string fname)
        {
            File2Bufs(fname);
            Bufs2List();
        }
        public void ClearPrj()
        {
            _fl.Clear();
            _org.Clear();
            _prj.Clear();
        }

        //private
        private void File2Bufs(string fname)
        {
            // A read failure is written to the console and passed on to the caller.
            try
            {
                // Emptied first so a second read does not append to lines from an earlier one.
                _org.Clear();
                using (var sr = new System.IO.StreamReader(fname))
                {
                    string buf;
                    while ((buf = sr.ReadLine()) != null)
                    {
                        _org.Add(buf);
                    }
                    sr.DiscardBufferedData();
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("[File2Bufs] The file could not be read:");
                System.Console.WriteLine(e.Message);
                throw new IOException(e.Message, e);
            }
        }

        private void Bufs2List()
        {
            try
            {
                foreach (string buf in _org)
                {
                    // Empty lines, and lines starting with neither token, are skipped.
                    if (buf.Length > 0)
                    {
                        if (buf.StartsWith(cSCC.token_filelist))
                        {
                            //ファイルリスト
                            string tmp0 = buf.Substring(cSCC.token_filelist.Length, buf.Length - (cSCC.token_filelist.Length));
                            // Example: the token followed by "name:a.c,path:src\a.c,;" splits into
                            // "name:a.c", "path:src\a.c" and ";"; the first two become pairs and
                            // ";" has no colon, so it is dropped.
                            string[] tmp1 = tmp0.Split(',');
                            // A new cFile is made for every file-list line and added below even
                            // when no pair is found in it.
                            KS_LIB.cFile file = new KS_LIB.cFile();
                            foreach (string tmp2 in tmp1)
                            {
                                if (tmp2.Length > 0)
                                {
                                    if (tmp2.Contains(':'))
                                    {
                                        // Splits at the first colon only, so a value may itself
                                        // hold colons, as in a Windows path such as C:\x.
                                        string param = tmp2.Substring(0, tmp2.IndexOf(':'));
                                        string value = tmp2.Substring(tmp2.IndexOf(':') + 1, tmp2.Length - (tmp2.IndexOf(':') + 1));
                                        file.Val.Add(new KS_LIB.cBase(param, value));
                                    }
                                }
                            }
                            if (file != null)
                            {
                                _fl.Add(file);
                            }
                        }
                        else if (buf.StartsWith(cSCC.token_prjparam))
                        {
                            //プロジェクトパラメータリスト
                            string tmp0 = buf.Substring(cSCC.token_prjparam.Length, buf.Length - (cSCC.token_prjparam.Length));
                            string[] tmp1 = tmp0.Split(',');
                            foreach (string item in tmp1)
                            {
                                // Tabs are removed from the whole item, value included, but spaces
                                // only from the key, so a value keeps its inner spaces.
                                string tmp2 = Regex.Replace(item, @"\t", "");
                                if (tmp2.Length > 0)
                                {
                                    if (tmp2.Contains(':'))
                                    {
                                        string param = tmp2.Substring(0, tmp2.IndexOf(':'));
                                        string value = tmp2.Substring(tmp2.IndexOf(':') + 1, tmp2.Length - (tmp2.IndexOf(':') + 1));
                                        param = param.Replace(" ", "");
                                        _prj.Val.Add(new KS_LIB.cBase(param, value));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // A parse error is only logged; entries added before it stay in _fl and _prj.
                System.Console.WriteLine("[Bufs2List] The file could not be read:");
                System.Console.WriteLine(e.Message);
            }
        }
        private void List2Bufs()
        {
            try
            {
                List<string> bufs = new List<string>();

                string buf0;
                foreach (KS_LIB.cFile dat in _fl)
                {
                    // Each file becomes one line: the token, then "key:value," for each pair, then
                    // ";", which Bufs2List reads back as the pieces between commas.
                    buf0 = cSCC.token_filelist;
                    foreach (KS_LIB.cBase dat_s in dat.Val)
                    {
                        buf0 = buf0 + dat_s.K + ":" + dat_s.D + ",";
                    }
                    buf0 = buf0 + ";";
                    bufs.Add(buf0);
                }
                foreach (KS_LIB.cBase val in _prj.Val)
                {
                    // Each project parameter gets a line of its own ending in ",;", so it splits
                    // the same way as a file-list line.
                    bufs.Add(cSCC.token_prjparam + val.K + ":" + val.D + ",;");
                }
                // _org is replaced only after every line is built, so a failure part-way leaves
                // the previous lines in place.
                _org = bufs;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("[List2Bufs] The file could not be read:");
                System.Console.WriteLine(e.Message);
            }
        }

        private void Bufs2File(string fname)
        {
            try
            {
                FileInfo fi = new FileInfo(fname);
                // Any existing file is removed before writing; deleting a file that does not exist
                // does nothing, so a new path works too.
                fi.Delete();
                using (var oStreamWriter = new StreamWriter(fname))
                {
                    foreach (string str in _org)
                    {
                        oStreamWriter.WriteLine(str);
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("[Bufs2File] The file could not be write:");
                System.Console.WriteLine(e.Message);
                throw new IOException(e.Message, e);
            }
        }

    }

    /// <summary>
    /// Holds one project file path and its parts; PrjPath(string) must be called before the
    /// conversions, because until then _prj_dir is empty.
    /// </summary>
    class cPrjPath
    {
        private string _prj_path = "";
        private string _prj_dir = "";
        private string _prj_fname = "";
        private string _prj_fnameonly = "";
        private string _prj_ext = "";
        public cPrjPath() { }

        /// <summary>
        /// Setting the path also changes the process's current directory, so relative paths opened
        /// anywhere afterwards resolve against the project folder.
        /// </summary>
        public void PrjPath(string path)
        {
            _prj_path = path;
            MakeInfo(path);
            SetCurrentDir();
        }


        public string PrjPath() { return _prj_path; }
        public string PrjDir() { return _prj_dir; }

        private void SetCurrentDir()
        {
            if (Directory.Exists(_prj_dir))
            {
                System.Environment.CurrentDirectory = _prj_dir;
            }
            else
            {
                // "." leaves the current directory where it already is.
                System.Environment.CurrentDirectory = ".";
            }
        }

        /// <summary>
        /// Relative paths are joined to the folder without normalising, e.g. folder C:\w\ and
        /// ..\d\f.txt give C:\w\..\d\f.txt.
        /// </summary>
        public string Soutai2Zettai(string path)
        {
            try
            {
                string ret_string = "";

                if (System.IO.Path.IsPathRooted(path))
                {
                    ret_string = path;
                }
                else
                {
                    ret_string = _prj_dir + path;
                }


                return ret_string;
            }
            catch (ArithmeticException)
            {
                System.Windows.Forms.MessageBox.Show("Error 変換で失敗");
                return path;
            }
        }
        /// <summary>
        /// Rooted paths are made relative to the project folder through Uri.MakeRelativeUri. On any
        /// caught error a message box is shown and the input comes back unchanged; e.g. before
        /// PrjPath(string) is set, new Uri("") throws UriFormatException.
        /// </summary>
        public string Zettai2Soutai(string path)
        {
            try
            {
                string ret_string = "";


                if (System.IO.Path.IsPathRooted(path))
                {
                    Uri url_master = new Uri(_prj_dir);
                    Uri url_target = new Uri(path);
                    Uri real_url = url_master.MakeRelativeUri(url_target);
                    // MakeRelativeUri escapes characters such as spaces and uses '/', so the text
                    // is unescaped and the separators are turned back to '\'; e.g. folder C:\w\
                    // and target C:\w\my dir\f.txt give my dir\f.txt.
                    ret_string = Uri.UnescapeDataString(real_url.ToString());
                    ret_string = ret_string.Replace('/', '\\');
                }
                else
                {
                    ret_string = path;
                }

                
                return ret_string;
            }
            catch (UriFormatException)
            {
                System.Windows.Forms.MessageBox.Show("Error パスのフォーマットがおかしい");
                return path;
            }
            catch (ArithmeticException)
            {
                System.Windows.Forms.MessageBox.Show("Error 変換で失敗");
                return path;
            }
            catch (ArgumentNullException)
            {
                System.Windows.Forms.MessageBox.Show("Error 空のパスが指定された");
                return path;
            }
            catch (InvalidOperationException)
            {
                System.Windows.Forms.MessageBox.Show("Error 相対パスがうまく指定できないので絶対パスにした");
                return path;
            }
        }
        private void MakeInfo(string path)
        {
            _prj_path = path;
            _prj_fname = System.IO.Path.GetFileName(path);
            _prj_fnameonly = Path.GetFileNameWithoutExtension(path);
            // The trailing backslash lets Soutai2Zettai join by plain concatenation and makes
            // MakeRelativeUri treat the folder as a directory; e.g. C:\w\a.prj gives C:\w\, a.prj,
            // a and .prj.
            _prj_dir = System.IO.Path.GetDirectoryName(path) + "\\";
            _prj_ext = Path.GetExtension(path);
        }

    }


}
