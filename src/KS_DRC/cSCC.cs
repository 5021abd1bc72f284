/*
 * Static layout tables shared by the controller: column lists of both grids with the enums that
 * index them, the allowed file-type and path-type texts, project file tag strings and the default
 * project parameters used for a new project.
 */
using System.Collections.Generic;
using KS_LIB;

namespace KS_DRC
{
    class cSCC
    {
        /// <summary>
        /// Each value is at once a column position in dgv1, an index into clDGV1 and an index into
        /// each row's string list, so these three orders must stay the same.
        /// </summary>
        public enum iDGV1 { Del = 0, Set = 1, FileType = 2, Symbol = 3, FileName = 4, Format = 5, Description = 6, PathType = 7, FilePath = 8, };
        /// <summary>
        /// Order matches iFType, so sFType[(int)iFType.NON] is "NON", the fallback JudgeFtypeList
        /// returns.
        /// </summary>
        public static List<string> sFType = new List<string> {"NON","NET", "BOM", "PRJ", "ETC", "SYS", "DBS","DB" };
        /// <summary>
        /// These exact texts are what JudgePtypeList produces and CellChangePathType compares with;
        /// order matches iPType ABS, REL.
        /// </summary>
        public static List<string> sPType = new List<string> { "絶対", "相対" };
        /// <summary>
        /// One entry per iDGV1 member in the same order; CType BTN marks the button columns, whose
        /// cell text MakeRow1 fills with the column key.
        /// </summary>
        public static List<cDGVCol> clDGV1 = new List<cDGVCol>{
            new cDGVCol( "DEL", "DEL ", (int)cDGVCol.iCType.BTN, true, new List<string>()),
            new cDGVCol( "SET", "SET", (int)cDGVCol.iCType.BTN, true, new List<string>()),
            new cDGVCol( "FTYPE", "FTYPE", (int)cDGVCol.iCType.LST, true, cSCC.sFType),
            new cDGVCol( "SYMBOL", "SYMBOL", (int)cDGVCol.iCType.TXT, true, new List<string>()),
            new cDGVCol( "FILENAME", "FILENAME", (int)cDGVCol.iCType.TXT, true, new List<string>()),
            new cDGVCol( "FORMAT", "FORMAT", (int)cDGVCol.iCType.TXT, true, new List<string>()),
            new cDGVCol( "DESCRIPTION", "DESCRIPTION", (int)cDGVCol.iCType.TXT, true, new List<string>()),
            new cDGVCol( "PATHTYPE", "PATHTYPE", (int)cDGVCol.iCType.LST, true, cSCC.sPType),
            new cDGVCol( "FILEPATH", "FILEPATH", (int)cDGVCol.iCType.TXT, true, new List<string>()),      
        };
        public enum iFType { NON = 0, NET, BOM, PRJ, ETC, SYS ,DBS, DB };

        public enum iPType { ABS, REL };

        public enum iDGV2 { Param, Value, Description, };
        /// <summary>
        /// Keys come from the iDGV2 names, so the parameter grid's columns are keyed "Param",
        /// "Value" and "Description", the positions Hyoji_DGV2File reads by index.
        /// </summary>
        public static List<cDGVCol> clDGV2 = new List<cDGVCol>{
            new cDGVCol( iDGV2.Param.ToString(), "Param", (int)cDGVCol.iCType.TXT, true, new List<string>()),
            new cDGVCol( iDGV2.Value.ToString(), "Value", (int)cDGVCol.iCType.TXT, true, new List<string>()),
           new cDGVCol( iDGV2.Description.ToString(), "Description", (int)cDGVCol.iCType.TXT, true, new List<string>()),
        };

        public static string token_comment = "[#]";//コメントタグ
        public static string token_filelist = "[+]";//FileListタグ
        public static string token_prjparam = "[$]";//PrjParamタグ
        public static string token_con = "[&]";//接続情報タグ
        public static string token_rule = "[@]";//Ruleタグ
        public static string token_lib = "[>]";//Libタグ

        //Newprj内の様式設定参SC用の行列番号はプログラムのため変更しない
        
        ////以下 汎用セット DETタグ
        public static List<List<string>> cPrjParam = new List<List<string>>()
        {
            new List<string>(){"Editor", "Notepad.exe"},
            new List<string>(){"ResultType", "HTML"},
            new List<string>(){"ResultName", "Result"},
            new List<string>(){"ResultPath", @"Result\"},
            new List<string>(){"SetBOMRowStart", @"4"},
            new List<string>(){"SetBOMColRef", @"1"},
            new List<string>(){"SetBOMColVal", @"4"},
            new List<string>(){"SetBOMColModel", @"5"},
            new List<string>(){"SetBOMColImp", @"7"},
            new List<string>(){"TermRType", @"D Z "},
            new List<string>(){"TermSig", @"POW "},
            new List<string>(){"TermValue", @"U1K "},
            new List<string>(){"MakeObjectList", "TRUE"},
        };
    }
}
