/*
 * Drives the DS899 Add Card Tools main window from xUnit through its buttons, bar items and
 * dialogs, reading its private controls and fields by reflection and pumping the WinForms message
 * loop while it waits. Each window starts from a Setting.ini that was written or deleted just
 * before it is built, because the window takes its port from that file. Tests that need the lock
 * open a SerialPair and answer the window's requests from the other end. They answer on the test
 * thread, or on a task when the click blocks until the lock has answered. Modal windows are
 * handled by WinForms timers, whose ticks run inside the modal loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DORDETEC.Common;
using DORDETEC.Comm485.DS899;
using DORDETEC.Tools.DS899AddCard;
using Xunit;

namespace DS899.Tests
{
    /// <summary>
    /// DS899 Add Card Tools' window, made as Program makes it, with Setting.ini naming the test's serial line.
    /// </summary>
    public class AddCardTests
    {
        /// <summary>
        /// Reads a non-public instance field declared on the object's runtime type. A wrong name
        /// makes GetField give null, so GetValue then throws, and a wrong T throws on the cast.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Polls every 10 ms and calls Application.DoEvents each time, so work queued to this UI
        /// thread (invoked updates, timer ticks, closing forms) still runs while the test waits on
        /// that thread. The condition is checked once more after the loop, so the result shows the
        /// state at exit: with the default 5000 ms, a condition that turns true on the last poll
        /// still passes.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        /// <summary>
        /// Writes Setting.ini with the port, opens the window, runs the test and closes the window (which closes the port).
        /// </summary>
        static void WithWindow(string port, Action<DS899AddCardMngFrm> test)
        {
            // The file is written before the window exists because the window reads its port from
            // Setting.ini as it starts; a failed save stops the test here.
            DS899SettingDataModule settingDM = new DS899SettingDataModule();
            settingDM.DeviceComm = port;
            Assert.True(new SettingAccess(AppGlobal.IniFile).SaveDS899AddCardSetting(settingDM));
            DS899AddCardMngFrm frm = new DS899AddCardMngFrm();
            frm.Show();
            Application.DoEvents();
            try
            {
                test(frm);
            }
            finally
            {
                // Runs even when an assertion throws, so the window and its port are closed before
                // the next test builds another.
                frm.Close();
            }
        }

        static List<string> Cards(DS899AddCardMngFrm frm)
        {
            return Field<ListBoxControl>(frm, "listCard").Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        [Fact]
        public void WindowStartsWithThePortOfSettingIni()
        {
            // Only the stored port name is checked, not whether any device exists at that path.
            WithWindow("/dev/ttyUSB7", frm =>
            {
                Assert.Equal("DS899 Add Card Tools", frm.Text);
                Assert.Equal("/dev/ttyUSB7", Field<DS899CommManage>(frm, "gbLockCommMng").PortNum);
            });
        }

        [Fact]
        public void SettingDialogSavesTheChosenPortAndTheWindowUsesIt()
        {
            WithWindow("/dev/ttyUSB7", frm =>
            {
                // The bar item's PerformClick returns only after the modal setting dialog closes.
                // This timer ticks inside the dialog's loop; it checks the port shown, enters a
                // new one and presses OK.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    DS899AddCardSettingFrm dlg = Application.OpenForms.OfType<DS899AddCardSettingFrm>().FirstOrDefault();
                    // Until the dialog is up, a tick does nothing and the next one comes 100 ms
                    // later.
                    if (dlg == null || !dlg.Visible)
                        return;
                    timer.Stop();
                    Assert.Equal("/dev/ttyUSB7", dlg.SettingDM.DeviceComm);
                    Field<CommSettingUserCtl>(dlg, "commSettingUserCtl").CommPort = "/dev/ttyUSB8";
                    Field<SimpleButton>(dlg, "btnOK").PerformClick();
                };
                timer.Start();
                Field<BarButtonItem>(frm, "barBtnSetting").PerformClick();

                // OK both saves the port to Setting.ini and hands it to the window's comm manager.
                Assert.Equal("/dev/ttyUSB8", new SettingAccess(AppGlobal.IniFile).GetDS899AddCardSetting().DeviceComm);
                Assert.Equal("/dev/ttyUSB8", Field<DS899CommManage>(frm, "gbLockCommMng").PortNum);
            });
            // A settings file that does not exist gives null, not a setting with an empty port.
            Assert.Null(new SettingAccess("missing.ini").GetDS899AddCardSetting());
        }

        [Fact]
        public void SettingDialogOpensWhenSettingIniIsMissing()
        {
            // Removes Setting.ini from the folder of the assembly that holds AppGlobal, so this
            // window starts with no saved port.
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(AppGlobal).Assembly.Location), AppGlobal.IniFile));
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // first the start's error box, then the dialog
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                DS899AddCardSettingFrm dlg = Application.OpenForms.OfType<DS899AddCardSettingFrm>().FirstOrDefault();
                // Each tick closes an open message box without answering it, and only acts on the
                // dialog once no box is left. The box is matched by its type name because that
                // type is not referenced here.
                if (box != null)
                {
                    box.Close();
                }
                else if (dlg != null && dlg.Visible)
                {
                    timer.Stop();
                    Field<CommSettingUserCtl>(dlg, "commSettingUserCtl").CommPort = "/dev/ttyUSB8";
                    Field<SimpleButton>(dlg, "btnOK").PerformClick();
                }
            };
            timer.Start();
            // The timer is already running because the error box opens while the window starts.
            DS899AddCardMngFrm frm = new DS899AddCardMngFrm();
            frm.Show();
            try
            {
                // With no settings the window creates no comm manager at all, and the field stays
                // null until a port is chosen.
                Assert.Null(Field<DS899CommManage>(frm, "gbLockCommMng"));
                Field<BarButtonItem>(frm, "barBtnSetting").PerformClick();
                Assert.Equal("/dev/ttyUSB8", Field<DS899CommManage>(frm, "gbLockCommMng").PortNum);
            }
            finally
            {
                // Stopped here as well, in case the dialog never appeared, so that no tick acts on
                // a later test's windows.
                timer.Stop();
                frm.Close();
            }
        }

        [Fact]
        public void AddReadsTheCardOnTheReader()
        {
            using (SerialPair pair = new SerialPair())
            {
                WithWindow(pair.ProgramEnd, frm =>
                {
                    Field<SimpleButton>(frm, "btnAddCard").PerformClick();
                    FramePackage request = pair.ReadRequest();
                    Assert.Equal((ushort)DS899Commands.LOCK_STATE, request.DataSegment.Signal);
                    // 13 data bytes: lock state 00, the card 0A0B0C0D in bytes 1 to 4, zeros up to
                    // byte 11 (the lock event), and byte 12, the flag, set to 00.
                    pair.Answer(request, "000A0B0C0D00000000000000" + "00");

                    // The answer is handled off this thread, so the list is polled while messages
                    // are pumped.
                    Assert.True(WaitFor(() => Cards(frm).Count == 1));
                    Assert.Equal("0A0B0C0D", Cards(frm)[0]);
                    DS899CommManage mng = Field<DS899CommManage>(frm, "gbLockCommMng");
                    // Once the card has been read, the window closes its port by itself.
                    Assert.True(WaitFor(() => !mng.ComOpened));
                });
            }
        }

        /// <summary>
        /// Authorizes two listed cards; the lock answers the first card with firstResult (null: no answer). Returns the signals and data the lock got.
        /// </summary>
        static List<string> Authorize(string firstResult, Color expectedPicture)
        {
            // The lock side answers, in turn, the card clear with 01, the first card with
            // firstResult and the second card with 01. Its first read waits up to 5000 ms and
            // later reads 2500 ms; a read that times out gives null and ends the task, which is
            // how the callers' lists stop short after a refusal.
            List<string> requests = new List<string>();
            using (SerialPair pair = new SerialPair())
            {
                WithWindow(pair.ProgramEnd, frm =>
                {
                    Field<ListBoxControl>(frm, "listCard").Items.AddRange(new object[] { "0A0B0C0D", "11223344" });
                    Task lockTask = Task.Run(() =>
                    {
                        string[] answers = { "01", firstResult, "01" };
                        for (int i = 0; i < answers.Length; i++)
                        {
                            FramePackage request = pair.ReadRequest(i == 0 ? 5000 : 2500);
                            if (request == null)
                                return;
                            // Kept as the signal in two hex digits plus the data, for example
                            // E3:0A0B0C0D, or E2: for a clear that carries no data.
                            requests.Add(request.DataSegment.Signal.ToString("X2") + ":" + ByteTools.ByteArrayToHexString(request.DataSegment.Data, false));
                            if (answers[i] == null)
                                return;
                            pair.Answer(request, answers[i]);
                        }
                    });

                    // a window still waiting after 15 s is failed and let go
                    bool hung = false;
                    System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer { Interval = 15000 };
                    watchdog.Tick += delegate
                    {
                        watchdog.Stop();
                        hung = true;
                        // A Forms timer ticks only while this thread processes messages, so the
                        // watchdog can act only if the click's handler pumps messages while it
                        // waits.
                        frm.GetType().GetField("gbOptState", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, DS899AddCardMngFrm.CardOperateStateEnum.AddCardFail);
                    };
                    watchdog.Start();
                    // Returns when the whole authorization has ended, whether it succeeded or not.
                    Field<SimpleButton>(frm, "btnAddLockCard").PerformClick();
                    watchdog.Stop();

                    Assert.False(hung);
                    Assert.True(lockTask.Wait(10000));
                    Bitmap picture = (Bitmap)Field<PictureBox>(frm, "picResult").Image;
                    // The outcome is read from one pixel of the result picture: green 0,160,0 for
                    // success, red 200,0,0 for failure.
                    Assert.Equal(expectedPicture.ToArgb(), picture.GetPixel(1, 1).ToArgb());
                    Assert.True(Field<SimpleButton>(frm, "btnAddLockCard").Enabled);
                    // Either outcome enables the button again and leaves the port closed.
                    Assert.False(Field<DS899CommManage>(frm, "gbLockCommMng").ComOpened);
                });
            }
            return requests;
        }

        [Fact]
        public void AuthorizeClearsTheLockThenAddsEachCard()
        {
            List<string> requests = Authorize("01", Color.FromArgb(0, 160, 0));

            // The lock is cleared with E2, which carries no data, before one E3 card add per
            // listed card, in list order.
            Assert.Equal(new[] { "E2:", "E3:0A0B0C0D", "E3:11223344" }, requests);
        }

        [Fact]
        public void AuthorizeStopsAtARefusedCard()
        {
            List<string> requests = Authorize("00", Color.FromArgb(200, 0, 0));

            // A 00 answer ends the run: the second card is never sent, and the lock side's third
            // read times out.
            Assert.Equal(new[] { "E2:", "E3:0A0B0C0D" }, requests);
        }

        [Fact]
        public void AuthorizeStopsWhenTheLockDoesNotAnswer()
        {
            List<string> requests = Authorize(null, Color.FromArgb(200, 0, 0));

            // The unanswered first card ends the run the same way, within the 15 s watchdog.
            Assert.Equal(new[] { "E2:", "E3:0A0B0C0D" }, requests);
        }

        [Fact]
        public void ClearLockSendsACardClearAndWaitsForTheAnswer()
        {
            using (SerialPair pair = new SerialPair())
            {
                WithWindow(pair.ProgramEnd, frm =>
                {
                    SimpleButton btnClearLockCard = Field<SimpleButton>(frm, "btnClearLockCard");
                    btnClearLockCard.PerformClick();

                    FramePackage request = pair.ReadRequest();
                    Assert.Equal((ushort)DS899Commands.CARD_CLEAR, request.DataSegment.Signal);
                    // For a full second the button stays disabled while the window waits for the
                    // answer.
                    Assert.False(WaitFor(() => btnClearLockCard.Enabled, 1000));

                    // the success box opens on the listening thread; close it there
                    pair.Answer(request, "01");
                    Form box = null;
                    Assert.True(WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null));
                    Assert.Equal("Success", box.Text);
                    // BeginInvoke queues Close to the thread that owns the box and returns at
                    // once.
                    box.BeginInvoke(new MethodInvoker(box.Close));
                    Assert.True(WaitFor(() => btnClearLockCard.Enabled));
                    Assert.False(Field<DS899CommManage>(frm, "gbLockCommMng").ComOpened);
                });
            }
        }

        [Fact]
        public void ExportedCardsAreImportedInOrder()
        {
            CardIDFileAccess access = new CardIDFileAccess();
            // Deleted first so that whether the export writes the file can be seen.
            File.Delete(access.FilePath);
            WithWindow("/dev/ttyUSB7", frm =>
            {
                Field<BarButtonItem>(frm, "barBtnExport").PerformClick();
                // With an empty list the export writes no file, and SaveCardID itself refuses an
                // empty list.
                Assert.False(File.Exists(access.FilePath));
                Assert.False(access.SaveCardID(new List<string>()));

                Assert.True(access.SaveCardID(new List<string> { "11223344", "0A0B0C0D", "55667788" }));
                Field<BarButtonItem>(frm, "barBtnImport").PerformClick();

                // The import keeps the file's order rather than sorting it: 11223344 stays ahead
                // of 0A0B0C0D.
                Assert.Equal(new[] { "11223344", "0A0B0C0D", "55667788" }, Cards(frm));
            });
        }

        [Fact]
        public void DeleteRemovesTheSelectedCardAndClearRemovesAll()
        {
            WithWindow("/dev/ttyUSB7", frm =>
            {
                ListBoxControl listCard = Field<ListBoxControl>(frm, "listCard");
                listCard.Items.AddRange(new object[] { "0A0B0C0D", "11223344", "55667788" });
                // Index 1 selects 11223344, which is the only card deleted; the others keep their
                // order.
                listCard.SelectedIndex = 1;
                Field<SimpleButton>(frm, "btnDeleteCard").PerformClick();
                Assert.Equal(new[] { "0A0B0C0D", "55667788" }, Cards(frm));

                Field<SimpleButton>(frm, "btnClearCard").PerformClick();
                Assert.Empty(Cards(frm));
            });
        }

        [Fact]
        public void ExitOnTheBarClosesTheWindow()
        {
            WithWindow("/dev/ttyUSB7", frm =>
            {
                StandaloneBarDockControl dock = Field<StandaloneBarDockControl>(frm, "standaloneBarDockControl2");
                // The bar's items sit in a single ToolStrip inside the dock; Single fails if there
                // are none or several.
                ToolStrip bar = dock.Controls.OfType<ToolStrip>().Single();
                Assert.Equal(new[] { "Setting", "Import", "Export", "Exit" }, bar.Items.Cast<ToolStripItem>().Select(i => i.Text));

                // Item 3 is Exit. The window can close after the click returns, so its visibility
                // is polled.
                bar.Items[3].PerformClick();
                Assert.True(WaitFor(() => !frm.Visible));
            });
        }
    }
}
