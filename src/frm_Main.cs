/*
 * Downloads fresh copies of a program and its config file, or a bundle of extra files, into the
 * working directory. Each button first kills any chromedriver and program processes, moves the
 * buttons aside and starts a background thread, so later UI changes go through Invoke.
 * StartFileUpdateing fetches one file into a ".new" copy and then swaps it into place. It tries
 * the host from the settings first, then a host read from a local vpsip file, then an optional
 * spare URL. On success the program is started again and the form closes.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

namespace UpdatePrograms
{
    public partial class frm_Main : Form
    {
        /// <summary>
        /// StartFileUpdateing replaces this exact text within a URL when it falls back to the host
        /// read from vpsip.
        /// </summary>
        private string Static_IP = Properties.Settings.Default.Static_IP;

        private string ProName = "Smart Sender Pro.exe";
        private string FileName = "Smart Sender Pro.exe.config";
        private string Config_Domain = "http://updates.example/config";
        private string Program_Domain = "http://updates.example/smartexe";

        private string Config_IP_URL = "";
        private string Program_IP_URL = "";

        public frm_Main()
        {
            InitializeComponent();

            // The spaces in the file name are written as %20 so the URLs are valid.
            Config_IP_URL = "http://" + Static_IP + "/AutoUpdatePro/Smart%20Sender%20Pro.exe.config";
            Program_IP_URL = "http://" + Static_IP + "/AutoUpdatePro/Smart%20Sender%20Pro.exe";
        }
        private void btn_Update_Click(object sender, EventArgs e)
        {
            CloseCurrentChromesAndPro();
            btn_Update.Enabled = false;
            // Moves both buttons from x=126 to x=224 so they clear the loading image, which spans
            // x=19 to 209 (19 + 190 width) once it is shown.
            btn_Update.Location = new Point(224, 135);
            btn_OtherFiles.Location = new Point(224, 197);

            // The background thread keeps the form responsive while downloading and does not keep
            // the process alive if the form exits.
            Thread thd = new Thread(Starting) { IsBackground = true };
            thd.Start();
        }
        private void Starting()
        {
            try
            {
                // The config file is fetched first and saved hidden, and the executable is fetched
                // only if that worked. A false result simply ends here because StartFileUpdateing
                // has already shown its own error.
                if (StartFileUpdateing(Config_IP_URL, Config_Domain, FileName, true))
                {
                    if (StartFileUpdateing(Program_IP_URL, Program_Domain, ProName, false))
                    {
                        MessageBox.Show("تم تحديث البرنامج بنجاح");
                        // Starts the updated program by its bare file name, and a failure to start
                        // is ignored.
                        try { Process.Start(ProName); } catch { }
                        try
                        {
                            // Close has to run on the UI thread, and any failure here is
                            // swallowed.
                            this.Invoke(new Action(() => this.Close()));
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches exceptions that escape StartFileUpdateing's own handlers, showing a
                // generic retry message and then the raw exception text.
                MessageBox.Show("لم يتم التحديث . يرجي اعادة المحاولة", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_OtherFiles_Click_1(object sender, EventArgs e)
        {
            CloseCurrentChromesAndPro();
            btn_OtherFiles.Enabled = false;
            btn_Update.Location = new Point(224, 135);
            btn_OtherFiles.Location = new Point(224, 197);
            Thread thd = new Thread(StartDownloadZip) { IsBackground = true };
            thd.Start();
        }
        private void StartDownloadZip()
        {
            try
            {
                // No spare URL is passed, so a failed download falls back only to the vpsip host
                // before the error surfaces.
                if (StartFileUpdateing("http://" + Static_IP + "/AutoUpdatePro/AllFiles.exe", "", "AllFiles.exe", false))
                {
                    // Extracts the downloaded bundle over the working directory and deletes the
                    // bundle afterwards.
                    UnZipFile("AllFiles");

                    MessageBox.Show("تم تحميل الملفات لنجاح");

                    try { Process.Start(ProName); } catch { }

                    try
                    {
                        this.Invoke(new Action(() => this.Close()));
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("لم يتم التحديث . يرجي اعادة المحاولة", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // The loading image is shown while a download runs, so its visibility serves as the
            // busy flag that blocks closing.
            if (pbLoading.Visible)
            {
                MessageBox.Show("يرجي انتظار اكتمال تحميل التحديث حتي لا تحدث مشكلة", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (MessageBox.Show("هل ترغب فى اغلاق البرنامج ؟", "", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                Application.Exit();
        }

        #region  updating function   
        /// <summary>
        /// Returns true once _FileName has been replaced by a downloaded copy. On failure it shows
        /// its own error and returns false. It runs on a worker thread, so every UI change is
        /// invoked.
        /// </summary>
        private Boolean StartFileUpdateing(String _FileURL, String _SpareFileURL, String _FileName, Boolean _HideFile)
        {
            Boolean Result = false;

            try
            {
                pbLoading.Invoke(new Action(() => pbLoading.Visible = true));

                WebClient wc = new WebClient();
                Thread.Sleep(5);

                // Downloading to a name like "Smart Sender Pro.exe.new" leaves the current file
                // untouched until the download finishes. Any leftover .new file is deleted first.
                string NewFileName = _FileName + ".new";
                if (_FileName != "")
                    File.Delete(NewFileName);

                try
                {
                    wc.DownloadFile(_FileURL, NewFileName);

                    if (_HideFile)
                        File.SetAttributes(NewFileName, FileAttributes.Hidden);

                    Result = true;
                }
                catch (Exception ex)
                {
                    // If vpsip is missing, is empty, or its host also fails, control drops to the
                    // spare URL below. With no spare URL, the first download's exception is
                    // rethrown to the outer handlers.
                    try
                    {
                        string file = File.ReadAllText(".\\vpsip");

                        if (file != null && file != "")
                        {
                            string Real_Static_IP = file.Replace("\n", "").Trim();
                            wc.DownloadFile(_FileURL.Replace(Static_IP, Real_Static_IP), NewFileName);

                            if (_HideFile)
                                File.SetAttributes(NewFileName, FileAttributes.Hidden);

                            Result = true;
                        }
                        else
                            throw ex;
                    }
                    catch
                    {
                        if (_SpareFileURL != "")
                        {
                            wc.DownloadFile(_SpareFileURL, NewFileName);

                            if (_HideFile)
                                File.SetAttributes(NewFileName, FileAttributes.Hidden);

                            Result = true;
                        }
                        else
                            throw ex;
                    }
                }

                // This point is reached only after one attempt succeeded, since every failed path
                // above throws. The old file is deleted first because File.Move will not overwrite
                // an existing target.
                File.Delete(_FileName);
                File.Move(NewFileName, _FileName);

                pbLoading.Invoke(new Action(() => pbLoading.Visible = false));
            }
            catch (WebException)
            {
                // A network failure on the last attempt hides the loader, re-enables the buttons
                // and returns false.
                pbLoading.Invoke(new Action(() => pbLoading.Visible = false));
                EnableAllButtons();
                MessageBox.Show("يرجي التحقق من اتصال جهاز الكمبيوتر بالانترنت واعادة المحاولة " +
                    "\nوفي حالة استمرار المشكلة يرجي تحميل التحديث يدويا " +
                    "\nعن طري التواصل مع الدعم الفني والحصول على رابط التحميل", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (UnauthorizedAccessException)
            {
                // On an access error the form is closed instead of the buttons being re-enabled.
                MessageBox.Show("يرجي اعادة تشغيل جهاز الكمبيوتر " +
                    "\nواعادة محاولة التحديث الآلي مره اخري", "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                this.Invoke(new Action(() => this.Close()));
            }
            catch (Exception ex)
            {
                EnableAllButtons();
                pbLoading.Invoke(new Action(() => pbLoading.Visible = false));
                MessageBox.Show(ex.ToString());
            }

            return Result;
        }
        #endregion
        #region methods
        /// <summary>
        /// Kills every process named chromedriver or matching the program's name before its files
        /// are replaced, and ignores any failure.
        /// </summary>
        private void CloseCurrentChromesAndPro()
        {
            try
            {
                Process[] chromeDriverProcesses = Process.GetProcessesByName("chromedriver");

                foreach (Process process in chromeDriverProcesses)
                {
                    process.Kill();
                }
            }
            catch { }

            try
            {
                // GetProcessesByName takes the name without its extension, so "Smart Sender
                // Pro.exe" becomes "Smart Sender Pro".
                Process[] SmartPro_Processes = Process.GetProcessesByName(ProName.Replace(".exe", ""));

                foreach (Process process in SmartPro_Processes)
                {
                    process.Kill();
                }
            }
            catch { }

            // Kill does not wait for the process to end, so this two-second pause gives the killed
            // processes time to exit.
            Thread.Sleep(2000);
        }
        /// <summary>
        /// Called from the worker thread, so each Button's Enabled change is marshalled through
        /// Invoke, and other controls are left alone.
        /// </summary>
        private void EnableAllButtons()
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (this.Controls[i] is Button)
                    this.Controls[i].Invoke(new Action(() => this.Controls[i].Enabled = true));
            }
        }
        /// <summary>
        /// Runs .\&lt;exeFileName&gt;.exe through cmd with /extract pointing at a temp folder and
        /// waits for it. It then copies the extracted tree into the working directory and deletes
        /// both the temp folder and the archive.
        /// </summary>
        private void UnZipFile(string exeFileName)
        {
            string selfExePath = ".\\" + exeFileName + ".exe";
            string destinationPath = ".\\";
            // A fresh GUID-named folder under the temp directory keeps each extraction separate.
            string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempPath);
            string _arguments = @"/C " + selfExePath + " /extract:\"" + tempPath + "\"";

            ProcessStartInfo psi = new ProcessStartInfo("cmd.exe", _arguments);
            psi.WindowStyle = ProcessWindowStyle.Hidden;

            Process p = Process.Start(psi);
            p.WaitForExit();

            string[] Files = Directory.GetFiles(tempPath, "*.*", SearchOption.AllDirectories);

            foreach (string item in Files)
            {
                // For example, tempPath C:\T\g and item C:\T\g\sub\a.dll give sub\a.dll, which is
                // copied to .\sub\a.dll over any existing file. Its folder is created first so
                // nested paths work.
                string findFile = item.Substring(tempPath.Length).TrimStart('\\', '/');
                string filePath_Pro = Path.Combine(destinationPath, findFile);

                Directory.CreateDirectory(Path.GetDirectoryName(filePath_Pro));
                File.Copy(item, filePath_Pro, true);
            }

            Directory.Delete(tempPath, true);
            File.Delete(selfExePath);
        }
        #endregion
    }
}
