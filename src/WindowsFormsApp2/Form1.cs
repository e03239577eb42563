/*
 * Drives a two-stage search through a chosen folder tree of call logs and SDL trace files.
 * Choosing a folder starts the findNumber worker, which creates a timestamped output folder,
 * unpacks gzip call logs and lists the numbers found in SETUP and OFFERED lines. Picking numbers
 * copies them into the search box and enables Start, whose ProcessWorker collects call identifiers
 * from lines matching those numbers, widens the set through SIP lines, then extracts SDL signal
 * chunks that mention any identifier. Both workers share the selected folder, outputdirectory and
 * CIevents, and report through textlog, which writes to the log file and to the on-screen log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;


namespace WindowsFormsApp2{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Read buffer for the line loop in findNumber_DoWork; as a field it is shared form state,
        /// though only that worker uses it.
        /// </summary>
        string line;

        /// <summary>
        /// Call identifiers gathered by ProcessWorker across its passes; it is a list, so each
        /// Contains check scans it linearly, and entries are checked before each add.
        /// </summary>
        List<string> CIevents = new List<string>();

        /// <summary>
        /// Holds the chosen root folder; both workers read SelectedPath from their background
        /// threads and strip it from file paths to build relative names.
        /// </summary>
        private FolderBrowserDialog fdb1 = new FolderBrowserDialog();

        /// <summary>
        /// Set by findNumber_DoWork and read by errorlog and ProcessWorker, so the number search
        /// has to run before processing for output to land in the timestamped folder.
        /// </summary>
        private string outputdirectory = "";

        /// <summary>
        /// Start and Select begin disabled; they are enabled only through Select Logs, then the
        /// number search finishing, then a number being selected.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            StartProcess1.Enabled = false;
            selectLogButton.Enabled = true;
            selectnum.Enabled = false;
        }


        /// <summary>
        /// Runs on the UI thread, so it can read the search box directly and hand its text to the
        /// worker.
        /// </summary>
        private void StartProcess1_Click(object sender, EventArgs e)
        {

            logBox1.Clear();

            // The processing worker gets the search box's text, reads the folder selected earlier,
            // and writes into the output folder made by the number search.
            ProcessWorker.RunWorkerAsync(searchBox1.Text);



            // Start, Select Logs and Clear stay disabled while the worker runs; at its end the
            // worker re-enables only Select Logs.
            StartProcess1.Enabled = false;
            selectLogButton.Enabled = false;
            clearSearchButton.Enabled = false;


        }


        /// <summary>
        /// Recursively lists files whose names start with calllog; it is called anew each time, so
        /// files unpacked by an earlier loop show up in later ones.
        /// </summary>
        static string[] read_dir_calllog(string path)
        {

            return Directory.GetFiles(path, "calllog*", SearchOption.AllDirectories);

        }

        /// <summary>
        /// Same recursive listing, for names starting with SDL.
        /// </summary>
        static string[] read_dir_sdl(string path)
        {

            return Directory.GetFiles(path, "SDL*", SearchOption.AllDirectories);

        }



        private void logBox1_TextChanged(object sender, EventArgs e)
        {

        }

        private void searchBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends one timestamped line to log.txt in outputdirectory, opening and closing the file
        /// per call; it touches no controls, so workers can call it directly.
        /// </summary>
        private void errorlog(string loginfo)
        {

            string s = "";
            s = "[" + DateTime.Now.ToString() + "] " + loginfo;

            File.AppendAllText(Path.Combine(outputdirectory, "log.txt"), s + Environment.NewLine);

        }
        /// <summary>
        /// Logs to the file, then marshals a timestamped copy onto the UI thread; Invoke waits
        /// until the text box has appended it, so the worker pauses for each message.
        /// </summary>
        private void textlog(string loginfo)
        {

            errorlog(loginfo);

            string s = "";
            s = "[" + DateTime.Now.ToString() + "] " + loginfo;

            logBox1.Invoke(new Action(() =>
            {

                logBox1.AppendText(s + Environment.NewLine);

            }));


        }


        /// <summary>
        /// Runs four stages in order: unpack remaining gzip files, collect identifiers from
        /// matching SETUP and OFFERED lines, widen the identifier set through SIP lines, then pull
        /// matching SDL signal chunks.
        /// </summary>
        private void ProcessWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            
            try
            {
                string CalllogLine;
                // Holds the identifiers found on a single SIP line before they are merged into
                // CIevents.
                List<string> CITEMP = new List<string>();
                CIevents.Clear();

                errorlog("Search Box contained: ");
                // The search text was read from the search box on the UI thread by Start.
                foreach (string w in ((string)e.Argument).Split())
                {
                    // Each whitespace-separated term is logged on its own line; blank lines in the
                    // search box show up as empty terms.
                    errorlog(w);
                }

                // Call logs were already unpacked by the number search, so this loop only handles
                // any left over; SDL files are unpacked only in this method.
                textlog("Checking for call log GZ files");
                foreach (var CallLog in read_dir_calllog(fdb1.SelectedPath))
                {

                    // Any path containing .gz counts as compressed, and the unpacked name drops
                    // every .gz occurrence, e.g. calllog1.txt.gz becomes calllog1.txt.
                    if (CallLog.Contains(".gz"))
                    {
                        textlog("Found gz file: " + CallLog);
                        var original = File.OpenRead(CallLog);
                        var fileToDecompress = File.Create(CallLog.Replace(".gz", ""));
                        var decompressionStream = new GZipStream(original, CompressionMode.Decompress);
                        // Copies in 4096-byte blocks until Read returns 0 at the end of the
                        // stream.
                        byte[] buffer = new byte[4096];
                        int numRead;
                        while ((numRead = decompressionStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            fileToDecompress.Write(buffer, 0, numRead);
                        }

                        original.Close();
                        fileToDecompress.Close();
                        // The compressed file is deleted only after both streams are closed, so
                        // later loops read the unpacked copy.
                        File.Delete(CallLog);


                    }
                }
                textlog("Checking for GZ calllog files");
                //SDL
                foreach (var SDLfile in read_dir_sdl(fdb1.SelectedPath))
                {
                    // Same unpacking for SDL files; the unpacked copies are what the third pass
                    // reads.
                    if (SDLfile.Contains(".gz"))
                    {

                        textlog("Found gz file: " + SDLfile);
                        var original = File.OpenRead(SDLfile);
                        var fileToDecompress = File.Create(SDLfile.Replace(".gz", ""));
                        var decompressionStream = new GZipStream(original, CompressionMode.Decompress);
                        byte[] buffer = new byte[4096];
                        int numRead;
                        while ((numRead = decompressionStream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            fileToDecompress.Write(buffer, 0, numRead);
                        }

                        original.Close();
                        fileToDecompress.Close();
                        File.Delete(SDLfile);
                    }
                }
                textlog("GZ checks complete");



                textlog("Read Call Logs to locate calls");

                errorlog("Start reading Calllogs Collect the Offer and setup ");
                // Per-file flag set to 1 once any line of the current file matched, which triggers
                // copying the whole file to the output folder; it is reset after each file.
                int valid_callflow = 0;
                foreach (var CallLog in read_dir_calllog(fdb1.SelectedPath))
                {
                    string newfile = System.IO.Path.GetFileNameWithoutExtension(CallLog);
                    // The relative path starts with a separator, so [0] is empty, [1] is the first
                    // subfolder and [3] the third level. Shallower trees throw here and end the
                    // whole run in the catch below.
                    string[] split_node = CallLog.Replace(fdb1.SelectedPath, "").Split(Path.DirectorySeparatorChar);

                    textlog("Reading " + CallLog.Replace(fdb1.SelectedPath, "") + System.IO.Path.GetFileNameWithoutExtension(CallLog));

                    StreamReader sr = new StreamReader(CallLog);
                    while ((CalllogLine = sr.ReadLine()) != null)
                    {


                        // A cheap substring test first; the split then confirms SETUP is exactly
                        // field [2] and that at least seven fields exist, so [5] and [6] can be
                        // read.
                        if (CalllogLine.Contains("SETUP"))
                        {
                            string[] clarrays = CalllogLine.Split('|');
                            if (clarrays.Count() > 6 && clarrays[2] == "SETUP")
                            {
                                // Splitting the search text on whitespace gives empty entries
                                // around line breaks, e.g. "1001\r\n2002\r\n" yields "1001", "",
                                // "2002", "", "", so blanks are skipped.
                                foreach (var w in ((string)e.Argument).Split())
                                    {
                                        if (w != "")
                                        {       
                                            // Matching is by substring on fields [5] and [6], so
                                            // the term 1001 also matches 91001 or 10012.
                                            if (clarrays[5].Contains(w) || clarrays[6].Contains(w))
                                            {
                                                // Fields [3] and [4] of the matching line become
                                                // call identifiers for the later passes.
                                                if (CIevents.Contains(clarrays[3]) == false)
                                                {
                                                    CIevents.Add(clarrays[3]);
                                                }

                                                if (CIevents.Contains(clarrays[4]) == false)
                                                {
                                                    CIevents.Add(clarrays[4]);
                                                }

                                                errorlog(split_node[1]);
                                                errorlog(split_node[3]);
                                                // Matching lines are appended to a flat file named
                                                // after the first subfolder and the log's name, e.g.
                                                // node1_calllog1.txt.
                                                File.AppendAllText(Path.Combine(outputdirectory, split_node[1] + "_" + newfile + ".txt"), CalllogLine + Environment.NewLine);

                                                valid_callflow = 1;

                                            }

                                        }
                                    }
                                }
                        }

                        // OFFERED lines get the same test and recording; here the stored
                        // identifiers have line feeds removed.
                        if (CalllogLine.Contains("OFFERED"))
                        {

                            string[] clarrays = CalllogLine.Split('|');
                            if (clarrays.Count() > 6 && clarrays[2] == "OFFERED")
                            {
                                foreach (var w in ((string)e.Argument).Split())
                                {
                                    if (w != "")
                                    {
                                        if (clarrays[5].Contains(w) || clarrays[6].Contains(w))
                                        {
                                            if (CIevents.Contains(clarrays[3]) == false)
                                            {
                                                CIevents.Add(clarrays[3].Replace("\n", ""));
                                            }

                                            if (CIevents.Contains(clarrays[4]) == false)
                                            {
                                                CIevents.Add(clarrays[4].Replace("\n", ""));
                                            }

                                            File.AppendAllText(Path.Combine(outputdirectory, split_node[1] + "_" + newfile + ".txt"), CalllogLine + Environment.NewLine);

                                            valid_callflow = 1;

                                        }
                                    }
                                }
                            }


                        }

                    }

                    errorlog("Done");
                    sr.Close();

                    // A file with at least one match is copied whole into a subfolder named after
                    // its first path segment, e.g. node1\calllog1.txt.
                    if (valid_callflow == 1)
                    {
                        errorlog("CallLogs file " + newfile + " Contains Data about call, copy it");
                        String calllog_copy = File.ReadAllText(CallLog);
                        System.IO.Directory.CreateDirectory(Path.Combine(outputdirectory, split_node[1]));
                        File.WriteAllText(Path.Combine(outputdirectory, split_node[1], newfile + ".txt"), calllog_copy);

                    }
                    valid_callflow = 0;


                }

                textlog("Got the first set of numbers, lets Get the SIP IDs");

                errorlog("Reread files to collect SIP id's");

                // Second pass over the same call logs, matching SIP lines whose field [2] is a
                // known identifier and collecting further identifiers from them.
                foreach (var CallLog in read_dir_calllog(fdb1.SelectedPath))
                {
                    string newfile = System.IO.Path.GetFileNameWithoutExtension(CallLog);
                    string[] split_node = CallLog.Replace(fdb1.SelectedPath, "").Split(Path.DirectorySeparatorChar);

                    textlog("Reading " + CallLog.Replace(fdb1.SelectedPath, "") + System.IO.Path.GetFileNameWithoutExtension(CallLog));

                    StreamReader sr = new StreamReader(CallLog);
                    while ((CalllogLine = sr.ReadLine()) != null)
                    {
                        // Cleared per line, so the merge below only sees identifiers from the
                        // current line.
                        CITEMP.Clear();
                        if (CalllogLine.Contains("SIP"))
                        {
                            string[] clarrays = CalllogLine.Split('|');
                            // Field [1] must mention SIP and field [2] must already be in
                            // CIevents, either from the first pass or from an earlier SIP line in
                            // this pass.
                            if (clarrays[1].Contains("SIP") == true && CIevents.Contains(clarrays[2]) == true)
                            {


                                // The line goes to the same flat file used by the first pass.
                                File.AppendAllText(Path.Combine(outputdirectory, split_node[1] + "_" + newfile + ".txt"), CalllogLine + Environment.NewLine);
                                valid_callflow = 1;

                                // Field [12] holds a SIP call ID. The part before '@' and the
                                // second and third '^'-separated parts, where present, become new
                                // identifiers.
                                string[] SIPCallID = clarrays[12].Split('@');
                                if (CIevents.Contains(SIPCallID[0]) == false)
                                {
                                    CITEMP.Add(SIPCallID[0]);
                                }
                                string[] CIids = clarrays[12].Split('^');
                                if (CIids.Count() > 1 && CIevents.Contains(CIids[1]) == false)
                                {
                                    CITEMP.Add(CIids[1]);
                                }
                                if (CIids.Count() > 2 && CIevents.Contains(CIids[2]) == false)
                                {
                                    CITEMP.Add(CIids[2]);
                                }

                            }

                            
                        }

                        // Merging after each line lets identifiers found here match SIP lines read
                        // later; lines already read are not checked again.
                        foreach (string SIPID in CITEMP)
                        {
                            string cleanID = SIPID.Replace("\n", "");
                            // Line feeds are stripped before comparison, and the two excluded
                            // literals and identifiers already present are skipped.
                            if (cleanID != "00000000000000000000000000000000" && cleanID != "*" && CIevents.Contains(cleanID)==false)
                            {
                                CIevents.Add(cleanID);
                            }
                       }
                        

                    }
                    sr.Close();

                    // As in the first pass, a file with any matching SIP line is written whole to
                    // the output subfolder, replacing the copy made earlier.
                    if (valid_callflow == 1)
                    {
                        errorlog("CallLogs file " + newfile + " Contains Data about call, copy it");
                        String calllog_copy = File.ReadAllText(CallLog);
                        System.IO.Directory.CreateDirectory(Path.Combine(outputdirectory, split_node[1]));
                        File.WriteAllText(Path.Combine(outputdirectory, split_node[1], newfile + ".txt"), calllog_copy);

                    }
                    valid_callflow = 0;


                }



                errorlog("OK - SDL Processing....... Process the SDL Files for all the Call CI's");

                valid_callflow = 0;
                textlog("Read SDL Logs - part 3");

                // CIevents is cleared at the start of each run, so only this run's identifiers
                // are searched.
                foreach (string sd in CIevents)
                {
                    errorlog("CI Events Found: " + sd);
                }
                errorlog("Process the SDL Files for all the CAll CI's");
                textlog("Completed the call identifier search, collecting info about the call.");
               
                // Third pass: each SDL file is cut into signal chunks, and each chunk mentioning
                // any identifier is written out.
                foreach (var SDLfile in read_dir_sdl(fdb1.SelectedPath))
                {
                    string newfile = System.IO.Path.GetFileNameWithoutExtension(SDLfile);
                    string sdfile = SDLfile.Replace(fdb1.SelectedPath, "");
                    textlog("Read " + SDLfile.Replace(fdb1.SelectedPath, "") + newfile);

                    // The whole file is held in memory, both for chunking and for the full copy
                    // written at the end.
                    String sdl_contents = File.ReadAllText(SDLfile);
                    // Each entry of sdl_signals is the text between consecutive "SdlSig" markers, or after
                    // the last one, used to match call identifiers per signal.
                    List<string> sdl_signals = new List<string>();
                    int nextSignal = 0;
                    int lastSignal = 0;
                    do
                    {
                        // Searching from one past the previous marker finds the next marker
                        // without finding the same one twice; -1 ends the loop.
                        nextSignal = sdl_contents.IndexOf("SdlSig", lastSignal);
                        if (nextSignal >= 0)
                        {
                            int diff = lastSignal - 30;
                            if (diff < 0)
                            {
                                diff = 0;
                            }
                            // The slice starts up to 30 characters before the previous marker and
                            // is trimmed, so each chunk carries a little leading context. Example:
                            // markers at 0 and 100 give a first chunk Substring(0, 1), then
                            // lastSignal 1 gives diff 0 and a chunk of length 100.
                            sdl_signals.Add(sdl_contents.Substring(diff, nextSignal - lastSignal + 1).Trim());
                            lastSignal = nextSignal + 1;
                        }
                    } while (nextSignal >= 0);
                    // The text from up to 30 characters before the last marker to the end becomes
                    // the final chunk; with no markers at all this is the whole file.
                    sdl_signals.Add(sdl_contents.Substring(Math.Max(lastSignal - 30, 0)).Trim());
                    
                    valid_callflow = 0;

                    sdfile = sdfile.Split(Path.DirectorySeparatorChar)[1];
                    
                        foreach (string s in sdl_signals)
                        {
                            foreach (var CI in CIevents)
                            {
                                // Empty identifiers are skipped because every string contains the
                                // empty string, so they would match every chunk.
                                if (CI != "")
                                {
                                    if (s.Contains(CI))
                                    {

                                        // Each matching chunk is appended under a header naming
                                        // the server folder and file, into one output file per
                                        // server.
                                        File.AppendAllText(Path.Combine(outputdirectory, sdfile + ".txt"), "\n" + "[Server:" + sdfile + " File:" + newfile + "]" + Environment.NewLine);
                                        // Occurrences of MrmAllocateMohResourceReq are wrapped in
                                        // asterisks so they stand out in the output.
                                        string marked = s.Replace("MrmAllocateMohResourceReq", "******* MrmAllocateMohResourceReq ****** ");
                                        File.AppendAllText(Path.Combine(outputdirectory, sdfile + ".txt"), marked + Environment.NewLine);
                                        valid_callflow = 1;
                                        // Stops at the first matching identifier, so a chunk is
                                        // written once even when it mentions several.
                                        break;
                                    }
                                }
                            }
                        }
                      
                    // A file with any matching chunk is also copied whole into the server's output
                    // subfolder.
                    if (valid_callflow == 1)
                        {
                            valid_callflow = 0;
                            errorlog("SDL file " + newfile + " Contains Data about call, copy it");
                            System.IO.Directory.CreateDirectory(Path.Combine(outputdirectory, sdfile));
                            File.WriteAllText(Path.Combine(outputdirectory, sdfile, newfile + ".txt"), sdl_contents);

                        }
                }

                errorlog("Files Review completed. CI's");
                textlog("Finished");
                textlog("Output data folder: " + outputdirectory);
                // Controls are re-enabled on the UI thread.
                selectLogButton.Invoke(new Action(() => selectLogButton.Enabled = true));

            }

            catch (Exception ex)
            {
                // A failure in any stage lands here, is written to both logs, and Select Logs is
                // re-enabled so a new folder can be chosen.
                textlog(" [331] Exception caught." + ex);
                selectLogButton.Invoke(new Action(() => selectLogButton.Enabled = true));
            }



        }



        private void Form1_Load(object sender, EventArgs e)
        {

        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            // Shows a fixed informational message; it reads and changes no state.
            MessageBox.Show("This program is designed to parse the RTMT logs and return only the data that fits a call." + Environment.NewLine + "    It will uncompress gz files.    Please provide a phone number or a sip call id (complete id) to look for." + Environment.NewLine + "If you have ideas for more programs, let me know.  " + Environment.NewLine + "  If you like this program please considering donating to my non profit, it is in dire need of funds," + Environment.NewLine + " for the service requests already in the works for the year." + Environment.NewLine + Environment.NewLine + Environment.NewLine + "https://www.nonprofit.example  It is TAX DEDUCITABLE" + Environment.NewLine + Environment.NewLine + Environment.NewLine + "Created by Alex Sample 2017/2018/2019/2020/2021");
        }

 

        /// <summary>
        /// Runs when a folder is chosen: creates the output folder, unpacks gzip call logs, gathers
        /// the distinct values of fields [5] and [6] from SETUP and OFFERED lines, and lists them
        /// sorted in the list view.
        /// </summary>
        private void findNumber_DoWork(object sender, DoWorkEventArgs e)
        {

            // The folder name comes from the local date and time with slashes, spaces and colons
            // removed, e.g. 3/14/2021 9:05:07 AM gives 314202190507AM, so the format follows the
            // current culture.
            outputdirectory = DateTime.Now.ToString().Replace("/", "");
            outputdirectory = outputdirectory.Replace(" ", "");
            outputdirectory = outputdirectory.Replace(":", "");
            // The timestamp is appended to the selected path itself, making a sibling folder such
            // as C:\logs-output-314202190507AM.
            outputdirectory = fdb1.SelectedPath + "-output-" + outputdirectory;

            // Created before the first errorlog call, so log.txt can be written inside it.
            System.IO.Directory.CreateDirectory(outputdirectory);
            errorlog("Output Directory set to  " + outputdirectory);


            // Distinct numbers in first-seen order until sorted below; a Contains check before
            // each add keeps duplicates out.
            List<string> phoneNumbers = new List<string>();

            textlog("Check for gz files in the calllogs");
            // Unpacks compressed call logs the same way as ProcessWorker, deleting each .gz file
            // after writing its unpacked copy.
            foreach (var CallLog in read_dir_calllog(fdb1.SelectedPath))
            {

                if (CallLog.Contains(".gz"))
                {
                    var original = File.OpenRead(CallLog);
                    var fileToDecompress = File.Create(CallLog.Replace(".gz", ""));
                    var decompressionStream = new GZipStream(original, CompressionMode.Decompress);
                    byte[] buffer = new byte[4096];
                    int numRead;
                    while ((numRead = decompressionStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        fileToDecompress.Write(buffer, 0, numRead);
                    }

                    original.Close();
                    fileToDecompress.Close();
                    File.Delete(CallLog);

                    textlog("Unpacked...." + CallLog);
                }
            }
            textlog("Start reading the Call logs");
            // Enumerated again, so the unpacked copies are the ones read.
            foreach (var CallLog in read_dir_calllog(fdb1.SelectedPath))
            {
                textlog("Reading " + CallLog.Replace(fdb1.SelectedPath, "") + System.IO.Path.GetFileNameWithoutExtension(CallLog));

                System.IO.StreamReader aFile = new System.IO.StreamReader(CallLog);
                while ((line = aFile.ReadLine()) != null)
                {
                    string[] clarrays = line.Split('|');
                    // Only lines with seven or more pipe fields are examined; fields [5] and [6]
                    // are both recorded for SETUP and for OFFERED lines, even when empty.
                    if (clarrays.Count() > 6)
                    {

                        if (clarrays[2] == "SETUP")
                        {
                            if (phoneNumbers.Contains(clarrays[5]) == false)
                            {
                                phoneNumbers.Add(clarrays[5]);
                                errorlog("Add a Setup " + clarrays[5]);
                            }
                          
                            if (phoneNumbers.Contains(clarrays[6]) == false)
                            {
                                phoneNumbers.Add(clarrays[6]);
                                errorlog("Add a Setup " + clarrays[6]);
                            }
                        }


                        if (clarrays[2] == "OFFERED")
                        {
                            if (phoneNumbers.Contains(clarrays[5]) == false)
                            {
                                phoneNumbers.Add(clarrays[5]);
                                errorlog("Add a Offered " + clarrays[5]);
                            }
                          
                            if (phoneNumbers.Contains(clarrays[6]) == false)
                            {
                                phoneNumbers.Add(clarrays[6]);
                                errorlog("Add a Offered " + clarrays[6]);
                            }
                        }





                    }

                }
                aFile.Close();
                errorlog("Done Reading");
            }
            textlog("Listing found phone numbers");
            // Sorted with the default string comparison, so numbers order by characters rather
            // than value, e.g. 100 sorts before 99.
            phoneNumbers.Sort();
            foreach (string str in phoneNumbers)
            {
                try
                {
                    // Line feeds are removed for display; the item is built here but added on the
                    // UI thread.
                    var lv1 = new ListViewItem(str.Replace("\n", ""));
                    // Each number is added through a separate Invoke; a failure is logged and
                    // skips only that number.
                    listView1.Invoke(new Action(() =>
                    {

                        listView1.Items.Add(lv1);

                    }));
                }

                catch (Exception ex)
                {
                    errorlog(" Exception caught." + ex);
                }

            }
            // These controls are enabled on the UI thread.
            listView1.Invoke(new Action(() =>
            {
                // Enabling Select and Clear lets numbers be moved into the search box; Select Logs
                // stays disabled until ProcessWorker ends.
                listView1.Show();
                listView1.Refresh();
                selectnum.Enabled = true;
                clearSearchButton.Enabled = true;
            }));

        }

        /// <summary>
        /// Opens the folder picker; cancelling changes nothing.
        /// </summary>
        private void button_SelectLogs(object sender, EventArgs e)
        {
            fdb1.Description = "Select CUCM log Folder";
            if (fdb1.ShowDialog() == DialogResult.OK)
            {
                // Disabling the button keeps findNumber from being started again while it runs,
                // and the list is emptied of the previous folder's numbers.
                selectLogButton.Enabled = false;
                listView1.Items.Clear();
                findNumber.RunWorkerAsync();
            }




        }

        private void clearSearchButton_Click(object sender, EventArgs e)
        {
            // Empties the search box and leaves the listed numbers in place.
            searchBox1.Clear();
        }

        /// <summary>
        /// Appends the first selected number as its own line, the form ProcessWorker splits on.
        /// </summary>
        private void selectnum_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected this index throws; the catch logs it and Start keeps its
                // current state.
                ListViewItem lv2 = listView1.SelectedItems[0];
                searchBox1.AppendText(lv2.Text + Environment.NewLine);
                StartProcess1.Enabled = true;
            }
            catch (Exception ex)
            {
                errorlog(" Exception caught." + ex);
            }
        }
    }
}
