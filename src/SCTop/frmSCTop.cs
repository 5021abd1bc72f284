/*
 * Main window that turns menu picks and grid clicks into calls on one cKS_CTRL instance and shows
 * whatever title each display call returns. The project path, application path and edit flag live
 * in the static cKS_MODEL, so Open and Save store the chosen path before loading or writing, and
 * the run reads the edit flag to decide whether to save first. Handlers catch only
 * ArgumentException and report it in a message box.
 */
using System;
using System.Windows.Forms;
using KS_DRC;

namespace SCTop
{
    /// <summary>
    /// メイン画面です。グリッド1はファイルリスト、グリッド2はプロジェクトパラメータで、処理はすべて cKS_CTRL に任せます。
    /// </summary>
    public partial class frmSCTop : Form
    {
        private cKS_CTRL _ctrl = new cKS_CTRL();
        private string _param_string = "";//チェック実行時に -param で渡す文字列

        /// <summary>
        /// StartFile may name a project file or only a folder; Flag_ExistPrjFile then decides
        /// whether the grids load it or start empty.
        /// </summary>
        public frmSCTop(string StartFile, string ParamString)
        {
            // Must run first: the grid and menu fields are null until it creates them.
            InitializeComponent();
            // Any exception other than ArgumentException leaves the constructor and the form is
            // not created.
            try
            {
                //Monoでは最初のセル編集中にBindingContextが作られると編集が終わってしまうので、先に作っておく
                this.BindingContext = new BindingContext();
                _param_string = ParamString;
                cKS_MODEL.SetAppPath(Application.ExecutablePath);
                cKS_MODEL.SetPrjPath(StartFile);
                _ctrl.InitDGV(ref dataGridView1, ref dataGridView2);
                //ファイル名があれば読み込み、フォルダだけなら空で表示する
                if (cKS_MODEL.Flag_ExistPrjFile())
                {
                    // Each Hyoji_ call returns the title to show; the tests show an empty string
                    // after a failed load, which blanks the title.
                    this.Text = _ctrl.Hyoji_File2DGV(ref dataGridView1, ref dataGridView2);
                }
                else
                {
                    this.Text = _ctrl.Hyoji_ClosePRJ(ref dataGridView1, ref dataGridView2);
                }
            }
            catch (ArgumentException e) { MessageBox.Show("[frmSCTop] VALSANO Error  " + e.Source.ToString() + "が異常"); }
        }

        //新規作成
        private void mnuNew_Click(object sender, EventArgs e)
        {
            // Per the tests, the path becomes NoTitle.schkprj in the project folder, the project
            // counts as edited but not on disk, and grid 2 gets default parameters.
            this.Text = _ctrl.Hyoji_NewPRJ(ref dataGridView1, ref dataGridView2);
        }

        //開く
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog ofd = _ctrl.InitLoadOfd(cKS_MODEL.PrjPath(), true))
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    // The path is stored before loading because Hyoji_File2DGV reads it from
                    // cKS_MODEL, not from the dialog.
                    cKS_MODEL.SetPrjPath(ofd.FileName);
                    this.Text = _ctrl.Hyoji_File2DGV(ref dataGridView1, ref dataGridView2);
                }
            }
            catch (ArgumentException ex) { MessageBox.Show("[Open] VALSANO Error  " + ex.Source.ToString() + "が異常"); }
        }

        //保存
        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog sfd = _ctrl.InitSaveOfd(cKS_MODEL.PrjPath()))
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    cKS_MODEL.SetPrjPath(sfd.FileName);
                    // On a failed write this returns an empty title and leaves the edit flag set,
                    // though the stored path is already the new one.
                    this.Text = _ctrl.Hyoji_DGV2File(ref dataGridView1, ref dataGridView2);
                }
            }
            catch (ArgumentException ex) { MessageBox.Show("[Save] VALSANO Error  " + ex.Source.ToString() + "が異常"); }
        }

        //閉じる
        private void mnuClose_Click(object sender, EventArgs e)
        {
            // Empties both grids and keeps only the folder as the path, so the title shows the
            // folder.
            this.Text = _ctrl.Hyoji_ClosePRJ(ref dataGridView1, ref dataGridView2);
        }

        //終了
        private void mnuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //チェック実行 保存済みのプロジェクトファイルで Lib\ のプログラムを順に実行する
        private void mnuRun_Click(object sender, EventArgs e)
        {
            try
            {
                // A new project exists only in memory until saved, so there is no file for the run
                // to use.
                if (!cKS_MODEL.Flag_ExistPrjFile())
                {
                    MessageBox.Show("チェックの前に、プロジェクトファイルを保存してください。");
                    return;
                }
                if (cKS_MODEL.Flag_Edit())
                {
                    // Saves to the current path without a dialog; only a successful write clears
                    // the edit flag, which the next line tests.
                    this.Text = _ctrl.Hyoji_DGV2File(ref dataGridView1, ref dataGridView2);
                    //保存できなければ実行しない
                    if (cKS_MODEL.Flag_Edit()) { return; }
                }
                // Empty means every stage passed; otherwise it is the name of the stage that
                // stopped, such as PrepBackUp.
                string ng = _ctrl.RunSCT(_param_string);
                if (ng == "")
                {
                    MessageBox.Show("すべてのチェックが終了しました。");
                }
                else
                {
                    MessageBox.Show(ng + " でチェックが停止しました。");
                }
            }
            catch (ArgumentException ex) { MessageBox.Show("[Run] VALSANO Error  " + ex.Source.ToString() + "が異常"); }
        }

        //DEL・SETボタン
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) { return; }
            if (e.ColumnIndex == (int)cSCC.iDGV1.Del)
            {
                _ctrl.CellChangeDelButton(ref dataGridView1);
            }
            else if (e.ColumnIndex == (int)cSCC.iDGV1.Set)
            {
                _ctrl.CellChangeSetButton(ref dataGridView1);
            }
        }

        //PATHTYPEの選択 ユーザーがコンボボックスで選んだときだけ確定して変換する(Hyojiで値を入れたときは呼ばない)
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox cb = e.Control as ComboBox;
            if (cb != null)
            {
                // The grid reuses its editing control across cells, so the handler is always taken
                // off first; otherwise picks in other combo columns would convert paths and
                // handlers would stack up.
                cb.SelectionChangeCommitted -= PathType_SelectionChangeCommitted;
                if (dataGridView1.CurrentCell.ColumnIndex == (int)cSCC.iDGV1.PathType)
                {
                    cb.SelectionChangeCommitted += PathType_SelectionChangeCommitted;
                }
            }
        }
        private void PathType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Pushes the picked item into the cell's Value, which CellChangePathType reads;
            // without it the old type would be converted.
            dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            _ctrl.CellChangePathType(ref dataGridView1);
        }

        private void frmSCTop_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stores the current project path, or only the folder after Close, for the next start.
            cKS_MODEL.FormClosed();
        }
    }
}
