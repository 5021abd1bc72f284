/*
 * Static string and path helpers: parsing pin and reference names, finding a unit by KEY,
 * splitting paths into a name and a folder ending in "\", converting between relative and absolute
 * paths against a project folder, and dumping path chains to a file. The path helpers catch their
 * own exceptions, show a message box and return a fallback value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.IO;

namespace KS_LIB
{
    class cTools
    {
        /// <summary>
        /// Index of the first unit whose KEY equals keyname, or -1.
        /// </summary>
        public static int SearchUAKey(List<cUnit> ar, string keyname)
        {
            int ret = -1;
            for (int i = 0; i < ar.Count; ++i)
            {
                if (ar[i].SeachValue("KEY") == keyname)
                {
                    ret = i;
                    break;
                }
            }
            return ret;

        }


        /// <summary>
        /// Part before the first dot, e.g. "R12.1" gives "R12"; text without a dot is returned as
        /// is.
        /// </summary>
        public static string Pin2Ref(string tmp)
        {
            if (tmp.Contains('.'))
            {
                return tmp.Substring(0, tmp.IndexOf('.'));
            }
            else
            {
                return tmp;
            }
        }
        /// <summary>
        /// Part before the first digit, e.g. "R12" gives "R" and "IC3A" gives "IC"; text without
        /// digits comes back whole, and text starting with a digit gives "".
        /// </summary>
        public static string Ref2RefType(string tmp)
        {
            char[] charNoList = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
            if (tmp.IndexOfAny(charNoList) != -1)
            {
                return tmp.Substring(0, tmp.IndexOfAny(charNoList));
            }
            else
            {
                return tmp;
            }
        }

        /// <summary>
        /// Writes one line per path to FullPath.txt in the current directory, each CON value with a
        /// leading "-", e.g. "-A-B-C"; the old file is deleted first.
        /// </summary>
        public static void PrintPA(List<cPath> pa)
        {
            // 出力してみるかな（デバッグ用）
            try
            {
                string filename = @"FullPath.txt";
                List<string> res = new List<string>();

                for (int i = 0; i < pa.Count; i++)
                {
                    res.Add("");
                    foreach (var buf in pa[i].Val)
                    {
                        if (buf.K == "CON")
                        {
                            res[i] = res[i] + "-" + buf.D;
                        }
                    }
                }
                File.Delete(filename);
                System.IO.File.WriteAllLines(filename, res);
            }
            catch (ArithmeticException a)
            {
                System.Windows.Forms.MessageBox.Show("Error PrintPAで失敗" + a);
            }
        }

        /// <summary>
        /// Folder with a trailing "\", e.g. "C:\prj\a.schkprj" gives "C:\prj\" and "C:\prj\"
        /// returns itself; null, empty, a bare file name and a root such as "C:\" all give "".
        /// </summary>
        public static string GetDir(string path)
        {
            try
            {
                string ret_dir = "";
                if (path != string.Empty && path != null && Path.GetDirectoryName(path) != string.Empty && Path.GetDirectoryName(path) != null)
                {
                    ret_dir = Path.GetDirectoryName(path);
                    if (ret_dir.ElementAt(ret_dir.Length - 1) != '\\')
                    {
                        ret_dir = ret_dir + '\\';
                    }
                }
                return ret_dir;
            }
            catch (ArithmeticException a)
            {
                System.Windows.Forms.MessageBox.Show("Error GetDirで失敗" + a);
                return "";
            }
        }

        /// <summary>
        /// File name part, e.g. "C:\prj\a.schkprj" gives "a.schkprj"; a path ending in "\" or null
        /// gives "".
        /// </summary>
        public static string GetFileName(string path)
        {
            try
            {
                string ret_fname = "";
                if (Path.GetFileName(path) != string.Empty && Path.GetFileName(path) != null)
                {
                    ret_fname = Path.GetFileName(path);
                }
                return ret_fname;
            }
            catch (ArithmeticException a)
            {
                System.Windows.Forms.MessageBox.Show("Error GetDirで失敗" + a);
                return "";
            }
        }

        /// <summary>
        /// Falls back to ".", which leaves the current directory as it was.
        /// </summary>
        public static void SetCurrentDir(string dir)
        {
            try
            {
                if (Directory.Exists(dir))
                {
                    System.Environment.CurrentDirectory = dir;
                }
                else
                {
                    System.Environment.CurrentDirectory = ".";
                }
            }
            catch (ArithmeticException a)
            {
                System.Windows.Forms.MessageBox.Show("Error SetCurrentDirで失敗" + a);
            }
        }

        /// <summary>
        /// Rooted paths come back unchanged; others are appended to top_dir as plain text, e.g.
        /// "C:\prj\" and "net\" give "C:\prj\net\".
        /// </summary>
        public static string Soutai2Zettai(string top_dir, string path)
        {
            try
            {
                string ret_string = "";

                if (Path.IsPathRooted(path))
                {
                    ret_string = path;
                }
                else
                {
                    ret_string = top_dir + path;
                }


                return ret_string;
            }
            catch (ArithmeticException a)
            {
                System.Windows.Forms.MessageBox.Show("Error 変換で失敗" + a);
                return path;
            }
        }
        /// <summary>
        /// top_dir must be rooted and end in "\".
        /// </summary>
        public static string Zettai2Soutai(string top_dir, string path)
        {
            try
            {
                string ret_string = "";


                // MakeRelativeUri treats the base's last segment as a file unless it ends in a
                // separator, hence the trailing "\": "C:\prj\" and "C:\other\a.net" give
                // "../other/a.net", unescaped and turned into "..\other\a.net". Non-rooted paths
                // come back unchanged.
                if (Path.IsPathRooted(path))
                {
                    Uri url_master = new Uri(top_dir);
                    Uri url_target = new Uri(path);
                    Uri real_url = url_master.MakeRelativeUri(url_target);
                    ret_string = Uri.UnescapeDataString(real_url.ToString());
                    ret_string = ret_string.Replace('/', '\\');
                }
                else
                {
                    ret_string = path;
                }

                return ret_string;
            }
            catch (UriFormatException a)
            {
                // Each caught failure shows a message and returns the input path unchanged.
                System.Windows.Forms.MessageBox.Show("Error パスのフォーマットがおかしい" + a);
                return path;
            }
            catch (ArithmeticException a)
            {
                System.Windows.Forms.MessageBox.Show("Error 変換で失敗" + a);
                return path;
            }
            catch (ArgumentNullException a)
            {
                System.Windows.Forms.MessageBox.Show("Error 空のパスが指定された" + a);
                return path;
            }
            catch (InvalidOperationException a)
            {
                System.Windows.Forms.MessageBox.Show("Error 相対パスがうまく指定できないので絶対パスにした" + a);
                return path;
            }
        }
    }
}
