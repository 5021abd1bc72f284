/*
 * Drives cKS_CTRL on two grids inside a shown form through new, save, open, close, row deletion,
 * path type changes, failed file access, last-path saving and the check run. xUnit builds a fresh
 * instance per test, so each test gets its own temporary folder with a sub folder, and the
 * constructor leaves the model in the closed, folder-only state. cKS_MODEL is static and the
 * working directory is shared, so the assembly turns parallel runs off. A timer closes and counts
 * every other open form so message boxes cannot block a test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KS_DRC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SCTop.Tests
{
    // The jobs of the main window, run through cKS_CTRL on two grids laid out as frmSCTop lays them.
    public class ProjectTests : IDisposable
    {
        private readonly Form _form = new Form();
        /// <summary>
        /// Not readonly because the grids are passed by ref, which a readonly field does not allow
        /// outside the constructor.
        /// </summary>
        private DataGridView _dgv1 = new DataGridView();
        private DataGridView _dgv2 = new DataGridView();
        private readonly cKS_CTRL _ctrl = new cKS_CTRL();
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, which a message box's own modal loop keeps
        /// pumping, so it can close that box.
        /// </summary>
        private readonly Timer _closer = new Timer { Interval = 100 };
        /// <summary>
        /// Counts closed forms; tests assert 0 where no step may report an error.
        /// </summary>
        private int _boxes;

        public ProjectTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "sub"));
            var split = new SplitContainer();
            split.Panel1.Controls.Add(_dgv1);
            split.Panel2.Controls.Add(_dgv2);
            _form.Controls.Add(split);
            _form.Show();
            // Closes each message box a step shows and counts it, so the test goes on.
            _closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != _form).ToList()) { f.Close(); _boxes++; } };
            _closer.Start();
            // A path ending in a separator names a folder with no project file; titles later print
            // it with a backslash.
            cKS_MODEL.SetPrjPath(_dir + "/");
            _ctrl.InitDGV(ref _dgv1, ref _dgv2);
            _ctrl.Hyoji_ClosePRJ(ref _dgv1, ref _dgv2);
        }

        public void Dispose()
        {
            _closer.Dispose();
            _form.Dispose();
            Directory.Delete(_dir, true);
        }

        private string Cell(DataGridView dgv, int row, int col) { return (string)dgv.Rows[row].Cells[col].Value; }
        private string Cell(int row, cSCC.iDGV1 col) { return Cell(_dgv1, row, (int)col); }

        // What SET does for each file picked on the new row, without the file dialog.
        private void AddFile(string file)
        {
            File.WriteAllText(file, "");
            // AddRow1 is non-public, so a rename breaks this helper only at run time.
            typeof(cKS_CTRL).GetMethod("AddRow1", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_ctrl, new object[] { _dgv1, file });
        }

        // A new project with the given files, saved as p.schkprj and opened again.
        private string SavedProject(params string[] names)
        {
            _ctrl.Hyoji_NewPRJ(ref _dgv1, ref _dgv2);
            foreach (string n in names) { AddFile(Path.Combine(_dir, n)); }
            // Left as a real SET would leave it before saving.
            _dgv1.CurrentCell = _dgv1.Rows[_dgv1.RowCount - 1].Cells[(int)cSCC.iDGV1.Set];
            string prj = Path.Combine(_dir, "p.schkprj");
            cKS_MODEL.SetPrjPath(prj);
            _ctrl.Hyoji_DGV2File(ref _dgv1, ref _dgv2);
            // Reloads so the grids hold what the file holds.
            _ctrl.Hyoji_File2DGV(ref _dgv1, ref _dgv2);
            return prj;
        }

        [Fact]
        public void NewProjectShowsDefaultParametersUnderNoTitle()
        {
            string title = _ctrl.Hyoji_NewPRJ(ref _dgv1, ref _dgv2);

            // With no file on disk the title shows the folder, not NoTitle.schkprj.
            Assert.Equal("[ ScoutChecker ]  -  " + _dir + "\\", title);
            Assert.Equal(_dir + "\\NoTitle.schkprj", cKS_MODEL.PrjPath());
            Assert.False(cKS_MODEL.Flag_ExistPrjFile());
            Assert.True(cKS_MODEL.Flag_Edit());
            Assert.Equal(1, _dgv1.RowCount);
            // One more row than parameters: the grid's new row.
            Assert.Equal(cSCC.cPrjParam.Count + 1, _dgv2.RowCount);
            for (int i = 0; i < cSCC.cPrjParam.Count; i++)
            {
                Assert.Equal(cSCC.cPrjParam[i][0], Cell(_dgv2, i, 0));
                Assert.Equal(cSCC.cPrjParam[i][1], Cell(_dgv2, i, 1));
            }
        }

        [Fact]
        public void SavedProjectOpensWithItsFilesAndParameters()
        {
            _ctrl.Hyoji_NewPRJ(ref _dgv1, ref _dgv2);
            AddFile(Path.Combine(_dir, "a.net"));
            AddFile(Path.Combine(_dir, "sub", "b.bom"));
            // Only row 0 gets a file type; row 1 reads back as NON.
            _dgv1.Rows[0].Cells[(int)cSCC.iDGV1.FileType].Value = "NET";
            _dgv1.Rows[1].Cells[(int)cSCC.iDGV1.Symbol].Value = "BOM1";
            _dgv2.Rows[0].Cells[1].Value = "vi";
            // SET leaves the current cell on the new row.
            _dgv1.CurrentCell = _dgv1.Rows[2].Cells[(int)cSCC.iDGV1.Set];
            string prj = Path.Combine(_dir, "p.schkprj");
            cKS_MODEL.SetPrjPath(prj);

            Assert.Equal("[ ScoutChecker ]  -  " + prj, _ctrl.Hyoji_DGV2File(ref _dgv1, ref _dgv2));
            // Two file rows plus the new row.
            Assert.Equal(3, _dgv1.RowCount);
            Assert.False(cKS_MODEL.Flag_Edit());

            _ctrl.Hyoji_ClosePRJ(ref _dgv1, ref _dgv2);
            cKS_MODEL.SetPrjPath(prj);
            Assert.Equal("[ ScoutChecker ]  -  " + prj, _ctrl.Hyoji_File2DGV(ref _dgv1, ref _dgv2));

            Assert.Equal(3, _dgv1.RowCount);
            Assert.Equal("a.net", Cell(0, cSCC.iDGV1.FileName));
            Assert.Equal("NET", Cell(0, cSCC.iDGV1.FileType));
            // Files added through AddRow1 come back with the absolute path type and a FilePath
            // ending in a backslash.
            Assert.Equal("絶対", Cell(0, cSCC.iDGV1.PathType));
            Assert.Equal("b.bom", Cell(1, cSCC.iDGV1.FileName));
            Assert.Equal("BOM1", Cell(1, cSCC.iDGV1.Symbol));
            Assert.Equal("NON", Cell(1, cSCC.iDGV1.FileType));
            Assert.Equal(Path.Combine(_dir, "sub") + "\\", Cell(1, cSCC.iDGV1.FilePath));
            Assert.Equal(cSCC.cPrjParam.Count + 1, _dgv2.RowCount);
            Assert.Equal("vi", Cell(_dgv2, 0, 1));
            // Row 2's default value survives the round trip untouched.
            Assert.Equal("Result", Cell(_dgv2, 2, 1));
        }

        [Fact]
        public void CloseEmptiesBothGridsAndKeepsTheFolder()
        {
            SavedProject("a.net");

            string title = _ctrl.Hyoji_ClosePRJ(ref _dgv1, ref _dgv2);

            Assert.Equal("[ ScoutChecker ]  -  " + _dir + "\\", title);
            Assert.Equal(1, _dgv1.RowCount);
            // Only the new row is left in each grid.
            Assert.Equal(1, _dgv2.RowCount);
            Assert.False(cKS_MODEL.Flag_ExistPrjFile());
        }

        [Fact]
        public void DelRemovesTheCurrentRowButNotTheNewRow()
        {
            SavedProject("a.net", "b.bom");
            _dgv1.CurrentCell = _dgv1.Rows[0].Cells[(int)cSCC.iDGV1.Del];

            _ctrl.CellChangeDelButton(ref _dgv1);

            // b.bom moves up to row 0 and the project counts as edited.
            Assert.Equal(2, _dgv1.RowCount);
            Assert.Equal("b.bom", Cell(0, cSCC.iDGV1.FileName));
            Assert.True(cKS_MODEL.Flag_Edit());

            // Del on the new row removes nothing.
            _dgv1.CurrentCell = _dgv1.Rows[1].Cells[(int)cSCC.iDGV1.Del];
            _ctrl.CellChangeDelButton(ref _dgv1);
            Assert.Equal(2, _dgv1.RowCount);

            _dgv1.CurrentCell = _dgv1.Rows[0].Cells[(int)cSCC.iDGV1.Del];
            _ctrl.CellChangeDelButton(ref _dgv1);
            // The second call finds only the new row and leaves it.
            _ctrl.CellChangeDelButton(ref _dgv1);
            Assert.Equal(1, _dgv1.RowCount);
        }

        [Fact]
        public void PathTypeConvertsToRelativeAndBack()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "my sub"));
            // The folder name has a space; the relative form keeps it as it is.
            SavedProject("my sub/c.etc", "d.net");

            SetPathType(0, "相対");
            // The relative FilePath is the part below the project folder, with a trailing
            // backslash; going back rebuilds the full folder.
            Assert.Equal("my sub\\", Cell(0, cSCC.iDGV1.FilePath));
            Assert.True(cKS_MODEL.Flag_Edit());
            SetPathType(0, "絶対");
            Assert.Equal(_dir + "\\my sub\\", Cell(0, cSCC.iDGV1.FilePath));

            // A file in the project folder itself has an empty relative folder.
            SetPathType(1, "相対");
            Assert.Equal("", Cell(1, cSCC.iDGV1.FilePath));
            // An empty relative folder survives a save and reopen.
            _ctrl.Hyoji_DGV2File(ref _dgv1, ref _dgv2);
            _ctrl.Hyoji_File2DGV(ref _dgv1, ref _dgv2);
            Assert.Equal(3, _dgv1.RowCount);
            Assert.Equal("d.net", Cell(1, cSCC.iDGV1.FileName));
            Assert.Equal("相対", Cell(1, cSCC.iDGV1.PathType));
            SetPathType(1, "絶対");
            Assert.Equal(_dir + "\\", Cell(1, cSCC.iDGV1.FilePath));
            // No conversion or reload here may show a message box.
            Assert.Equal(0, _boxes);
        }

        // What picking a path type in the row's combo box does.
        private void SetPathType(int row, string type)
        {
            // Sets Value directly, as the form's CommitEdit would, before the conversion reads it.
            _dgv1.CurrentCell = _dgv1.Rows[row].Cells[(int)cSCC.iDGV1.PathType];
            _dgv1.CurrentCell.Value = type;
            _ctrl.CellChangePathType(ref _dgv1);
        }

        [Fact]
        public void FailedOpenOrSaveIsShownAndNotTakenAsDone()
        {
            SavedProject("a.net");
            cKS_MODEL.SetPrjPath(Path.Combine(_dir, "none.schkprj"));
            // Opening a missing file returns an empty title and shows one box.
            Assert.Equal("", _ctrl.Hyoji_File2DGV(ref _dgv1, ref _dgv2));
            Assert.Equal(1, _boxes);

            _dgv1.CurrentCell = _dgv1.Rows[0].Cells[(int)cSCC.iDGV1.Del];
            // Deleting a row sets the edit flag so the failed save can be seen not to clear it.
            _ctrl.CellChangeDelButton(ref _dgv1);
            // The folder none does not exist, so the write fails.
            cKS_MODEL.SetPrjPath(Path.Combine(_dir, "none", "p.schkprj"));
            Assert.Equal("", _ctrl.Hyoji_DGV2File(ref _dgv1, ref _dgv2));
            Assert.Equal(2, _boxes);
            Assert.True(cKS_MODEL.Flag_Edit());
        }

        [Fact]
        public void FormClosedSavesTheLastPathForTheNextStart()
        {
            string prj = SavedProject();
            cKS_MODEL.FormClosed();
            // Reload rereads the stored value, so this checks the value was saved and not only set
            // in memory.
            Settings1.Default.Reload();
            Assert.Equal(prj, Settings1.Default.LastPath_PRJ);

            _ctrl.Hyoji_ClosePRJ(ref _dgv1, ref _dgv2);
            cKS_MODEL.FormClosed();
            Settings1.Default.Reload();
            // After Close the folder path, with its backslash, is what is kept.
            Assert.Equal(_dir + "\\", Settings1.Default.LastPath_PRJ);
        }

        [Fact]
        public void CheckRunsEveryStageAndStopsAtTheFirstFailure()
        {
            string prj = SavedProject("a.net");
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Five folders up from the test's base directory; SetAppPath then gets SCTop.exe in
            // the stubs folder there.
            for (int i = 0; i < 5; i++) { root = Path.GetDirectoryName(root.TrimEnd('/')); }
            cKS_MODEL.SetAppPath(Path.Combine(root, "stubs", "SCTop.exe"));

            Assert.Equal("", _ctrl.RunSCT("x"));
            // Each stage in cSCT.cBL reports Passed after a full run.
            Assert.All(cSCT.cBL, m => Assert.True(m.Passed()));

            File.Delete(prj);
            Assert.Equal("PrepBackUp", _ctrl.RunSCT("x"));
            // With the project file gone the run stops at PrepBackUp and no stage counts as
            // passed.
            Assert.All(cSCT.cBL, m => Assert.False(m.Passed()));

            cKS_MODEL.SetAppPath(Path.Combine(_dir, "SCTop.exe"));
            // With the application path in the temporary folder it also stops at PrepBackUp.
            Assert.Equal("PrepBackUp", _ctrl.RunSCT("x"));
        }
    }
}
