/*
 * Drives the shop and group pages and their dialogs as a user would, each test on its own settings
 * and database made by Page and guarded by DataFileGuard. Answering runs an action while a timer
 * answers every modal dialog it opens. The program's own dialogs take the given answers in the
 * order they appear, including dialogs opened from inside an answer. Message, question and file
 * boxes are accepted or closed, and their titles are collected for assertions. TwoShops and Unit
 * build the seed data and the unit-dialog answer that the tests share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Configurations;
using DrabeTo;
using PeCoGraphDataBusinessLayer;
using Xunit;

namespace Tests
{
    /// <summary>The configuration screens (shops, units, variables, groups) driven as a user does, their dialogs answered in turn.</summary>
    public class ConfigScreensTests
    {
        /// <summary>
        /// Searches the whole control tree by name and takes the first match; with no match, the
        /// [0] throws.
        /// </summary>
        static T C<T>(Control parent, string name) where T : Control { return (T)parent.Controls.Find(name, true)[0]; }

        static void Click(Control parent, string name) { C<Button>(parent, name).PerformClick(); }

        /// <summary>
        /// Returns the first column of the first row whose Nombre equals name, which is the row's
        /// id in these tables.
        /// </summary>
        static int Id(DataTable t, string name) { return Convert.ToInt32(t.Select("Nombre = '" + name + "'")[0][0]); }

        /// <summary>
        /// Sorted, so that assertions do not depend on row order.
        /// </summary>
        static string[] Names(IEnumerable<DataRow> rows) { return rows.Select(r => r["Nombre"].ToString()).OrderBy(n => n).ToArray(); }

        /// <summary>Runs act; each program dialog that opens meanwhile gets the next answer. Other dialogs: a file
        /// dialog gets file, a question Yes, a message is closed; their titles are returned.</summary>
        internal static string Answering(Action act, string file, params Action<Form>[] answers)
        {
            // Counts the ticks on which each modal form has been seen on top.
            var seen = new Dictionary<Form, int>();
            int next = 0;
            string boxes = "";
            // A Windows Forms timer ticks on the UI thread, so while act runs, its ticks are
            // handled only inside the message loops of the modal dialogs that act opens.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // A dialog is answered at its second tick, once its Load has run.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                // Only the topmost modal form is handled, and only on its second tick; every other
                // tick returns.
                if (top == null || (seen[top] = seen.ContainsKey(top) ? seen[top] + 1 : 1) != 2) return;
                // Dialogs defined in the program's own assembly take the next answer.
                if (top.GetType().Assembly == typeof(MainShop).Assembly)
                {
                    // BeginInvoke posts the answer, so it runs from the dialog's own loop after
                    // this tick returns. An answer that opens another dialog has that dialog
                    // answered in turn by the same timer.
                    top.BeginInvoke((Action)(() => answers[next++](top)));
                    return;
                }
                // Any other dialog is a message, question or file box; its title is recorded with
                // a semicolon after it.
                boxes += top.Text + ";";
                // The accepting button is found by its text with the & accelerator mark removed.
                Button yes = top.Controls.OfType<Button>().FirstOrDefault(b => new[] { "Yes", "Open", "Save" }.Contains(b.Text.Replace("&", "")));
                // For an Open or Save box, the empty combo box is taken as the file name box and
                // gets file.
                if (yes != null && yes.Text != "Yes") top.Controls.OfType<ComboBox>().First(c => c.Text == "").Text = file;
                // A box without such a button, a plain message, is closed.
                top.BeginInvoke((Action)(() => { if (yes != null) yes.PerformClick(); else top.Close(); }));
            };
            timer.Start();
            act();
            // act has returned, so no dialog remains to answer.
            timer.Dispose();
            return boxes;
        }

        /// <summary>Settings and a database of the test's own, seeded; the page loaded on a shown form.</summary>
        static PeCoGraphDataBusiness Page(UserControl page, General g, Action<PeCoGraphDataBusiness> seed = null)
        {
            // Each call gets a fresh database file.
            string file = DataBusinessTests.NewFile();
            // Errors appear as boxes, so Answering reports them by title.
            LogMessages.MisarelMessages.MsgError.DisplayMsgbox = true;
            g.DatabaseFile = file;
            g.FilesDirectory = Path.Combine(Path.GetDirectoryName(file), "CountFiles");
            g.Language = "en";
            g.Save();
            // The loaded texts are dropped after the language is saved as English; the box titles
            // these tests expect are English.
            Languages.Language.Messages = null;
            PeCoGraphDataBusiness db = DataBusinessTests.Connect(file);
            if (seed != null) seed(db);
            // As frmMain does: the page is loaded, then placed on the window, which is shown and made anew (ShowInTaskbar).
            page.GetType().GetProperty("DataBusiness").SetValue(page, db);
            page.GetType().GetMethod("LoadControl").Invoke(page, null);
            Form host = new Form();
            page.Dock = DockStyle.Fill;
            host.Controls.Add(page);
            host.Show();
            host.ShowInTaskbar = false;
            return db;
        }

        /// <summary>A shop "Shop1" with unit "Door" (one counter pair, 127.0.0.1:8081) and a count file of 1 Dec 2026; a shop "Shop2".</summary>
        static Action<PeCoGraphDataBusiness> TwoShops(General g)
        {
            return d =>
            {
                // AddShop returns the new shop's id, which the unit takes. The password is stored
                // encoded with the same key that later decodes it.
                int unit = d.AddUnit(d.AddShop("Shop1", "", "Madrid", "", "", "", "", ""), "Door", "peco", LogMessages.Miscellaneous.EncodePassword("pecouser", "PASSWORD_ENCODING_KEY"), false, "", "");
                d.AddIPAddress(unit, "127.0.0.1", "8081", true);
                d.AddCountersNum(unit, 1, false);
                d.AddShop("Shop2", "", "Paris", "", "", "", "", "");
                d.UpdateDataBaseShop();
                // A count file for 1 December 2026 in the Shop1/Door/2026 folder, the day that the
                // unit calendar later marks.
                string day = Path.Combine(g.FilesDirectory, "Shop1", "Door", "2026", "00408C-Door-20261201.csv");
                Directory.CreateDirectory(Path.GetDirectoryName(day));
                File.WriteAllText(day, "x");
            };
        }

        /// <summary>Fills the unit dialog; mode 0 reads the counters from the unit, 1 forces n PeCo pairs, 2 an AxClick unit.</summary>
        static Action<Form> Unit(string name, string ip, int mode, int n)
        {
            // mode is the unit-type combo index and n the number of PeCo pairs; the dialog is then
            // closed with OK.
            return f =>
            {
                C<TextBox>(f, "txtUnitName").Text = name;
                C<TextBox>(f, "txtPrimaryAddr").Text = ip;
                C<TextBox>(f, "txtLocation").Text = "Hall";
                C<ComboBox>(f, "cmbUnitType").SelectedIndex = mode;
                C<NumericUpDown>(f, "nudNumPecos").Value = n;
                Click(f, "btnOK");
            };
        }

        static readonly Action<Form> Cancel = f => Click(f, "btnCancel");

        [Fact]
        public void AShopIsAddedWithAUnitAndAVariableAndRenamedWithItsFolders()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                MainShop shops = new MainShop();
                PeCoGraphDataBusiness db = Page(shops, g);
                string port;
                // A counting unit started for the test answers on port with user peco and password
                // pecouser, so mode 0 can read its counters.
                CountingUnit.Unit stand = TestFolder.StartUnit(out port, "peco", "pecouser");
                // The first answer serves the new-shop dialog. Its clicks open the unit and
                // variable dialogs, which take the second and third answers.
                string boxes = Answering(() => shops.LoadDialogEdit(0), null,
                    // The shop is stored (with its folder) under a first name when its unit is added.
                    f => { C<TextBox>(f, "txtShopName").Text = "Shop0"; Click(f, "btnNewUnit"); C<TextBox>(f, "txtShopName").Text = "Shop1"; Click(f, "btnNewVariable"); Click(f, "btnOK"); },
                    Unit("Door", "127.0.0.1:" + port, 0, 1),
                    f => { C<TextBox>(f, "txtVariableName").Text = "Entries"; C<CheckBox>(f, "chkInCounters").Checked = true; Click(f, "btnOK"); });
                int shop = Id(db.GetShopsDataView().Table, "Shop1");
                int unit = Convert.ToInt32(db.GetUnitsShop(shop)[0]["IdEquipo"]);
                DataRow ip = db.GetIpsUnit(unit)[0];
                stand.Stop();
                // No box appeared. The unit read two counters and stored its address, port,
                // decoded password and location.
                Assert.Equal(new object[] { "", 2, "127.0.0.1", port, "pecouser", "Hall" },
                    new object[] { boxes, db.GetNumCountersUnit(unit), ip["DireccionIP"], ip["Puerto"], LogMessages.Miscellaneous.DecodePassword(db.GetUnit(unit)["Password"].ToString(), "PASSWORD_ENCODING_KEY"), db.GetUnit(unit)["Location"] });
                // The variable with in-counters ticked holds both In counters of the unit, written
                // as unit.counter.
                Assert.Equal(new[] { "Door.PeCo01In", "Door.PeCo02In" }, db.GetStringCountersVariable(Id(db.GetVariablesShop(shop)[0].Table, "Entries")).Cast<string[]>().Select(a => a[1] + "." + a[2]));

                // Another shop's name is refused; then shop and unit are renamed, and a unit that a variable uses is kept.
                Directory.CreateDirectory(Path.Combine(g.FilesDirectory, "Shop1", "Door", "2026"));
                db.AddShop("Shop2", "", "", "", "", "", "", "");
                // The first OK is refused because Shop2 exists, and deleting Door is refused
                // because Entries uses it: that makes two Invalid data boxes.
                boxes = Answering(() => shops.LoadDialogEdit(shop), null,
                    f => { C<TextBox>(f, "txtShopName").Text = "Shop2"; Click(f, "btnOK"); Click(f, "btnDeleteUnit"); C<TextBox>(f, "txtShopName").Text = "Shop3"; Click(f, "btnEditUnit"); Click(f, "btnOK"); },
                    f => { C<TextBox>(f, "txtUnitName").Text = "Door2"; Click(f, "btnOK"); });
                Assert.Equal("Invalid data;Invalid data;", boxes);
                Assert.Equal(new[] { "Shop2", "Shop3" }, Names(db.GetShopsDataView().Table.Select()));
                Assert.Equal(new[] { "Shop2", "Shop3" }, C<DataGridView>(shops, "dgShops").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nombre"].Value.ToString()).OrderBy(n => n));
                // The shop folder is renamed to Shop3 and the unit folder inside it to Door2,
                // keeping its year folder.
                Assert.Equal(new[] { "Shop3" }, Directory.GetDirectories(g.FilesDirectory).Select(Path.GetFileName));
                Assert.True(Directory.Exists(Path.Combine(g.FilesDirectory, "Shop3", "Door2", "2026")));

                // The confirming question is answered Yes, and Shop3 goes.
                Answering(() => Click(shops, "btnDelete"), null);
                Assert.Equal(new[] { "Shop2" }, Names(db.GetShopsDataView().Table.Select()));
            }
        }

        [Fact]
        public void ACounterOfAnotherUnitIsDeletedFromTheVariable()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                PeCoGraphDataBusiness db = Page(new MainShop(), g, d =>
                {
                    TwoShops(g)(d);
                    int shop1 = Id(d.GetShopsDataView().Table, "Shop1");
                    // Gate has two counter pairs.
                    d.AddCountersNum(d.AddUnit(shop1, "Gate", "peco", "", false, "", ""), 2, false);
                    d.AddVariable(shop1, "Entries", 1, 0, 0, false, false, false, false, false, false, false, -1, -1);
                    d.UpdateDataBaseShop();
                });
                int shop = Id(db.GetShopsDataView().Table, "Shop1"), variable = Id(db.GetVariablesShop(shop)[0].Table, "Entries");
                using (DialogEditVariable dialog = new DialogEditVariable { DataBusiness = db, IdVariable = variable, IdShop = shop })
                {
                    dialog.Show();
                    ComboBox units = C<ComboBox>(dialog, "cbxUnit");
                    Action<string> select = name => units.SelectedIndex = Enumerable.Range(0, units.Items.Count).First(i => units.GetItemText(units.Items[i]) == name);
                    // Ticking Gate's PeCo02In adds it to Entries while Gate is the unit shown.
                    select("Gate");
                    C<CheckBox>(dialog, "chkPeCo02In").Checked = true;
                    // Back on Door, the variable's grid still lists the Gate counter as its first
                    // row, and deleting that row leaves Entries without counters.
                    select("Door");
                    DataGridView grid = C<DataGridView>(dialog, "dgVariableCounters");
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    Click(dialog, "btnDelete");
                }
                Assert.Empty(db.GetStringCountersVariable(variable));
            }
        }

        [Fact]
        public void RatioAndImportedVariablesKeepTheirOperandsLimitsAndZeroAlerts()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                MainShop shops = new MainShop();
                PeCoGraphDataBusiness db = Page(shops, g, d =>
                {
                    TwoShops(g)(d);
                    d.AddVariable(Id(d.GetShopsDataView().Table, "Shop1"), "Entries", 1, 0, 0, false, false, false, false, false, false, false, -1, -1);
                    d.UpdateDataBaseShop();
                });
                int shop = Id(db.GetShopsDataView().Table, "Shop1");
                // The first answer opens two variable dialogs, which the next two answers serve in
                // turn.
                string boxes = Answering(() => shops.LoadDialogEdit(shop), null,
                    f => { Click(f, "btnNewVariable"); Click(f, "btnNewVariable"); Click(f, "btnOK"); },
                    f =>
                    {
                        C<TextBox>(f, "txtVariableName").Text = "Tickets";
                        // Import index 1 is stored as variable type 2, with both limits and the L
                        // and D zero alerts on; M stays off.
                        C<ComboBox>(f, "cbxVariableImport").SelectedIndex = 1;
                        C<CustomUIControls.CheckGroupBox>(f, "grxValidateData").Checked = true;
                        C<NumericUpDown>(f, "nudMaxValue").Value = 900;
                        C<NumericUpDown>(f, "nudMinValue").Value = 5;
                        C<CheckBox>(f, "chkZeroAdviseL").Checked = C<CheckBox>(f, "chkZeroAdviseD").Checked = true;
                        Click(f, "btnOK");
                    },
                    f =>
                    {
                        // Its dividend is new in the same edit.
                        C<TextBox>(f, "txtVariableName").Text = "Conversion";
                        // Index 4 is stored as type 5, with Tickets as VariableA and TotalIn as
                        // VariableB, both looked up by name.
                        C<ComboBox>(f, "cbxVariableImport").SelectedIndex = 4;
                        C<ComboBox>(f, "cbxVariableA").Text = "Tickets";
                        C<ComboBox>(f, "cbxVariableB").Text = "TotalIn";
                        Click(f, "btnOK");
                    });
                Assert.Equal("", boxes);
                DataTable vars = db.GetVariablesShop(shop)[0].Table;
                DataRow ratio = db.GetVariable(Id(vars, "Conversion")), imported = db.GetVariable(Id(vars, "Tickets"));
                Assert.Equal(new object[] { 5, Id(vars, "Tickets"), Id(vars, "TotalIn") }, new[] { ratio["IdTipoVariable"], ratio["VariableA"], ratio["VariableB"] });
                Assert.Equal(new object[] { 2, 900.0, 5.0, true, false, true }, new[] { "IdTipoVariable", "Maximum", "Minimum", "ZeroAdviseL", "ZeroAdviseM", "ZeroAdviseD" }.Select(c => imported[c]));
                // An imported variable gets a name for its external count.
                Assert.NotEqual("", db.GetNameExternalCountVariable(Id(vars, "Tickets")));
            }
        }

        [Fact]
        public void TheVariablesTabShowsTheSelectedShopsVariables()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                MainShop shops = new MainShop();
                // With their TotalIn, Shop1 has 5 variables and Shop2 3.
                Page(shops, g, d =>
                {
                    TwoShops(g)(d);
                    // V0 to V3 go to Shop1, and V4 and V5 to Shop2.
                    for (int i = 0; i < 6; i++)
                        d.AddVariable(Id(d.GetShopsDataView().Table, i < 4 ? "Shop1" : "Shop2"), "V" + i, 1, 0, 0, false, false, false, false, false, false, false, -1, -1);
                    d.UpdateDataBaseShop();
                });
                DataGridView vars = C<DataGridView>(shops, "dgVariables");
                // Tab 2 holds the variables grid.
                C<TabControl>(shops, "tbcShop").SelectedIndex = 2;
                // Row 4 is the last of Shop1's five rows. Shop2 has only three, and switching shop
                // with that row selected shows no box.
                LogMessages.Miscellaneous.SelectRowDataGrid(vars, 4);
                Assert.Equal("", Answering(() => LogMessages.Miscellaneous.SelectRowDataGrid(C<DataGridView>(shops, "dgShops"), 1), null));
                // Only the newly selected shop's variables are listed.
                Assert.Equal(new[] { "TotalIn", "V4", "V5" }, vars.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Nombre"].Value.ToString()).OrderBy(n => n));
            }
        }

        [Fact]
        public void TheClickTotalsStayWhileAnAxClickUnitIsInTheShop()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                MainShop shops = new MainShop();
                PeCoGraphDataBusiness db = Page(shops, g);
                string totals = "";
                Action note = () => totals += string.Join(",", Names(db.GetVariablesShop(Id(db.GetShopsDataView().Table, "Shop1")))) + ";";
                // The shop dialog comes first, then the two unit dialogs in the order btnNewUnit
                // opens them: Cam of type index 2, AxClick, then Door.
                Answering(() => shops.LoadDialogEdit(0), null,
                    f =>
                    {
                        C<TextBox>(f, "txtShopName").Text = "Shop1";
                        Click(f, "btnNewUnit");
                        Click(f, "btnNewUnit");
                        note();
                        Click(f, "btnDeleteUnit");
                        note();
                        Click(f, "btnDeleteUnit");
                        note();
                        Click(f, "btnOK");
                    },
                    Unit("Cam", "127.0.0.1", 2, 1), Unit("Door", "127.0.0.2", 1, 1));
                // With both units, and after the first delete, the three totals are there; after
                // the second delete only TotalIn remains.
                Assert.Equal("TotalClicks,TotalIn,TotalRatio;TotalClicks,TotalIn,TotalRatio;TotalIn;", totals);
            }
        }

        [Fact]
        public void AGroupSavedWithAShopMovedInAnotherOutAndNotesRewritesTheScheduledDownloadsBatchFileAndIsDeleted()
        {
            // This guard and the two after it cover the settings file and the two .pgt files,
            // which the group save can rewrite.
            using (new DataFileGuard(General.FileName))
            using (new DataFileGuard("counterget_at.pgt"))
            using (new DataFileGuard("TaskCounterGet_at.pgt"))
            {
                General g = new General();
                MainGroup groups = new MainGroup();
                PeCoGraphDataBusiness db = Page(groups, g, d =>
                {
                    TwoShops(g)(d);
                    d.AddGroup("G1", "");
                    d.UpdateDataBaseGroup();
                    // The schedule targets item type 1; the item itself, G1, is set once G1 has an
                    // id.
                    d.UpdateParameter("DownloadScheduleItemType", "1");
                    d.AddShopGroup(Id(d.GetGroupsDataView().Table, "G1"), Id(d.GetShopsDataView().Table, "Shop2"));
                    d.UpdateDataBaseGroup();
                    d.UpdateParameter("DownloadScheduleItem", Id(d.GetGroupsDataView().Table, "G1").ToString());
                    d.UpdateParameter("DownloadScheduleType", "1");
                });
                // In the group dialog: add notes, remove Shop2, add the first of all shops
                // (Shop1), then OK.
                Answering(() => Click(groups, "btnEdit"), null,
                    f => { C<TextBox>(f, "txtGroupComments").Text = "notes"; Click(f, "btnDelete"); C<ListBox>(f, "lbxAllShops").ClearSelected(); C<ListBox>(f, "lbxAllShops").SelectedIndex = 0; Click(f, "btnAdd"); Click(f, "btnOK"); });
                int group = Id(db.GetGroupsDataView().Table, "G1");
                Assert.Equal(new object[] { "notes", "Shop1" }, new[] { db.GetGroup(group)["Descripcion"], db.GetShopsGroup(group).Single()["Nombre"] });
                // Saving the scheduled group rewrites the download file; it starts with Shop1's
                // unit Door, giving address, shop, unit, id, user and the decoded password.
                Assert.StartsWith("/s:127.0.0.1:8081 /pn:Shop1 /sn:Door /id:1 /u:peco /p:pecouser ", File.ReadAllText(Path.Combine(LogMessages.Miscellaneous.DataPath(), "counterget_at.pgt")));
                // The question titled Group is answered Yes, and G1 is deleted.
                Assert.Equal("Group;", Answering(() => Click(groups, "btnDelete"), null));
                Assert.Empty(db.GetGroupsDataView().Table.Select("Nombre = 'G1'"));
                // A new group that sorts before the other one is saved without an error box.
                Assert.Equal("", Answering(() => { Click(groups, "btnNew"); Click(groups, "btnNew"); }, null,
                    f => { C<TextBox>(f, "txtGroupName").Text = "G2"; Click(f, "btnOK"); }, f => { C<TextBox>(f, "txtGroupName").Text = "G0"; Click(f, "btnOK"); }));
            }
        }

        [Fact]
        public void TheShopsPageShowsItsColumnsSearchesFiltersAndSavesACommentInPlace()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                MainShop shops = new MainShop();
                PeCoGraphDataBusiness db = Page(shops, g, TwoShops(g));
                DataGridView grid = C<DataGridView>(shops, "dgShops");
                // Columns show English headers, and the id column is hidden.
                Assert.Equal(new object[] { "Name", false }, new object[] { grid.Columns["Nombre"].HeaderText, grid.Columns["IdTienda"].Visible });
                // Among the seeded values Par matches only Shop2's city, Paris, so the search
                // selects that row.
                C<ComboBox>(shops, "cbxField").SelectedIndex = 7;
                C<TextBox>(shops, "txtkey").Text = "Par";
                Click(shops, "btnSearch");
                Assert.Equal("Shop2", grid.SelectedRows[0].Cells["Nombre"].Value);
                // Filter keeps only the matching rows, and no filter restores both.
                Click(shops, "btnFilter");
                Assert.Equal(1, grid.Rows.Count);
                Click(shops, "btnNoFilter");
                Assert.Equal(2, grid.Rows.Count);
                TextBox comments = C<TextBox>(shops, "txtShopComments");
                // OnEnter and OnLeave are protected, so they are called by reflection in place of
                // a focus change; the comment is saved on leave.
                typeof(Control).GetMethod("OnEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(comments, new object[] { EventArgs.Empty });
                comments.Text = "two doors";
                typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(comments, new object[] { EventArgs.Empty });
                Assert.Equal("two doors", db.GetShop(Id(db.GetShopsDataView().Table, "Shop1"))["Comentarios"]);
            }
        }

        [Fact]
        public void AUnitsDayIsClonedToAnotherDateAndDeleted()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                MainShop shops = new MainShop();
                Page(shops, g, TwoShops(g));
                string dir = Path.Combine(g.FilesDirectory, "Shop1", "Door", "2026");
                // Tab 1 holds the units, whose password column is hidden.
                C<TabControl>(shops, "tbcShop").SelectedIndex = 1;
                Assert.False(C<DataGridView>(shops, "dgUnits").Columns["Password"].Visible);
                var days = C<ZensaNor.Calendar>(shops, "calUnitData");
                // The day of the one count file is marked.
                Assert.Equal(new[] { new DateTime(2026, 12, 1) }, days.MarkDays);
                C<RadioButton>(shops, "radClone").Checked = true;
                // The target day's calendar shows in its group box.
                var to = C<ZensaNor.Calendar>(shops, "calCloneTo");
                Assert.Equal(to.Parent.PointToScreen(to.Location), to.PointToScreen(System.Drawing.Point.Empty));
                days.SelectedDate = new DateTime(2026, 12, 1);
                C<ZensaNor.Calendar>(shops, "calCloneTo").SelectedDate = new DateTime(2026, 12, 3);
                // Copying asks a question titled Copy day, answered Yes.
                Assert.Equal("Copy day;", Answering(() => Click(shops, "btnCloneOrDel"), null));
                C<RadioButton>(shops, "radRemove").Checked = true;
                days.SelectedDate = new DateTime(2026, 12, 1);
                Assert.Equal("Delete day;", Answering(() => Click(shops, "btnCloneOrDel"), null));
                // The copy keeps the file name's prefix. After 1 December is deleted only the 3
                // December file is left, and the calendar marks follow.
                Assert.Equal(new[] { "00408C-Door-20261203.csv" }, Directory.GetFiles(dir).Select(Path.GetFileName));
                Assert.Equal(new[] { new DateTime(2026, 12, 3) }, days.MarkDays);
            }
        }

        [Fact]
        public void ExportedShopsImportBackWithTheirAddressesAndOnePassword()
        {
            using (new DataFileGuard(General.FileName))
            {
                General g = new General();
                MainShop shops = new MainShop();
                // An address holding the list separator and a comment of two lines are written in quotes.
                PeCoGraphDataBusiness db = Page(shops, g, d => { TwoShops(g)(d); d.UpdateShop(Id(d.GetShopsDataView().Table, "Shop1"), "Shop1", "Main St, 5", "Madrid", "", "", "", "Two\nlines", ""); d.AddIPAddress(Id(d.GetUnitsDataView().Table, "Door"), "127.0.0.2", "", false); d.UpdateDataBaseShop(); });
                string csv = Path.Combine(Path.GetDirectoryName(g.FilesDirectory), "shops.csv");
                // The save box gets the csv path.
                Answering(() => Click(shops, "btnExport"), csv);
                // Each address of Door gives its own record: the primary one marked Yes, the
                // second, without port, marked No. Quoted fields hold the comma and the line
                // break, so each record reads as two lines.
                Assert.Equal(new[] { ",Shop1,\"Main St, 5\",Madrid,,,,\"Two", "lines\",Door,peco,127.0.0.1:8081,Yes,,,", ",Shop1,\"Main St, 5\",Madrid,,,,\"Two", "lines\",Door,peco,127.0.0.2,No,,," }, File.ReadAllLines(csv).Skip(1));

                // A new page on a new, empty database, with the same settings.
                shops = new MainShop();
                db = Page(shops, g);
                // Import shows two boxes, titled Import premises and Password, and the open box
                // gets the same csv.
                Assert.Equal("Import premises;Password;", Answering(() => Click(shops, "btnImport"), csv));
                int unit = Id(db.GetUnitsDataView().Table, "Door");
                // Both addresses come back with their port and primary flag.
                Assert.Equal(new[] { "127.0.0.1:8081:True", "127.0.0.2::False" }, db.GetIpsUnit(unit).Select(r => r["DireccionIP"] + ":" + r["Puerto"] + ":" + r["Primaria"]));
                DataRow shop = db.GetShop(Id(db.GetShopsDataView().Table, "Shop1"));
                // Address, city and comment return unchanged, and the password decodes to
                // pecouser.
                Assert.Equal(new object[] { "Main St, 5", "Madrid", "Two\nlines", "pecouser" }, new[] { shop["Direccion"], shop["Ciudad"], shop["Comentarios"], LogMessages.Miscellaneous.DecodePassword(db.GetUnit(unit)["Password"].ToString(), "PASSWORD_ENCODING_KEY") });
            }
        }
    }
}
