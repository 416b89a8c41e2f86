/*
 * Tests the settings screen through MainForm and its dialogs. Tests set private controls through
 * Layout.Get, call private event handlers through Layout.Call, then check the grid, the nasManage
 * table, files under Layout.Base and the service on its port. Layout.Answer runs an action with
 * dialogs answered by the given result, plus a file path for file dialogs, and returns the message
 * texts shown, so a chain of confirmations can be asserted in order. The constructor resets the
 * layout before every test. Open must run before Grid, Select or Column, since they all read the
 * current form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BootAuthentication;
using SettingForm;
using Xunit;

namespace Tests
{
    /// <summary>The settings screen's jobs through the real forms (under Xvfb).</summary>
    public class SettingFormTests : IDisposable
    {
        /// <summary>
        /// Set only by Open. Tests that build a dialog on their own leave it null, which Dispose
        /// allows for.
        /// </summary>
        private MainForm form;

        public SettingFormTests()
        {
            Layout.Reset();
        }

        public void Dispose()
        {
            if (form != null && !form.IsDisposed)
            {
                form.Dispose();
            }
            // The service is deleted after every test, whether or not StartService created it.
            Layout.Cmd("sc delete \"" + Layout.ServiceName + "\"");
        }

        private MainForm Open()
        {
            form = new MainForm();
            form.Show();
            // Handles the messages queued by Show before the test reads the form.
            Application.DoEvents();
            return form;
        }

        private DataGridView Grid
        {
            get { return Layout.Get<DataGridView>(form, "nasGridView"); }
        }

        /// <summary>
        /// Clears the selection first, so the given row indices become the whole selection that the
        /// menu handlers act on.
        /// </summary>
        private void Select(params int[] rows)
        {
            Grid.ClearSelection();
            foreach (int row in rows)
            {
                Grid.Rows[row].Selected = true;
            }
        }

        /// <summary>
        /// Reads one column of every grid row as text. The tests use 1 for the name, 4 for the
        /// status text, 7 for nas_id and 8 for the status code.
        /// </summary>
        private string[] Column(int column)
        {
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        /// <summary>
        /// Reads the stored status straight from the table, independent of what the grid shows.
        /// </summary>
        private static string Status(string id)
        {
            return Layout.Query("SELECT status FROM nasManage WHERE nas_id = ?", id);
        }

        [Fact]
        public void ListShowsEveryNasWithStatusTextAndIconAndSearches()
        {
            // A1 and A2 both have status 1 but were last seen 1 and 25 hours ago. A1 shows as
            // normal and A2 as notice, and column 8 shows 2 for A2, so the displayed code depends
            // on both status and age.
            Layout.AddNas("A1", 1, hoursAgo: 1, name: "alpha");
            Layout.AddNas("A2", 1, hoursAgo: 25, name: "beta");
            Layout.AddNas("A3", 3);
            Layout.AddNas("A4", 4, name: "gamma");
            Layout.AddNas("A5", 5);
            Open();

            Assert.Equal(new[] { "StatusNormal", "StatusNotice", "StatusOff", "StatusNotManage", "StatusWarn" }.Select(Layout.Text), Column(4));
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Column(8));
            // Column 0 holds an Image icon in every row.
            Assert.All(Grid.Rows.Cast<DataGridViewRow>(), r => Assert.IsAssignableFrom<Image>(r.Cells[0].Value));

            // Search runs both from the button and from Return in the text box. It narrows the
            // grid to matching names: bet finds beta and gam finds gamma.
            TextBox search = Layout.Get<TextBox>(form, "SearchText");
            search.Text = "bet";
            Layout.Call(form, "SearchButton_Click", form, EventArgs.Empty);
            Assert.Equal(new[] { "A2" }, Column(7));
            search.Text = "gam";
            Layout.Call(form, "SearchText_KeyDown", search, new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "A4" }, Column(7));

            ComboBox interval = Layout.Get<ComboBox>(form, "RefreshTimeCombo");
            System.Windows.Forms.Timer timer = Layout.Get<System.Windows.Forms.Timer>(form, "refreshTimer");
            // Refresh starts at 60000 ms. Combo index 3 sets 30 minutes, which is 1800000 ms.
            Assert.Equal(60000, timer.Interval);
            interval.SelectedIndex = 3;
            Assert.Equal(30 * 60000, timer.Interval);
        }

        [Fact]
        public void SelectedRowsAreSetNotManagedAndManaged()
        {
            Layout.AddNas("A1");
            Layout.AddNas("A2");
            Layout.AddNas("A3");
            Open();
            Select(0, 2);

            // Rows 0 and 2 are selected, so the message counts 2 updated rows and only A1 and A3
            // become 4.
            var shown = Layout.Answer(DialogResult.OK, () => Layout.Call(form, "UnSetManageMenu_Click", form, EventArgs.Empty));
            Assert.Equal("2" + Layout.Text("FinDbUpdated"), shown.Single());
            Assert.Equal(new[] { "4", "1", "4" }, new[] { "A1", "A2", "A3" }.Select(Status));

            Select(2);
            // The toolbar button sets the one selected row back to 1.
            Layout.Answer(DialogResult.OK, () => Layout.Call(form, "SetManageToolBar_Click", form, EventArgs.Empty));
            Assert.Equal("1", Status("A3"));
        }

        [Fact]
        public void DeleteNeedsTwoConfirmationsAndRemovesRowsAndKeyFolders()
        {
            Layout.AddNas("A1");
            Layout.AddNas("A2");
            Directory.CreateDirectory(Layout.Base + "key/A1");
            Open();
            Select(0);

            // Answering No to the first confirmation shows only that message and leaves A1
            // unchanged.
            Assert.Single(Layout.Answer(DialogResult.No, () => Layout.Call(form, "DeleteManageMenu_Click", form, EventArgs.Empty)));
            Assert.Equal("1", Status("A1"));

            // With Yes, two confirmations come before the result message, which counts 1 deleted
            // row. The row and its key folder go, and the grid is reloaded to A2 alone.
            var shown = Layout.Answer(DialogResult.Yes, () => Layout.Call(form, "DeleteManageMenu_Click", form, EventArgs.Empty));
            Assert.Equal(new[] { Layout.Text("DeletePreviewMessage"), Layout.Text("DeletePreviewMessage2"), "1" + Layout.Text("FinDbDeleted") }, shown);
            Assert.Equal("A2", Layout.Query("SELECT group_concat(nas_id) FROM nasManage"));
            Assert.False(Directory.Exists(Layout.Base + "key/A1"));
            Assert.Equal(new[] { "A2" }, Column(7));
        }

        [Fact]
        public void PassCodeIsDecryptedWithTheRightKeyOnly()
        {
            // key_cd holds PASS-1234 encrypted with secretD, so only that key can reveal it.
            Layout.AddNas("A1", keyCd: Layout.Encrypt("PASS-1234", "secretD"));
            PassCodeForm dialog = new PassCodeForm { Sirial = "A1", HostName = "nas" };
            Layout.Get<TextBox>(dialog, "DecryptKeyText").Text = "wrong";

            // A wrong key shows the failure message and leaves the pass code box empty.
            var shown = Layout.Answer(DialogResult.OK, () => Layout.Call(dialog, "DecryptButton_Click", dialog, EventArgs.Empty));
            Assert.Equal(Layout.Text("DecodingFailure"), shown.Single());
            Assert.Equal("", Layout.Get<TextBox>(dialog, "passCodeTextBox").Text);

            Layout.Get<TextBox>(dialog, "DecryptKeyText").Text = "secretD";
            // The right key shows no message, fills the box, disables the button and leaves no
            // file in key/A1.
            Assert.Empty(Layout.Answer(DialogResult.OK, () => Layout.Call(dialog, "DecryptButton_Click", dialog, EventArgs.Empty)));
            Assert.Equal("PASS-1234", Layout.Get<TextBox>(dialog, "passCodeTextBox").Text);
            Assert.False(Layout.Get<Button>(dialog, "DecryptButton").Enabled);
            Assert.Empty(Directory.GetFiles(Layout.Base + "key/A1"));
        }

        [Fact]
        public void PropertiesShowTheNasAndSaveTheNote()
        {
            Layout.AddNas("A1", name: "alpha", ip: "127.0.0.5");
            PropertyForm dialog = new PropertyForm { Sirial = "A1" };
            dialog.Show();

            // HostName, Ipaddress and the status label come from the row named by Sirial. A status
            // 1 row hides the fault-clearing button.
            Assert.Equal("alpha|127.0.0.5|" + Layout.Text("StatusNormal"),
                dialog.HostName + "|" + dialog.Ipaddress + "|" + Layout.Get<Label>(dialog, "StatusValue").Text);
            Assert.False(Layout.Get<Button>(dialog, "UnSetWarnButton").Visible);
            dialog.DescriptionText = "Tokyo-1_b room 2";
            // The note is saved to description1, not to description2, which the service fills from
            // the POST comment.
            Layout.Call(dialog, "UpdateButton_Click", dialog, EventArgs.Empty);

            Assert.Equal("Tokyo-1_b room 2", Layout.Query("SELECT description1 FROM nasManage"));
        }

        [Fact]
        public void ClosingThePropertiesHandsControlBackToTheRefreshedList()
        {
            Layout.AddNas("A1", name: "alpha");
            Open();
            Select(0);
            int ticks = 0;
            // PropertyToolStripMenuItem_Click does not return while the dialog is open. A timer on
            // the same thread therefore finds the visible PropertyForm and drives it.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                PropertyForm dialog = Application.OpenForms.OfType<PropertyForm>().FirstOrDefault(f => f.Visible);
                // Close attempts are limited to the first 20 ticks. The name changed in the table
                // meanwhile must show up in the grid afterwards.
                if (dialog != null && ticks < 20)
                {
                    // An invalid note, and the click has moved the focus to 閉じる without validating it.
                    Layout.Sql("UPDATE nasManage SET name = 'renamed'");
                    Layout.Get<TextBox>(dialog, "DescriptionValue").Text = "A/1";
                    dialog.ActiveControl = Layout.Get<Button>(dialog, "CloseButton");
                    Layout.Call(dialog, "CloseButton_Click", dialog, EventArgs.Empty);
                }
                // A dialog that stays open is ended here, so that the test fails rather than hangs.
                if (++ticks == 30)
                {
                    Application.ExitThread();
                }
            };
            timer.Start();
            Layout.Call(form, "PropertyToolStripMenuItem_Click", form, EventArgs.Empty);
            timer.Dispose();

            // ticks below 30 proves the dialog closed by itself rather than through ExitThread. An
            // enabled form shows control came back, and renamed in column 1 shows the list was
            // reloaded.
            Assert.True(ticks < 30 && form.Enabled);
            Assert.Equal(new[] { "renamed" }, Column(1));
        }

        /// <summary>
        /// A note of letters, digits, dash, underscore and spaces passes. A slash fails on
        /// characters, a leading space fails on the first character, and the long note fails on
        /// length.
        /// </summary>
        [Theory]
        [InlineData("A-1_b c", null)]
        [InlineData("A/1", "ERROR_DESC_UNUSABLE_CHARS")]
        [InlineData(" A", "ERROR_DESC_UNUSABLE_FIRST_CHARS")]
        [InlineData("a23456789012345678901234567890123456789012345678901234567890123456789012345X", "ERROR_DESC_LENGTH")]
        public void TheNoteIsChecked(string note, string error)
        {
            using (PropertyForm dialog = new PropertyForm())
            {
                TextBox box = Layout.Get<TextBox>(dialog, "DescriptionValue");
                box.Text = note;
                CancelEventArgs e = new CancelEventArgs();

                // The handler sets e.Cancel and the error provider text together. An accepted note
                // leaves the error text empty.
                Layout.Call(dialog, "DescriptionValue_Validating", box, e);

                Assert.Equal(error != null, e.Cancel);
                Assert.Equal(error == null ? "" : Layout.Text(error), Layout.Get<ErrorProvider>(dialog, "errorProvider1").GetError(box));
            }
        }

        [Fact]
        public void AFaultIsClearedWithTheNewAddress()
        {
            // Status 5 with a second address in temp_ip_addr makes the fault button visible.
            Layout.AddNas("A5", 5, ip: "127.0.0.5");
            Layout.Sql("UPDATE nasManage SET temp_ip_addr = '127.0.0.6'");
            PropertyForm dialog = new PropertyForm { Sirial = "A5" };
            dialog.Show();
            Assert.True(Layout.Get<Button>(dialog, "UnSetWarnButton").Visible);
            Action clear = () => Layout.Call(dialog, "UnSetWarnButton_Click", dialog, EventArgs.Empty);

            // An update that fails leaves the fault shown, with its button.
            Layout.Sql("CREATE TRIGGER failing BEFORE UPDATE ON nasManage BEGIN SELECT RAISE(ABORT, 'failing'); END");
            // The trigger aborts every UPDATE on nasManage, so the confirmation is followed by the
            // database error message.
            Assert.Equal(new[] { Layout.Text("UnsetWarningConfirm"), Layout.Text("DbUpdateError") }, Layout.Answer(DialogResult.Yes, clear));
            Assert.Equal(Layout.Text("StatusWarn"), Layout.Get<Label>(dialog, "StatusValue").Text);
            Assert.True(Layout.Get<Button>(dialog, "UnSetWarnButton").Visible);
            Layout.Sql("DROP TRIGGER failing");

            // Once the trigger is dropped, clearing the fault sets status 1 and copies
            // temp_ip_addr into ip_addr.
            var shown = Layout.Answer(DialogResult.Yes, clear);

            Assert.Equal(new[] { Layout.Text("UnsetWarningConfirm"), Layout.Text("FinUnSetWarning") }, shown);
            Assert.Equal("1|127.0.0.6", Layout.Query("SELECT status || '|' || ip_addr FROM nasManage"));
            dialog.Dispose();
        }

        [Fact]
        public void ServerPortIsCheckedThenReboundAndTheServiceRestarted()
        {
            // Two free ports: the service starts on old, and the screen is asked to move it to
            // port.
            int old = Layout.FreePort();
            int port = Layout.FreePort();
            Layout.Reset(old);
            Layout.StartService(old);
            Open();
            TextBox text = Layout.Get<TextBox>(form, "ServerPortText");
            Assert.Equal(old.ToString(), text.Text);
            Action set = () => Layout.Call(form, "ServerPortSetButton_Click", form, EventArgs.Empty);

            text.Text = "";
            // Empty text has its own message. Letters and 70000, which is above the largest TCP
            // port 65535, share the out-of-range message.
            Assert.Equal(Layout.Text("EmptyErrorPortNumber"), Layout.Answer(DialogResult.OK, set).Single());
            foreach (string bad in new[] { "abc", "70000" })
            {
                text.Text = bad;
                Assert.Equal(Layout.Text("PortNumberOutOfRange"), Layout.Answer(DialogResult.OK, set).Single());
            }

            text.Text = port.ToString();
            // Answering Yes to the stop confirmation saves portNumber to settings.txt and moves
            // the binding record under Layout.CmdHome from old to port. The service restarts on
            // the new port, and Curl to old then gets code 0.
            Assert.Equal(Layout.Text("ConfirmHttpsServerStopped"), Layout.Answer(DialogResult.Yes, set).Single());

            Assert.Contains("portNumber=" + port + "\n", File.ReadAllText(Layout.Base + "conf/settings.txt"));
            Assert.True(File.Exists(Layout.CmdHome + "bindings/" + port));
            Assert.False(File.Exists(Layout.CmdHome + "bindings/" + old));
            Layout.WaitForCheck(port);
            Assert.Equal(200, Layout.Curl(port, "GET", "/check/").Item1);
            Assert.Equal(0, Layout.Curl(old, "GET", "/check/").Item1);
            // Removes the new port's binding, which Dispose does not touch.
            Layout.Cmd("netsh http delete sslcert ipport=0.0.0.0:" + port);
        }

        [Fact]
        public void BlockingIsSavedAfterTheConfirmationAndTheServiceRestartsWithIt()
        {
            int port = Layout.FreePort();
            Layout.Reset(port);
            Layout.AddNas("A1");
            Layout.StartService(port);
            Open();
            string xml = Layout.Base + "conf/SettingData.xml";
            // Index 1 turns blocking on. The setting file is written only after Yes, and the
            // restarted service then answers 409 to a GET from 127.0.0.2.
            Layout.Get<ComboBox>(form, "blockComboBox").SelectedIndex = 1;
            Action apply = () => Layout.Call(form, "BlockingWarnApplyButton_Click", form, EventArgs.Empty);

            Layout.Answer(DialogResult.No, apply);
            Assert.False(File.Exists(xml));
            Layout.Answer(DialogResult.Yes, apply);
            Assert.True(FileIO.LoadXML<SettingData>(xml).isBlocked);

            Layout.WaitForCheck(port);
            Assert.Equal(409, Layout.Curl(port, "GET", "/key/", "{\"nas_id\":\"A1\",\"key_b\":\"secretB\"}", "127.0.0.2").Item1);
            Layout.Cmd("netsh http delete sslcert ipport=0.0.0.0:" + port);
        }

        [Fact]
        public void ExportThenImportRestoresTheRows()
        {
            Layout.AddNas("A1", name: "alpha");
            Layout.AddNas("A2");
            // A unique name under Layout.Temp keeps export files apart.
            string file = Layout.Temp + "export-" + Guid.NewGuid().ToString("N") + ".db";
            Open();

            // Answer also supplies this path to the file dialog that the export and import
            // handlers open.
            Layout.Answer(DialogResult.OK, () => Layout.Call(form, "exportToolStripMenuItem_Click", form, EventArgs.Empty), file);
            Assert.True(File.Exists(file));
            Layout.Sql("DELETE FROM nasManage WHERE nas_id = 'A1'");
            Layout.Sql("UPDATE nasManage SET name = 'changed'");

            Layout.Answer(DialogResult.OK, () => Layout.Call(form, "importToolStripMenuItem_Click", form, EventArgs.Empty), file);

            // Import brings back the deleted A1 and A2's old name, and the grid shows both rows
            // again.
            Assert.Equal("A1 alpha,A2 nas", Layout.Query("SELECT group_concat(nas_id || ' ' || name) FROM nasManage"));
            Assert.Equal(new[] { "A1", "A2" }, Column(7));
        }

        [Fact]
        public void HelpOpensTheManualAddress()
        {
            string bin = Layout.Temp + "bin/";
            Directory.CreateDirectory(bin);
            // A script named xdg-open, placed first on PATH, writes its argument to a file, so the
            // address the help handler opens can be read back. The loop waits up to 5 s for that
            // file.
            File.WriteAllText(bin + "xdg-open", "#!/bin/sh\nprintf '%s' \"$1\" > '" + bin + "opened'\n");
            Layout.Sh("chmod +x " + bin + "xdg-open");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            Open();

            Layout.Call(form, "HelpToolStripMenuItem_Click", form, EventArgs.Empty);

            for (int i = 0; i < 50 && !File.Exists(bin + "opened"); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("https://manual.example.com/keymanage/1.0.0/ja/index.html", File.ReadAllText(bin + "opened"));
        }

        [Fact]
        public void VersionDialogShowsTheVersionAndCloses()
        {
            AppVersionForm dialog = new AppVersionForm();
            dialog.Show();

            // CloseButton_Click must dispose the dialog, not only hide it.
            Assert.Equal("Version 1.0.0", Layout.Get<Label>(dialog, "VersionLabel").Text);
            Layout.Call(dialog, "CloseButton_Click", dialog, EventArgs.Empty);
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void ExitAndCloseEndTheScreen()
        {
            Open();
            // The exit menu and the close button both dispose the form. The close button also
            // leaves the refresh timer stopped.
            Layout.Call(form, "exitToolStripMenuItem_Click", form, EventArgs.Empty);
            Assert.True(form.IsDisposed);

            Open();
            Layout.Call(form, "CloseButton_Click", form, EventArgs.Empty);
            Assert.False(Layout.Get<System.Windows.Forms.Timer>(form, "refreshTimer").Enabled);
            Assert.True(form.IsDisposed);
        }
    }
}
