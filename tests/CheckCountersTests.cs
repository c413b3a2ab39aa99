/*
 * Checks CheckCounters against a counting unit that TestFolder.StartUnit serves on a local port.
 * With the right password, UpdateCounters stores the unit's two counters and its AxClick flag in a
 * new database, and ChangeCountersNumber lowers the count to one. With a wrong password,
 * UpdateCounters returns false and the stored count stays at one.
 */
using System.Windows.Forms;
using DrabeTo;
using PeCoGraphDataBusinessLayer;
using Xunit;

namespace Tests
{
    public class CheckCountersTests
    {
        [Fact]
        public void AUnitsCountersAreSetFromWhatItAnswersAndAWrongPasswordChangesNothing()
        {
            string port;
            CountingUnit.Unit stand = TestFolder.StartUnit(out port, "peco", "secret", "-", "axis");
            PeCoGraphDataBusiness db = DataBusinessTests.Connect(DataBusinessTests.NewFile());
            int unit = db.AddUnit(db.AddShop("Shop", "", "", "", "", "", "", ""), "Door", "peco", "", false, "", "");
            CheckCounters check = new CheckCounters { DataBusiness = db, Server = "127.0.0.1:" + port, UserName = "peco", Password = "secret", IdUnit = unit };
            Assert.True(check.UpdateCounters(true, null));
            Assert.Equal(new object[] { 2, true, true }, new object[] { db.GetNumCountersUnit(unit), check.IsAxClick, db.UnitHaveAxClick(unit) });
            Assert.True(check.ChangeCountersNumber(1));
            Assert.Equal(1, db.GetNumCountersUnit(unit));

            check.Password = "wrong";
            // A WinForms Timer only ticks while a message loop runs, as one does under a modal
            // form. Each tick closes the last open form, so a form that the failing UpdateCounters
            // opens can't hold up the test.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate { if (Application.OpenForms.Count > 0) Application.OpenForms[Application.OpenForms.Count - 1].Close(); };
            timer.Start();
            Assert.False(check.UpdateCounters(true, null));
            timer.Dispose();
            Assert.Equal(1, db.GetNumCountersUnit(unit));
            stand.Stop();
        }
    }
}
