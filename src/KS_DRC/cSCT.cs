/*
 * Lists the external check programs in the order RunSCT launches them and records which passed in
 * the current run; each entry keeps its folder relative to the application folder, its program
 * name with and without extension and a description.
 */
using System.Collections.Generic;

namespace KS_DRC
{
    public class cSCT
    {
        /// <summary>
        /// Called at the start of each run so pass flags from an earlier run do not carry over.
        /// </summary>
        public static void ResetPassed()
        {
            foreach (cMods m in cBL)
            {
                m.Passed(false);
            }
        }

        /// <summary>
        /// List order is run order; a program that fails stops the chain, so later entries are not
        /// run.
        /// </summary>
        public static List<cMods> cBL = new List<cMods>()
        {
            new cMods(@"Lib\", @"PrepBackUp.exe", @"PrepBackUp", ""),
            new cMods(@"Lib\", @"PrjF2FL.exe", @"PrjF2FL",""),
            new cMods(@"Lib\", @"PrjF2PPDTBDTM.exe", @"PrjF2PPDTBDTM",""),
            new cMods(@"Lib\", @"NetF2UACA.exe", @"NetF2UACA",""),
            new cMods(@"Lib\", @"EtcF2UACA.exe", @"EtcF2UACA",""),
            new cMods(@"Lib\", @"BomF2UA.exe", @"BomF2UA",""),
            new cMods(@"Lib\", @"PrepAnalysis.exe", @"PrepAnalysis",""),
            new cMods(@"Lib\", @"DB2UA_User.exe", @"DB2UA_User",""),
            new cMods(@"Lib\", @"PinAssign.exe", @"PinAssign",""),
            new cMods(@"Lib\", @"AnalysisPow.exe", @"AnalysisPow",""),
            new cMods(@"Lib\", @"PathSearchPow.exe", @"PathSearchPow",""),
            new cMods(@"Lib\", @"Analysis.exe", @"Analysis",""),
            new cMods(@"Lib\", @"PathSearchSig.exe", @"PathSearchSig",""),
            new cMods(@"Lib\", @"PrepJudge.exe", @"PrepJudge",""),
            new cMods(@"Lib\", @"JudgeObList.exe", @"JudgeObList",""),
            new cMods(@"Lib\", @"HyokaObPow.exe", @"HyokaObPow",""),
            new cMods(@"Lib\", @"PrepResult.exe", @"PrepResult",""),
            new cMods(@"Lib\", @"Judge.exe", @"Judge",""),
            new cMods(@"Lib\", @"OutputResult.exe", @"OutputResult",""),
        };
    }
    public class cMods
    {
        private bool _passed = false;
        private string _dir = "";
        private string _fname = "";//Exeファイル名 拡張子付き
        private string _bname = "";//Exeファイル名 拡張子無し
        private string _description = "";

        public cMods(string dir, string fname, string bname, string description)
        {
            _dir = dir;
            _fname = fname;
            _bname = bname;
            _description = description;
        }
        /// <summary>
        /// Relative program path, e.g. "Lib\" and "PrepBackUp.exe" give "Lib\PrepBackUp.exe";
        /// RunSCT puts the application folder in front.
        /// </summary>
        public string Path()
        {
            return _dir + _fname;
        }
        public string Dir()
        {
            return _dir;
        }
        public string Fname()
        {
            return _fname;
        }
        /// <summary>
        /// Name RunSCT returns when this program fails.
        /// </summary>
        public string Bname()
        {
            return _bname;
        }
        public string Description()
        {
            return _description;
        }
        /// <summary>
        /// Setter and getter share the name; RunSCT sets true only after exit code 0.
        /// </summary>
        public void Passed(bool passed)
        {
            _passed = passed;
        }
        public bool Passed()
        {
            return _passed;
        }
    }
}
