/*
 * Fills a WinForms DataGridView from lists and reads it back. MakeColumns rebuilds the columns
 * from cDGVCol specs, choosing a button, combo box or text box column for each. HyojiDGV_LLString
 * and HyojiDGV_BaseArray call MakeColumns, then add one row per inner list or per key/value pair.
 * DGV2LLString and DGV2BaseArray walk the rows the other way. Errors of the handled kinds are
 * shown in a message box, and the reading methods then return an empty result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;




namespace KS_LIB
{
    class cKS_CTRL_DGV
    {
        public void InitDGV(ref DataGridView dgv)
        {
            try
            {
                dgv.Dock = DockStyle.Fill;
                dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            }
            catch (ArgumentException Asx) { MessageBox.Show("[NewPRJ] VALSANO Error  " + Asx.Source.ToString() + "が異常"); }
        }

       
        /// <summary>
        /// Each inner list gives one pair from its first two items, and further items are ignored.
        /// A list with fewer than two items throws ArgumentOutOfRangeException, which the
        /// ArgumentException catch turns into a message and an empty cBaseArray.
        /// </summary>
        public cBaseArray Default_BaseArray(List<List<string>> param)
        {
            try
            {
                cBaseArray dat = new cBaseArray();
                foreach (var x in param)
                {
                    cBase val = new cBase();
                    val.K = x[0];
                    val.D = x[1];
                    dat.Val.Add(val);
                }
                return dat;
            }
            catch (InvalidOperationException Ioe) { MessageBox.Show("[ClearDGV] VALSANO Error  " + Ioe.Source.ToString() + "が異常"); return new cBaseArray(); }
            catch (ArgumentException Asx) { MessageBox.Show("[ClearDGV] VALSANO Error  " + Asx.Source.ToString() + "が異常"); return new cBaseArray(); }
        }


        public void HyojiDGV_LLString(ref DataGridView dgv, List<cDGVCol> dgvcol, List<List<string>> lls)
        {
            try
            {
                // Columns must exist before rows: adding a row to a grid without columns throws
                // InvalidOperationException, which the catch below reports.
                MakeColumns(ref dgv, dgvcol);
                foreach (var x in lls) { MakeRow_LLString(ref dgv, x); }
            }
            catch (InvalidOperationException Ioe) { MessageBox.Show("[Hyoji] VALSANO Error  " + Ioe.Source.ToString() + "が異常"); }
        }

        public void HyojiDGV_BaseArray(ref DataGridView dgv, List<cDGVCol> dgvcol, cBaseArray ba)
        {
            try
            {
                MakeColumns(ref dgv, dgvcol);
                MakeRow_BaseArray(ref dgv,ba);
            }
            catch (InvalidOperationException Ioe) { MessageBox.Show("[HyojiDGV_BaseArray] VALSANO Error  " + Ioe.Source.ToString() + "が異常"); }
        }


        public cBaseArray DGV2BaseArray(ref DataGridView dgv, int iParam, int iValue)
        {
            // ArgumentOutOfRangeException is caught before ArgumentException because it derives
            // from it, and C# requires the narrower catch to come first.
            try
            {
                cBaseArray ba = new cBaseArray();
                // Stops one short of RowCount, skipping the bottom row, which is the empty new-row
                // placeholder when users may add rows; iParam and iValue are column indexes.
                for (int r1 = 0; r1 < dgv.RowCount - 1; r1++)
                {
                    // A cell that was never filled holds null, which the cast passes through, so
                    // ba.SetValue can receive null.
                    string param = (string)dgv.Rows[r1].Cells[iParam].Value;
                    string value = (string)dgv.Rows[r1].Cells[iValue].Value;
                    ba.SetValue(param, value);
                }
                return ba;
            }
            catch (InvalidOperationException Ioe) { MessageBox.Show("[DGV2BaseArray] VALSANO Error  " + Ioe.Source.ToString() + "がInvalidOperationException異常"); return new cBaseArray(); }
            catch (ArgumentOutOfRangeException aoe) { MessageBox.Show("[DGV2BaseArray] VALSANO Error  " + aoe.Source.ToString() + "がArgumentOutOfRangeException異常"); return new cBaseArray(); }
            catch (ArgumentException aex) { MessageBox.Show("[DGV2BaseArray] VALSANO Error  " + aex.Source.ToString() + "がArgumentException異常"); return new cBaseArray(); }
        }

        public List<List<string>> DGV2LLString(ref DataGridView dgv)
        {
            try
            {
                List<List<string>> lls = new List<List<string>>();
                for (int r1 = 0; r1 < dgv.RowCount - 1; r1++)
                {
                    List<string> ls = new List<string>();
                    // Every column is read, hidden ones included, so each inner list has
                    // ColumnCount items in column order.
                    for (int r2 = 0; r2 < dgv.ColumnCount; r2++)
                    {
                        ls.Add((string)dgv.Rows[r1].Cells[r2].Value);
                    }
                    lls.Add(ls);
                }
                return lls;
            }
            catch (InvalidOperationException Ioe) { MessageBox.Show("[DGV2FL] VALSANO Error  " + Ioe.Source.ToString() + "が異常"); return new List<List<string>>(); }
            catch (ArgumentOutOfRangeException aoe) { MessageBox.Show("[DGV2FL] VALSANO Error  " + aoe.Source.ToString() + "が異常"); return new List<List<string>>(); }
            catch (ArgumentException aex) { MessageBox.Show("[DGV2FL] VALSANO Error  " + aex.Source.ToString() + "が異常"); return new List<List<string>>(); }
        }





        private void MakeRow_LLString(ref DataGridView dgv, List<string> ls)
        {
            // The strings fill the columns left to right by position.
            try { dgv.Rows.Add(ls.ToArray()); }
            catch (ArgumentException Asx) { MessageBox.Show("[MakeRow1] VALSANO Error  " + Asx.Source.ToString() + "が異常"); }
        }

        private void MakeRow_BaseArray(ref DataGridView dgv, cBaseArray ba)
        {
            try{
                // Each pair fills the first three columns with key, value and an empty string.
                foreach (cBase x in ba.Val) { dgv.Rows.Add(x.K, x.D,""); }
            }
            catch (ArgumentException Asx) { MessageBox.Show("[MakeRow2] VALSANO Error  " + Asx.Source.ToString() + "が異常"); }
        }

        /// <summary>
        /// Clears and rebuilds all columns. Each column's Name is the spec's Key, so cells can be
        /// found by key, while the header shows the spec's Name.
        /// </summary>
        public void MakeColumns(ref DataGridView dgv, List<cDGVCol> cols)
        {
            //列の追加中は自動サイズ調整を止め、追加後に元のモードへ戻す
            DataGridViewAutoSizeColumnsMode mode = dgv.AutoSizeColumnsMode;
            try
            {
                dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                //現在セルが新規行にあるままだと、Monoでは列の作り直し後に新規行が戻らない
                dgv.CurrentCell = null;
                dgv.Columns.Clear();
                foreach (var x in cols)
                {
                    // CType holds an iCType value as an int. BTN and LST get their own column
                    // kinds; every other type, including CHK, LNK and DATE, becomes a text box
                    // column.
                    if (x.CType() ==(int)cDGVCol.iCType.BTN)
                    {
                        DataGridViewButtonColumn btnCol = new DataGridViewButtonColumn();
                        btnCol.Name = x.Key();
                        btnCol.HeaderText = x.Name();
                        btnCol.Text = x.Name();
                        btnCol.Visible = x.Visible();
                        dgv.Columns.Add(btnCol);
                    }
                    else if (x.CType() == (int)cDGVCol.iCType.LST)
                    {
                        DataGridViewComboBoxColumn comboCol = new DataGridViewComboBoxColumn();
                        //文字列配列の設定
                        foreach(string s in x.List())
                        {
                            comboCol.Items.Add(s);
                        }
                        comboCol.Name = x.Key();
                        comboCol.HeaderText = x.Name();
                        comboCol.Visible = x.Visible();
                        dgv.Columns.Add(comboCol);
                    }
                    else
                    {
                        DataGridViewTextBoxColumn textCol = new DataGridViewTextBoxColumn();
                        textCol.Name = x.Key();
                        textCol.HeaderText = x.Name();
                        textCol.Visible = x.Visible();
                        dgv.Columns.Add(textCol);
                    }
                }
            }
            catch (ArgumentException Asx) { MessageBox.Show("VALSANO Error  " + Asx.Source.ToString() + "が異常"); }
            finally { dgv.AutoSizeColumnsMode = mode; }
        }

    }


    /// <summary>
    /// Describes one grid column for MakeColumns: header text, a key used as the column's Name, the
    /// column type as an int, visibility, and combo box choices.
    /// </summary>
    class cDGVCol
    {
        //Type
        public enum iCType
        {
            /// <summary>
            /// Values start at 0, so an unset int type of 0 means NON.
            /// </summary>
            NON,//不明
            ID,//識別ID
            BTN,//ボタン
            TXT,//テキストボックス
            LST,//リストボックス
            CHK,//チェックボックス
            LNK,//リンクボックス
            DATE,//日付
        }


        //private
        private int _ctype = 0;
        private string _name = "";
        private string _key = "";
        private bool _visible = true;
        private List<string> _list = new List<string>();


        //public
        public cDGVCol(string name, string key, int ctype, bool visible, List<string> list)
        {
            SetAll(name, key, ctype, visible, list);
        }

        public string Name() { return _name; }
        public string Key() { return _key; }
        public int CType() { return _ctype; }
        public bool Visible() { return _visible; }
        public List<string> List() { return _list; }
        /// <summary>
        /// Copies another spec's fields; only the list reference is assigned, so both specs share
        /// one list and changes to it show in both.
        /// </summary>
        public void SetAll(cDGVCol dat)
        {
            _name = dat.Name();
            _key = dat.Key();
            _ctype = dat.CType();
            _visible = dat.Visible();
            _list = dat.List();
        }

        public void SetAll(string name, string key, int ctype, bool visible, List<string> list)
        {
            _name = name;
            _key = key;
            _ctype = ctype;
            _visible = visible;
            _list = list;
        }
    }
}
