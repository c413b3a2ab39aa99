/*
 * Drives PeCoGraphDataBusiness against real SQLite files made in a fresh test folder. Each test
 * connects as the programs do, makes changes and writes most of them with one of the
 * UpdateDataBase calls, then disconnects and connects again so that every check reads what reached
 * the file. Count opens its own connection to query the file directly, for example to prove that
 * rows are gone. NewFile first installs the version 5.0 model into the data folder, where
 * ConnectDB looks for it to build a missing database. The upgrade and import tests instead put an
 * older layout in place and let ConnectDB convert it, with timers answering the dialogs it opens.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LogMessages;
using Mono.Data.Sqlite;
using PeCoGraphDataBusinessLayer;
using Xunit;

namespace Tests
{
    public class DataBusinessTests
    {
        internal static string NewFile()
        {
            // Errors are not shown as message boxes, so a failure cannot leave the test waiting
            // for a click.
            MisarelMessages.MsgError.DisplayMsgbox = false;
            // The model as DatabaseRecover installs it, where ConnectDB looks for it.
            string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph");
            Directory.CreateDirectory(data);
            // The model is taken from the bin folder two levels above the test output and
            // overwrites any earlier copy.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin", "countergraph model_5_0.mdb"), Path.Combine(data, "countergraph model_5_0.mdb"), true);
            // Only a path inside a new folder is returned; the database file does not exist yet,
            // so Connect builds it from the model.
            return Path.Combine(TestFolder.Make(), "countergraph.mdb");
        }

        /// <summary>Connects as the programs do, closing the message box shown when the file is made from the model.</summary>
        internal static PeCoGraphDataBusiness Connect(string file)
        {
            var db = new PeCoGraphDataBusiness();
            // This WinForms timer ticks while ConnectDB's dialogs run their message loop, closing
            // every open form every 200 ms, because making the file from the model shows a message
            // box.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            timer.Start();
            // The count files folder is a CountFiles folder next to the database file.
            Assert.True(db.ConnectDB(file, Path.Combine(Path.GetDirectoryName(file), "CountFiles"), false));
            timer.Dispose();
            return db;
        }

        /// <summary>
        /// Disconnecting first releases the file, so the new connection sees only what was written
        /// to it.
        /// </summary>
        static PeCoGraphDataBusiness Reconnect(PeCoGraphDataBusiness db, string file)
        {
            Assert.True(db.DisconnectDB());
            return Connect(file);
        }

        static long Count(string file, string sql)
        {
            using (var cn = new SqliteConnection("Data Source=" + file))
            {
                cn.Open();
                // SQLite's count comes back as a 64-bit integer, hence the cast to long.
                return (long)new SqliteCommand(sql, cn).ExecuteScalar();
            }
        }

        static int AddShopWithUnits(PeCoGraphDataBusiness db, string name)
        {
            int shop = db.AddShop(name, "Main St 1", "Town", "", "", "", "", "");
            foreach (string unitName in new[] { "U1", "U2" })
            {
                int unit = db.AddUnit(shop, unitName, "admin", "secret", false, "door", "");
                db.AddIPAddress(unit, "127.0.0.1", unitName == "U1" ? "8080" : "", true);
                // Counter numbers 1 and 2 give each unit the counters PeCo01 and PeCo02, each with
                // an In and an Out side, which is how the checks below name them.
                db.AddCountersNum(unit, 1, false);
                db.AddCountersNum(unit, 2, false);
            }
            // Exits is made with a maximum of 100, which is read back later as the Maximum column.
            int variable = db.AddVariable(shop, "Exits", 1, 100, 0, true, false, false, false, false, false, false, -1, -1);
            // GetUnitsShop(shop)[0] is U1, so Exits gets only the Out counters of the first unit.
            foreach (DataRow counter in db.GetCountersUnit((int)db.GetUnitsShop(shop)[0]["IdEquipo"]).Where(c => c["Nombre"].ToString().EndsWith("Out")))
                db.AddCounterVariable(variable, (int)counter["IdContador"]);
            return shop;
        }

        [Fact]
        public void ANewDatabaseIsMadeFromTheModelWithTheAllGroup()
        {
            string file = NewFile();
            var db = Connect(file);
            db.UpdateNameGroupAll("All");
            db.UpdateDataBaseGroup();
            db = Reconnect(db, file);
            Assert.Equal("All", db.GetGroups().Single()["Nombre"]);
            Assert.Equal(1, Count(file, "SELECT count(*) FROM Grupos WHERE Todos = 1"));
        }

        [Fact]
        public void AShopWithItsUnitsIsSavedReadBackAndDeletedWithAllItsRows()
        {
            string file = NewFile();
            var db = Connect(file);
            db.UpdateNameGroupAll("All");
            db.UpdateDataBaseGroup();
            AddShopWithUnits(db, "Shop");
            // Shops, units, addresses, counters and variables are all written by this one
            // UpdateDataBaseShop call.
            db.UpdateDataBaseShop();

            db = Reconnect(db, file);
            int shop = (int)db.GetShop("Shop")["IdTienda"];
            DataRow[] units = db.GetUnitsShop(shop);
            Assert.Equal(new[] { "U1", "U2" }, units.Select(u => u["Nombre"]));
            int u1 = (int)units[0]["IdEquipo"], u2 = (int)units[1]["IdEquipo"];
            Assert.Equal("127.0.0.1:8080", db.GetUnitIpDefault(u1));
            Assert.Equal("127.0.0.1", db.GetUnitIpDefault(u2));
            Assert.Equal(2, db.GetNumCountersUnit(u2));
            Assert.True(db.ExistShopAndUnit());
            // TotalIn holds the In counters of both units, Exits the Out counters of U1.
            var totalIn = db.GetCountersVariable(db.GetIdVariableShop(shop, "TotalIn")).Cast<DictionaryEntry>().ToDictionary(e => (int)e.Key, e => (int[])e.Value);
            // TotalIn is never added by the test, yet it is expected to exist for the shop, with
            // the same array for U1 and U2.
            Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 0, 0 }, totalIn[u1]);
            Assert.Equal(new[] { 1, 1, 0, 0, 0, 0, 0, 0 }, totalIn[u2]);
            DataView exits = db.GetCountersVariableDataView(db.GetIdVariableShop(shop, "Exits"));
            Assert.Equal(new[] { "U1 PeCo01Out", "U1 PeCo02Out" }, exits.Cast<DataRowView>().Select(r => r["Equipo"] + " " + r["Contador"]));
            Assert.Equal(100.0, db.GetVariable(db.GetIdVariableShop(shop, "Exits"))["Maximum"]);
            // The new shop is expected in the only group, All, although AddShopGroup was never
            // called for it.
            Assert.Equal(1, db.GetShopsGroupDataView((int)db.GetGroups()[0]["IdGrupo"]).Count);

            // One RemoveShop followed by UpdateDataBaseShop is expected to empty every dependent
            // table listed below, down to the group links.
            db.RemoveShop(shop);
            db.UpdateDataBaseShop();
            db = Reconnect(db, file);
            Assert.Empty(db.GetShops());
            foreach (string table in new[] { "Tiendas", "Equipos", "DireccionesIP", "Contadores", "Variables", "ContadoresVariables", "GruposTiendas" })
                Assert.Equal(0, Count(file, "SELECT count(*) FROM " + table));
        }

        [Fact]
        public void GroupsKeepTheirShops()
        {
            string file = NewFile();
            var db = Connect(file);
            AddShopWithUnits(db, "A");
            AddShopWithUnits(db, "B");
            db.UpdateDataBaseShop();
            int a = (int)db.GetShop("A")["IdTienda"], b = (int)db.GetShop("B")["IdTienda"];
            // Groups and their shop links are written by UpdateDataBaseGroup, separately from the
            // shops.
            int group = db.AddGroup("North", "");
            db.AddShopGroup(group, a);
            db.AddShopGroup(group, b);
            db.UpdateDataBaseGroup();

            db = Reconnect(db, file);
            group = (int)db.GetGroups().Single()["IdGrupo"];
            Assert.Equal(new[] { "A", "B" }, db.GetShopsGroup(group).Select(s => s["Nombre"]));
            // Both shops have Exits and TotalIn, yet each name is listed only once for the group.
            Assert.Equal(new[] { "Exits", "TotalIn" }, db.GetVariablesGroup(group).Cast<DataRowView>().Select(r => r[0]));
            // Two shops with two units each give four.
            Assert.Equal(4, db.GetUnitsGroup(group).Count);
            db.RemoveShopGroup(group, a);
            db.UpdateCommentsGroup(group, "only B");
            db.UpdateDataBaseGroup();

            db = Reconnect(db, file);
            Assert.Equal("B", db.GetShopsGroup(group).Single()["Nombre"]);
            // A shop taken out of the group is offered again by GetShopsWithoutGroup.
            Assert.Equal("A", db.GetShopsWithoutGroup(group).Single()["Nombre"]);
            Assert.Equal("only B", db.GetGroup(group)["Descripcion"]);
            db.RemoveGroup(group);
            db.UpdateDataBaseGroup();
            // Removing the group also removes its shop links; a sum of 0 checks both tables at
            // once.
            Assert.Equal(0, Count(file, "SELECT count(*) FROM Grupos") + Count(file, "SELECT count(*) FROM GruposTiendas"));
        }

        [Fact]
        public void ParametersAreWrittenAtOnceAndNeverEmptied()
        {
            string file = NewFile();
            var db = Connect(file);
            // UpdateParameter writes at once, with no UpdateDataBase call; the final empty value
            // leaves the previous value, 4, in place.
            db.UpdateParameter("LastDownloadManualItem", "3");
            db.UpdateParameter("LastDownloadManualItem", "4");
            db.UpdateParameter("LastDownloadManualItem", "");
            db = Reconnect(db, file);
            Assert.Equal("4", db.GetParameter("LastDownloadManualItem"));
        }

        [Fact]
        public void ChartsAreAddedRenamedAndSaved()
        {
            string file = NewFile();
            var db = Connect(file);
            // The two charts differ in name and in a few numbers, among them the one read back as
            // X_Interval_Length, 1 and 7.
            db.AddNewChart("Day", "", 1, "White", "", "Blue", "", "Red", "", "White", "", 8, 0, 0, 0, 0, 0, 1, 0, 0);
            db.AddNewChart("Week", "", 2, "White", "", "Blue", "", "Red", "", "White", "", 8, 0, 0, 0, 0, 0, 7, 0, 0);
            db.UpdateDataBaseCharts();
            // Id 2 is the second chart added, so the ids in the empty model start at 1.
            db.UpdateNameChart(2, "Weeks");
            db.UpdateDataBaseCharts();
            db = Reconnect(db, file);
            Assert.Equal(new[] { "Day", "Weeks" }, db.GetCharts(false).Select(c => c["Name"]));
            Assert.Equal(7, db.GetChart(2)["X_Interval_Length"]);
        }

        [Fact]
        public void AVersion4DatabaseIsUpgradedToTheCurrentOne()
        {
            string file = NewFile();
            // Here the file is copied from the model instead of being made by Connect, so its
            // layout can first be set back to version 4.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin", "countergraph model_5_0.mdb"), file);
            using (var cn = new SqliteConnection("Data Source=" + file))
            {
                cn.Open();
                // Dropping the version 5 columns and setting Version to 4.0 hands ConnectDB an old
                // database to upgrade; the shop Old checks that existing rows survive.
                new SqliteCommand("ALTER TABLE Equipos DROP COLUMN Location; ALTER TABLE Equipos DROP COLUMN UnitType; ALTER TABLE Tiendas DROP COLUMN Formula;" +
                    "UPDATE Parametros SET Valor = '4.0' WHERE Nombre = 'Version'; INSERT INTO Tiendas (Nombre) VALUES ('Old');", cn).ExecuteNonQuery();
            }
            // Connect closes whatever the upgrade shows, and the restored columns are used right
            // away through AddUnit's location and UpdateShop's formula.
            var db = Connect(file);
            int shop = (int)db.GetShop("Old")["IdTienda"];
            db.AddUnit(shop, "U", "admin", "", false, "hall", "PC2");
            db.UpdateShop(shop, "Old", "", "", "", "", "", "", "a+b");
            db.UpdateDataBaseShop();

            db = Reconnect(db, file);
            Assert.Equal("a+b", db.GetShop(shop)["Formula"]);
            Assert.Equal("hall", db.GetUnitsShop(shop).Single()["Location"]);
            // The upgrade is expected to set the stored version to 5.0.
            Assert.Equal(1, Count(file, "SELECT count(*) FROM Parametros WHERE Nombre = 'Version' AND Valor = '5.0'"));
        }

        [Fact]
        public void AnOldProductDatabaseIsImportedThroughTheWizardWithItsCountFolders()
        {
            // Only the new folder is used from NewFile; the database to import lives in the data
            // folder.
            string dir = Path.GetDirectoryName(NewFile());
            // The import renames its new database from the data folder onto the old one: both stay on one file system there.
            string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Counter-Graph", Path.GetFileName(dir) + ".mdb");
            using (var cn = new SqliteConnection("Data Source=" + file))
            {
                cn.Open();
                // Tables in the old layout, holding two nodes in one group and a schedule that
                // names group 1 and the node Door2.
                new SqliteCommand("CREATE TABLE Node (ID, Name, Address, City, ZIP, State, Comment, UserName, Pass, LastDownloadDefine, IpAddr1, IpAddr2, IpAddr3, IpAddrDefault);" +
                    "CREATE TABLE NodeGroup (ID, Name, Comment, AllNodes); CREATE TABLE RNodeGroup_Node (IdNodeGroup, IdNode);" +
                    "CREATE TABLE CalculateCount (ID, IdNode, Name, PeCo1, PeCo2, PeCo3, PeCo4, PeCo5, PeCo6, Imported);" +
                    "CREATE TABLE Schedule (iData, IdNode, IdGroup, NodeManual, GroupManual, DateLastRunManual);" +
                    "INSERT INTO Node VALUES (1, 'Door1', 'Main St 1', 'Town', '', '', '', 'admin', 'x', '', '127.0.0.1:8080', '', '', 1), (2, 'Door2', '', '', '', '', '', 'admin', 'x', '', '127.0.0.2', '', '', 1);" +
                    "INSERT INTO NodeGroup VALUES (1, 'North', '', 0); INSERT INTO RNodeGroup_Node VALUES (1, 1), (1, 2);" +
                    // A calculated count, a plain counter and TotalOut: only the first becomes a variable.
                    "INSERT INTO CalculateCount VALUES (1, 1, 'Visitors', 1, 3, 0, 0, 0, 0, 0), (2, 1, 'PeCo01In', 1, 0, 0, 0, 0, 0, 0), (3, 1, 'TotalOut', 2, 0, 0, 0, 0, 0, 0);" +
                    "INSERT INTO Schedule VALUES (2, 0, 1, 'Door2', '', '2009-01-05')", cn).ExecuteNonQuery();
            }
            // An old-style count folder per node, which the import is expected to move under
            // Premises_ and Unit_ folders.
            Directory.CreateDirectory(Path.Combine(dir, "CountFiles", "Door1", "2009"));
            File.WriteAllText(Path.Combine(dir, "CountFiles", "Door1", "2009", "Door120090105.csv"), "1;2");

            // The wizard: the backup goes to dir/backup, then Next once the copy is complete; a message box is closed.
            var db = new PeCoGraphDataBusiness();
            var timer = new Timer { Interval = 200 };
            // Handles whichever wizard form is open: ConfigConvert gets the folder and backup name
            // and has its button pressed, CopyOldDirectory is closed only once its Next button
            // shows, UpdateDB is left to run, and any other form is closed.
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f is ConfigConvert)
                    {
                        f.Controls.Find("txtfolderFiles", true)[0].Text = dir;
                        f.Controls.Find("txtBackupName", true)[0].Text = "backup";
                        ((Button)f.Controls.Find("btnToDo", true)[0]).PerformClick();
                    }
                    else if (f is CopyOldDirectory ? f.Controls.Find("btnNext", true)[0].Visible : !(f is UpdateDB))
                        f.Close();
            };
            timer.Start();
            Assert.True(db.ConnectDB(file, Path.Combine(dir, "CountFiles"), false));
            timer.Dispose();
            // The wizard's backup folder is expected to receive the model file.
            Assert.True(File.Exists(Path.Combine(dir, "backup", "countergraph model_5_0.mdb")));
            // The count file keeps its content in the new folder layout, and the old node folder
            // is removed.
            Assert.Equal("1;2", File.ReadAllText(Path.Combine(dir, "CountFiles", "Premises_Door1", "Unit_Door1", "2009", "Door120090105.csv")));
            Assert.False(Directory.Exists(Path.Combine(dir, "CountFiles", "Door1")));

            db = Reconnect(db, file);
            // Each old node becomes a shop named Premises_ plus the node name, with one unit named
            // Unit_ plus the node name, and keeps its address data such as the town.
            int shop1 = (int)db.GetShop("Premises_Door1")["IdTienda"], shop2 = (int)db.GetShop("Premises_Door2")["IdTienda"];
            Assert.Equal("Town", db.GetShop(shop1)["Ciudad"]);
            int unit1 = (int)db.GetUnitsShop(shop1).Single()["IdEquipo"];
            Assert.Equal("Unit_Door1", db.GetUnit(unit1)["Nombre"]);
            Assert.Equal("127.0.0.1:8080", db.GetUnitIpDefault(unit1));
            Assert.Equal(5, db.GetNumCountersUnit(unit1));
            // Of the three CalculateCount rows only Visitors becomes a variable, named with its
            // node; TotalIn is present as for any shop.
            Assert.Equal(new[] { "TotalIn", "Variable_Door1_Visitors" }, db.GetVariablesShop(shop1).Select(v => v["Nombre"]).OrderBy(n => n));
            DataView visitors = db.GetCountersVariableDataView(db.GetIdVariableShop(shop1, "Variable_Door1_Visitors"));
            Assert.Equal(new[] { "PeCo01In", "PeCo02In", "PeCo02Out" }, visitors.Cast<DataRowView>().Select(r => (string)r["Contador"]).OrderBy(n => n));
            var groups = db.GetGroups().ToDictionary(g => (string)g["Nombre"], g => (int)g["IdGrupo"]);
            // The old group comes back as Group_North next to a new All group, and both hold the
            // two shops.
            Assert.Equal(new[] { "All", "Group_North" }, groups.Keys.OrderBy(n => n));
            foreach (int group in groups.Values)
                Assert.Equal(new[] { shop1, shop2 }, db.GetShopsGroup(group).Select(s => (int)s["IdTienda"]).OrderBy(i => i));
            // The schedule's group becomes the scheduled download item and its manual node Door2
            // becomes the last manual item, both stored by id.
            Assert.Equal(groups["Group_North"].ToString(), db.GetParameter("DownloadScheduleItem"));
            Assert.Equal(shop2.ToString(), db.GetParameter("LastDownloadManualItem"));
            // This database lies in the shared data folder, not the test folder, so it is removed
            // here.
            db.DisconnectDB();
            File.Delete(file);
        }
    }
}
