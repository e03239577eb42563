/*
 * Drives the real Form1 window through its buttons and background workers against trace files
 * written to a fresh temp folder, then checks the listed numbers, the output files and the
 * buttons' states. The constructor builds a form and a temp tree for each test, and Dispose
 * removes both. MakeLogs writes the traces, SelectLogs answers the folder dialog and waits for the
 * findNumber worker, and Start picks numbers and waits for ProcessWorker. Controls and fields are
 * reached by name through reflection, so a renamed member fails only at run time. Parallel runs
 * are turned off because the tests share static WinForms state and the application's open-form
 * list.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WindowsFormsApp2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Parse4rtmt.Tests
{
    /// <summary>
    /// xunit makes a new instance for each test and calls Dispose after it, so no form, file or
    /// output folder carries over between tests.
    /// </summary>
    public class FormTests : IDisposable
    {
        /// <summary>
        /// The Start test expects SIPL lines whose CI field is this value to stay out of the call
        /// output.
        /// </summary>
        const string Zero = "00000000000000000000000000000000";
        /// <summary>
        /// Unique per test; the output folder is expected beside logs in here, so deleting temp
        /// removes it too.
        /// </summary>
        readonly string temp = Path.Combine(Path.GetTempPath(), "p4r-" + Guid.NewGuid().ToString("N"));
        readonly string logs;
        readonly Form1 form = new Form1();

        /// <summary>
        /// Creates logs before the form is shown, then pumps once so messages queued by Show are
        /// handled before any test clicks.
        /// </summary>
        public FormTests()
        {
            logs = Path.Combine(temp, "logs");
            Directory.CreateDirectory(logs);
            // As under a debugger on Windows: touching a control from a worker thread throws.
            Control.CheckForIllegalCrossThreadCalls = true;
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// The form goes first, then the recursive delete removes the traces, their unzipped copies
        /// and the output folder.
        /// </summary>
        public void Dispose()
        {
            form.Dispose();
            Directory.Delete(temp, true);
        }

        /// <summary>
        /// A missing name makes GetField return null and this call throw, and a wrong T throws
        /// InvalidCastException, so a renamed control breaks here at run time.
        /// </summary>
        T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Builds a relative path of server, a fixed chain of folders, then folder and file;
        /// MakeLogs writes under it and tests rebuild it to find the same files.
        /// </summary>
        static string Ccm(string server, string folder, string file)
        {
            return Path.Combine(server, "20261213", "cm", "trace", "ccm", folder, file);
        }

        // Writes a trace file under logs/, gzipped when its name ends in .gz.
        void Write(string relative, params string[] lines)
        {
            string path = Path.Combine(logs, relative);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Lines are joined with \n and closed with one more, so the last line is terminated
            // like the others.
            byte[] text = Encoding.ASCII.GetBytes(string.Join("\n", lines) + "\n");
            // When a GZipStream wraps file it is disposed first, which writes the compressed tail
            // before the file closes; for a plain name both usings dispose the same stream.
            using (Stream file = File.Create(path))
            using (Stream output = path.EndsWith(".gz") ? new GZipStream(file, CompressionMode.Compress) : file)
            {
                output.Write(text, 0, text.Length);
            }
        }

        /// <summary>
        /// Puts ci at index 2 and callId at index 12 of the |-split line; each filler equals its
        /// own index, so a field that lands in the wrong place is easy to spot.
        /// </summary>
        static string Sip(string ci, string callId)
        {
            return "2026/12/13 10:00:01.000|SIPL|" + ci + "|3|4|5|6|7|8|9|10|11|" + callId + "|13";
        }

        // Two servers: cucm1 with a .gz call log and a .gz SDL trace, cucm2 with a plain call log and
        // a plain SDL trace that starts with its first signal.
        void MakeLogs()
        {
            // The Start test expects 1001's call to take in CI 11111, the SIPL lines for 11111 and
            // 22222 that it reaches through their call ids, and the MOH signal for 33333, but
            // nothing for 99991, which belongs to 5005 and 6006.
            Write(Ccm("cucm1", "calllogs", "calllogs_00000001.txt.gz"),
                "2026/12/13 10:00:00.000|CC|SETUP|11111|11112|1001|2002|x",
                "2026/12/13 10:00:00.500|CC|SETUP|99991|99992|5005|6006|x",
                Sip("11111", "abc@host^22222^" + Zero),
                Sip("22222", "def@host^*^33333"),
                Sip(Zero, "ghi@host^55555^55556"),
                Sip("99991", "jkl@host^99993^99994"),
                Sip("11111", "mno@host"));
            Write(Ccm("cucm1", "sdl", "SDL001_100_000001.txt.gz"),
                "00000001.000 |10:00:00.000 |SdlSig    |CcSetupReq   CI=11111",
                "00000002.000 |10:00:00.100 |SdlSig    |MrmAllocateMohResourceReq   CI=33333",
                "00000003.000 |10:00:00.200 |SdlSig    |CcReleaseReq   CI=99991",
                "00000004.000 |10:00:00.300 |SdlSig    |CcEnd");
            // The 8008 line has one field fewer than the other SETUP lines, and 8008 is not
            // expected in the list.
            Write(Ccm("cucm2", "calllogs", "calllogs_00000002.txt"),
                "2026/12/13 10:00:02.000|CC|OFFERED|44441|44442|3003|2002|x",
                "2026/12/13 10:09:00.100|CC|SETUP|27001|27002|8008");
            // The first line has no sequence and time prefix; the Start test expects it right
            // after the file header.
            Write(Ccm("cucm2", "sdl", "SDL002_100_000001.txt"),
                "SdlSig    |CcAlertReq   CI=44441",
                "00000002.000 |10:00:02.100 |SdlSig    |CcConnectReq   CI=44442");
        }

        // Clicks a button that starts a worker and pumps events, so textlog's Invoke gets through.
        void Run(BackgroundWorker worker, string button)
        {
            // PerformClick only starts the worker; the loop keeps pumping so the worker's Invoke
            // calls onto the UI thread can run, and the 60-second deadline keeps a hung worker
            // from stalling the run.
            Field<Button>(button).PerformClick();
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (worker.IsBusy && DateTime.Now < deadline)
            {
                Application.DoEvents();
            }
            Assert.False(worker.IsBusy);
            // Handles messages posted as the worker finished, such as its completion handler.
            Application.DoEvents();
        }

        // Hands the next form that opens over the window to answer, from the UI thread.
        Timer OnNextDialog(Action<Form> answer)
        {
            // A WinForms Timer ticks on the UI thread, also inside a modal dialog's loop; it stops
            // before answering, so each timer answers one dialog.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Any open form other than the main window counts as the dialog.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != form);
                if (dialog != null)
                {
                    timer.Stop();
                    answer(dialog);
                }
            };
            timer.Start();
            return timer;
        }

        // Select Logs, with the folder dialog answered OK on the preset folder.
        void SelectLogs()
        {
            Field<FolderBrowserDialog>("fdb1").SelectedPath = logs;
            // Disposing the timer after Run stops it if no dialog turned up.
            using (OnNextDialog(dialog => dialog.AcceptButton.PerformClick()))
            {
                Run(form.findNumber, "selectLogButton");
            }
        }

        // Selects the listed numbers at these positions, then clicks Start.
        void Start(params int[] items)
        {
            // Each number is selected, added, then deselected, so the next click adds only the
            // next item.
            foreach (int item in items)
            {
                Field<ListView>("listView1").Items[item].Selected = true;
                Field<Button>("selectnum").PerformClick();
                Field<ListView>("listView1").Items[item].Selected = false;
            }
            Run(form.ProcessWorker, "StartProcess1");
        }

        /// <summary>
        /// outputdirectory is set by Select Logs, so this works only after SelectLogs.
        /// </summary>
        string Output(string name)
        {
            return File.ReadAllText(Path.Combine(Field<string>("outputdirectory"), name));
        }

        [Fact]
        public void MainWindowOpensWithTitleIconAndStartAndSelectDisabled()
        {
            Assert.Equal("Parse4rtmt v2", form.Text);
            Assert.NotNull(form.Icon);
            Assert.False(Field<Button>("StartProcess1").Enabled);
            Assert.False(Field<Button>("selectnum").Enabled);
        }

        [Fact]
        public void AboutShowsTheProgramsMessageBox()
        {
            // If the click shows a modal box, PerformClick returns only after the timer closes it,
            // so shown is set by the time it is checked.
            Form shown = null;
            OnNextDialog(dialog =>
            {
                shown = dialog;
                dialog.Close();
            });
            Field<Button>("aboutButton").PerformClick();
            Assert.NotNull(shown);
        }

        [Fact]
        public void SelectLogsListsEachNumberOnceSortedAndMakesTheOutputFolder()
        {
            MakeLogs();
            SelectLogs();

            var numbers = Field<ListView>("listView1").Items.Cast<ListViewItem>().Select(item => item.Text);
            // Sorted, with 2002 listed once although both servers carry it.
            Assert.Equal(new[] { "1001", "2002", "3003", "5005", "6006" }, numbers);
            // The .gz call log is expected to be replaced by its unzipped copy.
            Assert.False(File.Exists(Path.Combine(logs, Ccm("cucm1", "calllogs", "calllogs_00000001.txt.gz"))));
            Assert.True(File.Exists(Path.Combine(logs, Ccm("cucm1", "calllogs", "calllogs_00000001.txt"))));
            // Exactly one logs-output-* folder appears beside logs and becomes outputdirectory.
            string output = Assert.Single(Directory.GetDirectories(temp, "logs-output-*"));
            Assert.Equal(output, Field<string>("outputdirectory"));
            Assert.True(File.Exists(Path.Combine(output, "log.txt")));
            Assert.True(Field<Button>("selectnum").Enabled);
            Assert.True(Field<Button>("clearSearchButton").Enabled);
        }

        [Fact]
        public void SelectAppendsTheHighlightedNumberAndClearEmptiesTheSearch()
        {
            MakeLogs();
            SelectLogs();
            ListView list = Field<ListView>("listView1");
            TextBox search = Field<TextBox>("searchBox1");

            // Item 2 is 3003 in the sorted list.
            list.Items[2].Selected = true;
            Field<Button>("selectnum").PerformClick();
            Assert.Equal("3003" + Environment.NewLine, search.Text);
            Assert.True(Field<Button>("StartProcess1").Enabled);

            // With nothing highlighted the search text stays the same and the exception goes to
            // log.txt.
            list.Items[2].Selected = false;
            Field<Button>("selectnum").PerformClick();
            Assert.Equal("3003" + Environment.NewLine, search.Text);
            Assert.Contains("Exception caught.", Output("log.txt"));

            Field<Button>("clearSearchButton").PerformClick();
            Assert.Equal("", search.Text);
        }

        [Fact]
        public void StartWritesTheCallsLinesSignalsAndCopies()
        {
            MakeLogs();
            SelectLogs();
            // Items 0 and 2 are 1001 and 3003.
            Start(0, 2);

            // The SDL traces are unzipped too by the end of Start.
            Assert.Empty(Directory.GetFiles(logs, "*.gz", SearchOption.AllDirectories));
            string lines = Output("cucm1_calllogs_00000001.txt");
            Assert.Contains("|SETUP|11111|11112|1001|2002|", lines);
            Assert.Contains("|SIPL|11111|", lines);
            Assert.Contains("|SIPL|22222|", lines);
            Assert.DoesNotContain("|SIPL|" + Zero, lines);
            Assert.DoesNotContain("99991", lines);
            Assert.Contains("|OFFERED|44441|44442|3003|2002|", Output("cucm2_calllogs_00000002.txt"));
            // Each server's output subfolder holds a copy equal to the unzipped source trace.
            Assert.Equal(File.ReadAllText(Path.Combine(logs, Ccm("cucm1", "calllogs", "calllogs_00000001.txt"))), Output(Path.Combine("cucm1", "calllogs_00000001.txt")));

            string signals = Output("cucm1.txt");
            Assert.Contains("[Server:cucm1 File:SDL001_100_000001]", signals);
            Assert.Contains("******* MrmAllocateMohResourceReq ******", signals);
            Assert.DoesNotContain("CcReleaseReq", signals);
            Assert.Equal(File.ReadAllText(Path.Combine(logs, Ccm("cucm1", "sdl", "SDL001_100_000001.txt"))), Output(Path.Combine("cucm1", "SDL001_100_000001.txt")));
            Assert.Contains("[Server:cucm2 File:SDL002_100_000001]" + Environment.NewLine + "SdlSig    |CcAlertReq", Output("cucm2.txt"));
            Assert.Contains("|SdlSig    |CcConnectReq   CI=44442", Output("cucm2.txt"));
            Assert.True(File.Exists(Path.Combine(Field<string>("outputdirectory"), "cucm2", "SDL002_100_000001.txt")));
            Assert.EndsWith("Output data folder: " + Field<string>("outputdirectory"), Output("log.txt").TrimEnd());
            Assert.Contains("] Finished", Field<TextBox>("logBox1").Text);
            Assert.True(Field<Button>("selectLogButton").Enabled);

            // Select Logs again lists the numbers anew, and a run for 5005 alone, in a new output
            // folder, finds only that call's signals.
            System.Threading.Thread.Sleep(1000);
            SelectLogs();
            // Still five items, so the list is rebuilt rather than appended to.
            Assert.Equal(5, Field<ListView>("listView1").Items.Count);
            // Clearing keeps 1001 and 3003 out of the second run.
            Field<Button>("clearSearchButton").PerformClick();
            // Item 3 is 5005, whose CI 99991 carries CcReleaseReq; 11111's CcSetupReq must be
            // gone.
            Start(3);
            Assert.Contains("CcReleaseReq", Output("cucm1.txt"));
            Assert.DoesNotContain("CcSetupReq", Output("cucm1.txt"));
        }

        [Fact]
        public void StartShowsItsFailureAndEnablesSelectLogsAgain()
        {
            MakeLogs();
            // A .gz name over plain text; the test expects the failed read to surface in logBox1
            // after Start and Select Logs to be enabled again.
            File.WriteAllText(Path.Combine(logs, Ccm("cucm2", "sdl", "SDL002_100_000002.txt.gz")), "not gzip");
            SelectLogs();
            Start(0);

            Assert.Contains("Exception caught.", Field<TextBox>("logBox1").Text);
            Assert.True(Field<Button>("selectLogButton").Enabled);
        }
    }
}
