/*
 * A setup fixture starts the update-server process before the tests and kills it afterwards. Each
 * test then runs in a new empty temporary working folder and opens frm_Main with its Static_IP
 * setting forced to either that server or a closed port. It clicks one button and answers the
 * resulting message box from a pool thread, then checks the box text, whether the form disposed
 * itself, and which files ended up in or stayed in the folder.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using NUnit.Framework;

namespace UpdatePrograms.Tests
{
    [SetUpFixture]
    public class UpdateServer
    {
        /// <summary>
        /// For an assembly in tests/bin/Debug, the three parent steps lead back above tests, so
        /// this resolves to the sibling stubs folder.
        /// </summary>
        public static readonly string Stubs = Path.GetFullPath(Path.Combine(
            Path.GetDirectoryName(typeof(UpdateServer).Assembly.Location), "..", "..", "..", "stubs"));
        private Process server;

        [SetUp]
        public void Start()
        {
            server = Process.Start(new ProcessStartInfo(Path.Combine(Stubs, "update-server")) { UseShellExecute = false });
            // A successful connection counts as the server being ready. Failures are retried 100
            // ms apart, and the assert fails on the 300th, after about 30 seconds.
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", 8080).Close(); return; }
                catch (SocketException) { Assert.Less(i, 300, "the update server did not start"); Thread.Sleep(100); }
            }
        }

        [TearDown]
        public void Stop()
        {
            server.Kill();
        }
    }

    [TestFixture]
    public class frm_MainTests
    {
        private const string Server = "127.0.0.1:8080";
        /// <summary>
        /// Port 1 is expected to refuse connections, which drives the form down its
        /// connection-failure path.
        /// </summary>
        private const string ClosedPort = "127.0.0.1:1";
        private string folder, previousFolder;
        private frm_Main form;

        [SetUp]
        public void EnterEmptyFolder()
        {
            // The form's files are checked by bare relative names, so the test folder must be the
            // current directory. The old directory is restored in teardown before the folder is
            // deleted.
            previousFolder = Environment.CurrentDirectory;
            folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        [TearDown]
        public void LeaveFolder()
        {
            // After a successful job the form disposes itself, so it is disposed here only if
            // still open.
            if (form != null && !form.IsDisposed)
                form.Dispose();
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        private void Open(string staticIP)
        {
            // The setting is written on the shared Default instance before the form is
            // constructed, so the new form reads the chosen address.
            Type settings = typeof(frm_Main).Assembly.GetType("UpdatePrograms.Properties.Settings");
            ((SettingsBase)settings.GetProperty("Default").GetValue(null, null))["Static_IP"] = staticIP;
            form = new frm_Main();
            form.Show();
        }

        private void Click(string button)
        {
            ((Button)form.Controls[button]).PerformClick();
        }

        /// <summary>
        /// DoEvents keeps the form's message loop running while the test thread waits. That gives
        /// at most 600 polls 50 ms apart, about 30 seconds.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; !done(); i++)
            {
                Assert.Less(i, 600, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static Form MessageBox()
        {
            // Returns null when no form of that type name is open.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
        }

        // Waits for a message box, answers it with the button and returns its text.
        private static string Answer(string button)
        {
            Form box = null;
            WaitFor(() => (box = MessageBox()) != null);
            // The shown text is read from the box's non-public msgbox_text field.
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            Button answer = box.Controls.OfType<Button>().First(b => b.Text == button);
            // Answer runs on a pool thread, so the click is marshalled onto the box's UI thread.
            box.Invoke(new Action(answer.PerformClick));
            return text;
        }

        [Test]
        public void Close_AsksAndNoKeepsTheWindow_WarnsWhileDownloading()
        {
            Open(Server);
            // The answering task starts before the click, so a box shown modally by the click can
            // be closed while Click is still running.
            Task<string> answer = Task.Run(() => Answer("No"));
            Click("btn_Close");
            Assert.AreEqual("هل ترغب فى اغلاق البرنامج ؟", answer.Result);
            Assert.IsTrue(form.Visible);

            // A visible loading indicator makes Close warn instead of asking.
            form.Controls["pbLoading"].Visible = true;
            answer = Task.Run(() => Answer("OK"));
            Click("btn_Close");
            Assert.AreEqual("يرجي انتظار اكتمال تحميل التحديث حتي لا تحدث مشكلة", answer.Result);
            Assert.IsTrue(form.Visible);
        }

        [Test]
        public void Update_DownloadsConfigAndProgram_ThenCloses()
        {
            Open(Server);
            Click("btn_Update");
            Assert.AreEqual("تم تحديث البرنامج بنجاح", Answer("OK"));
            WaitFor(() => form.IsDisposed);
            string served = Path.Combine(UpdateServer.Stubs, "served", "AutoUpdatePro");
            foreach (string file in new[] { "Smart Sender Pro.exe.config", "Smart Sender Pro.exe" })
                CollectionAssert.AreEqual(File.ReadAllBytes(Path.Combine(served, file)), File.ReadAllBytes(file));
        }

        [Test]
        public void Update_FallsBackToTheAddressInVpsip()
        {
            // Static_IP points at the closed port, so success shows the form used the address read
            // from vpsip.
            File.WriteAllText("vpsip", Server + "\n");
            Open(ClosedPort);
            Click("btn_Update");
            Assert.AreEqual("تم تحديث البرنامج بنجاح", Answer("OK"));
            WaitFor(() => form.IsDisposed);
            Assert.IsTrue(File.Exists("Smart Sender Pro.exe"));
        }

        // Missing files has no spare URL; either job keeps the files it had.
        [TestCase("btn_Update")]
        [TestCase("btn_OtherFiles")]
        public void WithoutServer_ShowsConnectionMessageAndEnablesButtons(string button)
        {
            File.WriteAllText("Smart Sender Pro.exe.config", "old");
            Open(ClosedPort);
            Click(button);
            StringAssert.StartsWith("يرجي التحقق من اتصال جهاز الكمبيوتر بالانترنت", Answer("OK"));
            Assert.IsTrue(form.Controls[button].Enabled);
            Assert.AreEqual("old", File.ReadAllText("Smart Sender Pro.exe.config"));
            // The one-second pause then DoEvents checks that no second box appears and the form
            // stays open.
            Thread.Sleep(1000);
            Application.DoEvents();
            Assert.IsNull(MessageBox());
            Assert.IsFalse(form.IsDisposed);
        }

        [Test]
        public void OtherFiles_UnpacksThePackageIntoTheFolder_ThenCloses()
        {
            Open(Server);
            Click("btn_OtherFiles");
            Assert.AreEqual("تم تحميل الملفات لنجاح", Answer("OK"));
            WaitFor(() => form.IsDisposed);
            foreach (string file in new[] { "ReadMe.txt", Path.Combine("Data", "Sample.txt") })
                Assert.AreEqual(File.ReadAllText(Path.Combine(UpdateServer.Stubs, "AllFiles", file)), File.ReadAllText(file));
            // The downloaded package itself is not left in the folder.
            Assert.IsFalse(File.Exists("AllFiles.exe"));
        }
    }
}
