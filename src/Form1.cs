/*
 * Relays ARK server chat between game servers and Discord, driven by a grid in which each row
 * holds one server's RCON address, password, install directory, map name, webhooks and channel
 * IDs. On load the grid is filled from user settings, and every 3000 ms a timer reads the newest
 * ServerGame log of each row in enabledServers and hands each unseen line to
 * AttemptSendRCONMessage, which classifies it, posts it to a webhook and, for public chat, sends
 * it over RCON to the other enabled rows. enabledServers and loggedLines are shared state that
 * SetEnabledServers and then SetInitialReadLines rebuild when an Enable box changes, so lines
 * already in a log at that moment are never relayed. A Discord client, started the first time an
 * enabled row has a bot channel ID, feeds channel messages back into the matching server. On close
 * every row is saved to settings with its Enable cell written as false.
 */
using Discord;
using Discord.WebSocket;
using Newtonsoft.Json;
using RconSharp;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ARK_Cross_Ark_Chat
{
    public partial class Form1 : Form
    {
        #region Variables
        /// <summary>
        /// Stays null until MakeSureDiscordBotIsOnline first runs; after that it is never replaced,
        /// so the client is created and logged in at most once per run, even if that login failed.
        /// </summary>
        private DiscordSocketClient _client;
        /// <summary>
        /// Rows whose EnableRCON cell reads as "true", rebuilt only by SetEnabledServers. The
        /// timer, the broadcast and the Discord handler walk this list instead of the grid. It
        /// holds references to the grid's rows, so edits to other cells of an enabled row take
        /// effect on the next read without a rebuild.
        /// </summary>
        private List<DataGridViewRow> enabledServers = new List<DataGridViewRow>();
        /// <summary>
        /// Mirrors the check state of the Require "/all" menu item; while true, public chat lines
        /// whose content lacks "/all" are neither posted nor relayed.
        /// </summary>
        private bool forceSlashAll = false;
        /// <summary>
        /// For each row, every log line already seen. The timer treats any line missing from the
        /// set as new. Sets grow with the log file and are emptied only when SetInitialReadLines
        /// runs.
        /// </summary>
        private Dictionary<DataGridViewRow, HashSet<string>> loggedLines = new Dictionary<DataGridViewRow, HashSet<string>>();
        /// <summary>
        /// Messages whose author ID equals this value are dropped at the top of
        /// DiscordMessageReceived.
        /// </summary>
        private ulong _excludedBotId = 0; // ID for the bot to exclude
        /// <summary>
        /// Passed as the bot token to LoginAsync in StartDiscordBotClient.
        /// </summary>
        private string token = "YOUR_BOT_TOKEN";
        /// <summary>
        /// Admins and AdminIDs are parallel lists: the name at index i is turned into a mention of
        /// the ID at index i in SendDiscordMessage, so AdminIDs needs an entry for every name. They
        /// are public so ShowAdmins can exchange them with Form2.
        /// </summary>
        public List<string> Admins = new List<string>();
        public List<string> AdminIDs = new List<string>();

        #endregion
        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The update check comes first and may block on a message box. The grid is filled before
        /// CellValueChanged is subscribed, then window geometry and admin lists are restored and
        /// the timer started. Because saved rows carry Enable as false, enabledServers starts empty
        /// and nothing is relayed until a box is ticked.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                CheckForUpdates();
                PopulateDataGrid();
                // Subscribing only after PopulateDataGrid means the cells set while loading do not
                // run the validation handler, so no box is unticked and no row removed during
                // load.
                ServerGrid.CellValueChanged += ServerGrid_CellValueChanged;
                LoadProperties();
                UpdateTimer.Start();
                Log("Loaded");
            }
            catch (Exception exception)
            {
                // An exception escaping one of the steps above skips every step after it,
                // including the timer start.
                Log($"{exception.Message}{Environment.NewLine}{exception.StackTrace}");
            }
        }

        #region Form Actions
        /// <summary>
        /// Restores the window's last Location and Size and the two admin lists, which ShowAdmins
        /// stores as comma-joined strings.
        /// </summary>
        private void LoadProperties()
        {
            try
            {
                Location = Properties.Settings.Default.Location;
                Size = Properties.Settings.Default.Size;
                Admins = Properties.Settings.Default.Admins.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                AdminIDs = Properties.Settings.Default.AdminIDs.Split(',').ToList();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Rebuilds grid rows from the strings SaveDataTable wrote, one string per row with cells
        /// joined by ';' in column order. A string made only of ';' and the letters of "true" and
        /// "false" holds no text data and is skipped; for example the uncommitted new row saves as
        /// ";;;;;false;;;;;;;;;" and is not brought back.
        /// </summary>
        private void PopulateDataGrid()
        {
            try
            {
                if (Properties.Settings.Default.SaveData != null)
                {
                    foreach (var row in Properties.Settings.Default.SaveData)
                    {
                        if (!string.IsNullOrEmpty(row))
                        {
                            if (!row.All(c => c == ';' || c == 't' || c == 'r' || c == 'u' || c == 'e' || c == 'f' || c == 'a' || c == 'l' || c == 's' || c == 'e'))
                            {
                                var splitRow = row.Split(';');

                                // A string from SaveDataTable has 14 values plus an empty field
                                // after the trailing ';', so it splits into 15 fields; strings
                                // with fewer than six fields are ignored.
                                if (splitRow.Length >= 6)
                                {
                                    int rowIndex = ServerGrid.Rows.Add();
                                    DataGridViewRow gridRow = ServerGrid.Rows[rowIndex];

                                    // Math.Min fills min(14, 15) = 14 cells for a full save and
                                    // drops the trailing empty field; a shorter save fills the
                                    // leading columns and leaves the rest empty.
                                    for (int columnIndex = 0; columnIndex < Math.Min(ServerGrid.Columns.Count, splitRow.Length); columnIndex++)
                                    {
                                        DataGridViewCell cell = gridRow.Cells[columnIndex];

                                        // Checkbox cells accept only "true" or "false" in any case
                                        // and store a bool; anything else, including the empty
                                        // field written for a box that was never set, becomes
                                        // false.
                                        if (cell is DataGridViewCheckBoxCell)
                                        {
                                            if (splitRow[columnIndex].ToLowerInvariant() == "true" || splitRow[columnIndex].ToLowerInvariant() == "false")
                                            {
                                                cell.Value = bool.Parse(splitRow[columnIndex].ToLowerInvariant());
                                            }
                                            else
                                            {
                                                cell.Value = false;
                                            }
                                        }
                                        else
                                        {
                                            // Text cells take the raw field, so an empty field
                                            // gives "" rather than null; the string.IsNullOrEmpty
                                            // checks elsewhere treat both alike.
                                            cell.Value = splitRow[columnIndex];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Calls from other threads, such as Discord client event handlers and continuations after
        /// awaits, are re-sent to the UI thread through Invoke before the text box is touched. Each
        /// entry is prefixed with the local time. A failure here cannot be logged through Log, so
        /// it is shown in a message box.
        /// </summary>
        private void Log(string message)
        {
            try
            {
                if (textBox1.InvokeRequired)
                {
                    textBox1.Invoke(new Action<string>(Log), message);
                }
                else
                {
                    // Trimming before the append keeps the text box below MaxLength, so a new line
                    // is not cut off at the limit.
                    CheckTextboxLengthToItsMax();
                    textBox1.AppendText($"[{DateTime.Now}] {message}{Environment.NewLine}");
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message + Environment.NewLine + exception.StackTrace, "EXCEPTION CAUGHT!");
            }
        }
        /// <summary>
        /// Once the text is within 1000 characters of MaxLength, keeps only the text after the
        /// first line break at or past the midpoint, dropping about the older half at a line
        /// boundary. With the default MaxLength of 32767 this starts at 31767 characters; at 31800
        /// the search for a break starts at index 15900. The "Cleaned up log." entry re-enters this
        /// method, but the text is then about half as long, so no second trim follows.
        /// </summary>
        private void CheckTextboxLengthToItsMax()
        {
            try
            {
                int maxThreshold = 1000; // How close to the limit we want to be before cleaning

                // If text length is close to the maximum
                if (textBox1.TextLength >= textBox1.MaxLength - maxThreshold)
                {
                    // Remove oldest part of the log
                    int removeIndex = textBox1.Text.IndexOf(Environment.NewLine, textBox1.TextLength / 2);

                    // With no line break after the midpoint nothing is removed, and the check runs
                    // again on the next Log call.
                    if (removeIndex >= 0)
                    {
                        textBox1.Text = textBox1.Text.Substring(removeIndex + Environment.NewLine.Length);
                        Log("Cleaned up log.");
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Offers the download page whenever VersionsMatch returns false. Because that method also
        /// returns false when the request fails or the reply is empty, the prompt shows in those
        /// cases too.
        /// </summary>
        private void CheckForUpdates()
        {
            try
            {
                if (!VersionsMatch())
                {
                    if (MessageBox.Show("Update available."
                        + Environment.NewLine
                        + Environment.NewLine
                        + "Download now?", "New Version Available", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        Process.Start("https://downloads.example/cross-ark-chat");
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private bool VersionsMatch()
        {
            try
            {
                string url = @"https://downloads.example/cross-ark-chat/Version";
                WebClient wc = new WebClient();
                string currentVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion;

                using (wc)
                using (Stream webStream = wc.OpenRead(url))
                using (StreamReader sr = new StreamReader(webStream))
                {
                    string line;
                    // Both branches return, so only the first line of the reply is ever compared.
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (currentVersion != line)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
            return false;
        }
        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Writes each row that has at least one of the five server fields as one line of
        /// comma-joined cell values in column order. Checkbox cells write bool.ToString, e.g.
        /// "True". The new row has null in all of those cells and is left out. If no row qualifies,
        /// the save dialog is never shown.
        /// </summary>
        private void ExportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                List<string> saveData = new List<string>();

                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    if ((row.Cells[ServerIP.Index].Value != null)
                        ||
                        (row.Cells[RCONPort.Index].Value != null)
                        ||
                        (row.Cells[AdminPass.Index].Value != null)
                        ||
                        (row.Cells[ServerDirectory.Index].Value != null)
                        ||
                        (row.Cells[MapName.Index].Value != null))
                    {
                        StringBuilder rowValues = new StringBuilder();

                        // Every value, the last included, is followed by a comma, so a full row
                        // exports as 15 fields; ImportToolStripMenuItem_Click drops the extra one
                        // with Take.
                        for (int i = 0; i < row.Cells.Count; i++)
                        {
                            rowValues.Append(row.Cells[i].Value?.ToString() ?? string.Empty);
                            rowValues.Append(",");
                        }
                        saveData.Add(rowValues.ToString());
                    }
                }
                if (saveData.Count > 0)
                {
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllLines(Path.GetFullPath(saveFileDialog.FileName), saveData.ToArray());
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Replaces all grid rows with the lines of a chosen CSV file. Each line is split on ','
        /// and handed to CreateCells, which fills cells in column order. The Enable field is forced
        /// to "false" so imported servers start disabled. A line with fewer than six fields throws
        /// at that assignment; the outer catch logs it and stops the import, leaving the rows added
        /// so far.
        /// </summary>
        private void ImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "CSV Files (*.csv)|*.csv";
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = openFileDialog.FileName;
                    List<string> loadData = File.ReadAllLines(filePath).ToList();
                    // Rows are cleared before any line is parsed, so a failure partway leaves only
                    // the lines read up to that point.
                    ServerGrid.Rows.Clear();

                    foreach (var row in loadData)
                    {
                        var rowContents = row.Split(',');
                        rowContents[EnableRCON.Index] = "false"; //BAND AID FOR FUTURE UPDATES TO .CSV FILES\\

                        DataGridViewRow newRow = new DataGridViewRow();
                        newRow.CreateCells(ServerGrid, rowContents.Take(ServerGrid.Columns.Count).ToArray()); // Mono refuses more values than columns, and each line ends in a comma

                        ServerGrid.Rows.Add(newRow);
                    }
                    Log("Data imported successfully.");
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Restoring to Normal raises Resize, whose handler hides the tray icon and shows the
        /// taskbar button again.
        /// </summary>
        private void ShowMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                WindowState = FormWindowState.Normal;
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void Form1_Resize(object sender, EventArgs e)
        {
            try
            {
                // One expression sets both values: any state other than Normal, maximized as well
                // as minimized, shows the tray icon and hides the taskbar button; Normal does the
                // reverse.
                ShowInTaskbar = !(SysTrayIcon.Visible = (WindowState != FormWindowState.Normal));
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void SysTrayExit_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }

        }
        /// <summary>
        /// The menu item's own Checked flag decides the direction and is not read back from the
        /// grid, so after single edits a click may set every box to the value it already has. Each
        /// cell set raises CellValueChanged; for the Enable column that rebuilds enabledServers and
        /// rereads every enabled log once per row.
        /// </summary>
        private void ToggleAllRCONToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ToggleAllRCONToolStripMenuItem.Checked)
                {
                    ToggleAllRCONToolStripMenuItem.Checked = true;

                    EnableAllRCON();
                }
                else
                {
                    ToggleAllRCONToolStripMenuItem.Checked = false;

                    DisableAllRCON();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Finds the column by the Name given in InitializeComponent; the loop also covers the
        /// uncommitted new row at the end of Rows.
        /// </summary>
        private void EnableAllRCON()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["EnableRCON"].Index].Value = true;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Each cleared box goes through ServerGrid_CellValueChanged, which rebuilds
        /// enabledServers, so the list is empty once the loop ends.
        /// </summary>
        private void DisableAllRCON()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["EnableRCON"].Index].Value = false;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Only the column value changes; a row's Discord posts and its relays to other maps both
        /// need this box ticked.
        /// </summary>
        private void DisableAllDiscord()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["EnableDiscord"].Index].Value = false;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }

        }
        private void EnableAllDiscord()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["EnableDiscord"].Index].Value = true;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }

        }
        private void ToggleAllDiscordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ToggleAllDiscordToolStripMenuItem.Checked)
                {
                    ToggleAllDiscordToolStripMenuItem.Checked = true;

                    EnableAllDiscord();
                }
                else
                {
                    ToggleAllDiscordToolStripMenuItem.Checked = false;

                    DisableAllDiscord();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Flips whether Panel2, which holds the log text box, is collapsed. The panel starts
        /// collapsed, so the log is hidden until the first toggle, though entries keep being
        /// written while it is hidden.
        /// </summary>
        private void ToggleLogVisibility()
        {
            try
            {
                if (splitContainer1.Panel2Collapsed)
                {
                    splitContainer1.Panel2Collapsed = false;
                }
                else
                {
                    splitContainer1.Panel2Collapsed = true;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Runs as each cell is painted and changes only the displayed text, replacing values in
        /// the password, webhook and channel ID columns with as many asterisks as they have
        /// characters. Cell values, exports and saved settings keep the real text. Header cells
        /// (row index -1) and the new row are left as they are.
        /// </summary>
        private void HideSecureInfo(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Check if the column is one of the secure columns
                if ((e.ColumnIndex == DiscordWebhook.Index
                    || e.ColumnIndex == AdminPass.Index
                    || e.ColumnIndex == AdminWebhook.Index
                    || e.ColumnIndex == DiscordChannelID.Index
                    || e.ColumnIndex == AdminChannelID.Index
                    || e.ColumnIndex == TribeWebhook.Index) && e.RowIndex >= 0)
                {
                    // Get the row at the current row index
                    DataGridViewRow row = ServerGrid.Rows[e.RowIndex];

                    // Check if the row has a value
                    if (!row.IsNewRow && row.Cells[e.ColumnIndex].Value != null)
                    {
                        // Get the actual text from the cell
                        string originalText = row.Cells[e.ColumnIndex].Value.ToString();

                        // Mask the text (i.e., display asterisks instead of the actual text)
                        e.Value = new string('*', originalText.Length);
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Runs after every cell change, including programmatic sets from Untick and the toggle-all
        /// methods. Feature boxes whose webhook or channel is empty are cleared first. A row with
        /// all five server fields empty is removed, and one with only some of them has its Enable
        /// box cleared. A complete row must have a parseable IP, an integer port and an existing
        /// directory, or Enable is cleared and enabledServers rebuilt. Only a change to the Enable
        /// column itself rebuilds enabledServers and reseeds the read lines.
        /// </summary>
        private void ServerGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A row index of -1 makes this indexer throw ArgumentOutOfRangeException, which is
                // an ArgumentException and is swallowed by the first catch below.
                DataGridViewRow SelectedRow = ServerGrid.Rows[e.RowIndex];
                string Address = SelectedRow.Cells[ServerIP.Index].Value?.ToString();
                string RConPort = SelectedRow.Cells[RCONPort.Index].Value?.ToString();
                string AdminPassword = SelectedRow.Cells[AdminPass.Index].Value?.ToString();
                string DirLocation = SelectedRow.Cells[ServerDirectory.Index].Value?.ToString();
                string MapNames = SelectedRow.Cells[MapName.Index].Value?.ToString();
                string DiscordLink = SelectedRow.Cells[DiscordWebhook.Index].Value?.ToString();
                string AdminLog = SelectedRow.Cells[AdminWebhook.Index].Value?.ToString();
                string ChannelID = SelectedRow.Cells[AdminChannelID.Index].Value?.ToString();

                // Untick changes the value only when the box is not already false, which raises
                // this handler again for the same row; on that second pass the box is false,
                // nothing is set and the recursion ends.
                if (string.IsNullOrEmpty(SelectedRow.Cells[TribeWebhook.Index].Value?.ToString()))
                {
                    Untick(SelectedRow.Cells[EnableTribeLogs.Index]);
                }

                if (string.IsNullOrEmpty(DiscordLink))
                {
                    Untick(SelectedRow.Cells[EnableDiscord.Index]);
                }

                // Admin logging is cleared only when the webhook and the channel ID are both
                // empty; either one alone keeps it.
                if ((string.IsNullOrEmpty(AdminLog))
                    && (string.IsNullOrEmpty(ChannelID)))
                {
                    Untick(SelectedRow.Cells[AdminLogging.Index]);
                }

                //If any vital data is missing, turn off enable status and check if row should be deleted
                if (string.IsNullOrEmpty(Address)
                    || string.IsNullOrEmpty(RConPort)
                    || string.IsNullOrEmpty(AdminPassword)
                    || string.IsNullOrEmpty(DirLocation)
                    || string.IsNullOrEmpty(MapNames))
                {
                    // The row is removed only when every server field is empty and it is not the
                    // new row. The method returns because the row has left the grid and the later
                    // steps would read it.
                    if ((string.IsNullOrEmpty(Address))
                        && (string.IsNullOrEmpty(RConPort))
                        && (string.IsNullOrEmpty(AdminPassword))
                        && (string.IsNullOrEmpty(DirLocation))
                        && (string.IsNullOrEmpty(MapNames))
                        && (!SelectedRow.IsNewRow))
                    {
                        ServerGrid.Rows.Remove(SelectedRow);
                        return;
                    }
                    else
                    {
                        // On this path enabledServers is rebuilt only if the change was in the
                        // Enable column, through the check at the end of the method.
                        Untick(SelectedRow.Cells[EnableRCON.Index]);
                    }
                }
                else
                {
                    //Test IP Format
                    try
                    {
                        IPAddress.Parse(Address);
                    }
                    catch
                    {
                        Log("Invalid IP");
                        Untick(SelectedRow.Cells[EnableRCON.Index]);
                        SetEnabledServers();
                        return;
                    }
                    //Test RCON Format
                    try
                    {
                        // Checks only that the text parses as an int: "27020" passes and "27o20"
                        // fails.
                        int.Parse(RConPort);
                    }
                    catch
                    {
                        Log("Invalid RCON");
                        Untick(SelectedRow.Cells[EnableRCON.Index]);
                        SetEnabledServers();
                        return;
                    }

                    //Test Directory Location
                    if (!Directory.Exists(DirLocation))
                    {
                        // Only the server root is checked here; if its ShooterGame\Saved\Logs
                        // folder cannot be read, SetInitialReadLines clears the box later.
                        Log("Missing directory");
                        Untick(SelectedRow.Cells[EnableRCON.Index]);
                        SetEnabledServers();
                        return;
                    }
                }

                // Edits to other columns of an enabled row need no rebuild, since enabledServers
                // holds the row itself and its cells are read live.
                if (e.ColumnIndex == EnableRCON.Index)
                {
                    SetEnabledServers();
                    // This must follow SetEnabledServers, because it seeds lines only for the rows
                    // that list now holds.
                    SetInitialReadLines();
                }
            }
            catch (ArgumentException)
            {
            }
            catch (FormatException exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        // Sets a box to false only when it isn't already, and never in the new row, which keeps no value:
        // Mono raises CellValueChanged on every set, where .NET raises it on a change alone, so an unchanged
        // set would call ServerGrid_CellValueChanged without end.
        private void Untick(DataGridViewCell cell)
        {
            // A null value does not equal false, so a box that was never set is given false as
            // well.
            if (!Equals(cell.Value, false) && !cell.OwningRow.IsNewRow)
            {
                cell.Value = false;
            }
        }
        /// <summary>
        /// Compares the lower-cased string form with "true", so both a bool true and strings such
        /// as "True" from CreateCells count; null cells, such as the new row's, are left out.
        /// </summary>
        private void SetEnabledServers()
        {
            try
            {
                enabledServers.Clear();

                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    if (row.Cells[EnableRCON.Index].Value?.ToString().ToLower() == "true")
                    {
                        enabledServers.Add(row);
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Marks every line already in each enabled row's newest ServerGame*.log as seen, so that
        /// when servers are enabled only lines written afterwards reach the timer as new. It runs
        /// after SetEnabledServers, whenever an Enable cell changes.
        /// </summary>
        private void SetInitialReadLines()
        {
            try
            {
                // Every row is reseeded, including those that stayed enabled; the reread lines are
                // marked seen again, so nothing is relayed twice.
                loggedLines.Clear(); //Changing which servers are enabled causes us to reset our lines

                foreach (DataGridViewRow row in enabledServers)
                {
                    if (!string.IsNullOrEmpty(row.Cells[ServerDirectory.Index].Value?.ToString()))
                    {
                        try
                        {
                            // Files are ordered by LastWriteTime, newest first, so the log written
                            // most recently is used whatever its name.
                            var validFiles = Directory.GetFiles(Path.Combine(row.Cells[ServerDirectory.Index].Value?.ToString(), @"ShooterGame\Saved\Logs"), "ServerGame*.log")
                                                      .OrderByDescending(f => new FileInfo(f).LastWriteTime)
                                                      .ToArray();

                            // With no log file yet, the row stays enabled without a seen set; when
                            // a file appears the timer starts an empty set and treats every line
                            // in it as new.
                            if (validFiles.Length == 0)
                            {
                                continue;
                            }

                            string filePath = validFiles[0];

                            if (!loggedLines.ContainsKey(row))
                            {
                                loggedLines[row] = new HashSet<string>();
                            }

                            // Use FileStream to avoid locking the file
                            using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) // Allow read/write sharing
                            using (var reader = new StreamReader(fileStream))
                            {
                                string line;

                                while ((line = reader.ReadLine()) != null)
                                {
                                    // Identical text counts as one entry, so a later line with the
                                    // same text as an earlier one is never treated as new.
                                    if (!loggedLines[row].Contains(line))
                                    {
                                        loggedLines[row].Add(line);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Clearing the box raises ServerGrid_CellValueChanged for the Enable
                            // column, which rebuilds enabledServers and reseeds lines while this
                            // loop is still walking that list. The next step of the foreach then
                            // throws InvalidOperationException, caught below; by then the nested
                            // call has already seeded the remaining rows.
                            Untick(row.Cells[EnableRCON.Index]); // Disable if file is not found
                            // The logged path ends in the wildcard pattern, not in a real file
                            // name.
                            Log("File " + Path.Combine(Path.Combine(row.Cells[ServerDirectory.Index].Value?.ToString(), @"ShooterGame\Saved\Logs"), "ServerGame*.log") + " not found");
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
                //Collection modified
            }
        }

        #endregion
        #region Readlines, Parsing, and Monitoring
        /// <summary>
        /// _client is set before StartDiscordBotClient's async login completes, so later ticks
        /// never try again, even if that login failed.
        /// </summary>
        private void MakeSureDiscordBotIsOnline()
        {
            try
            {
                if (_client == null)
                {
                    InitializeDiscordClient();
                    StartDiscordBotClient();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }

        }
        /// <summary>
        /// Runs on the UI thread every 3000 ms. For each enabled row it starts the bot if the row
        /// has a bot channel ID, then reads the newest ServerGame log with read/write sharing so
        /// the running server can keep writing. Every line missing from the row's seen set is
        /// added, logged and passed to AttemptSendRCONMessage. The whole file is read again on
        /// every tick, and the async sends it starts keep running after the tick returns.
        /// </summary>
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in enabledServers)
                {
                    if (!string.IsNullOrEmpty(row.Cells[DiscordChannelID.Index].Value?.ToString()))
                    {
                        MakeSureDiscordBotIsOnline();
                    }

                    if (string.IsNullOrEmpty(row.Cells[ServerDirectory.Index].Value?.ToString()))
                    {
                        continue;
                    }

                    string logsPath = Path.Combine(row.Cells[ServerDirectory.Index].Value?.ToString(), @"ShooterGame\Saved\Logs");
                    if (!Directory.Exists(logsPath))
                    {
                        continue;
                    }

                    // Find the desired log file directly in the Logs directory
                    var validFiles = Directory.GetFiles(logsPath, "ServerGame*.log")
                        .OrderByDescending(f => new FileInfo(f).LastWriteTime)
                        .ToArray();

                    if (validFiles.Length == 0)
                    {
                        continue;
                    }

                    // When the server begins a newer log file, none of its lines are in the seen
                    // set, so the whole new file is handled as new input on the first tick that
                    // finds it.
                    string filePath = validFiles[0];

                    if (!loggedLines.ContainsKey(row))
                    {
                        loggedLines[row] = new HashSet<string>();
                    }

                    // Use FileStream to avoid locking the file
                    using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) // Allow read/write sharing
                    using (var reader = new StreamReader(fileStream))
                    {
                        string line;

                        while ((line = reader.ReadLine()) != null)
                        {
                            if (!loggedLines[row].Contains(line))
                            {
                                // The line is marked seen before sending, so it is handled at most
                                // once even if the send fails.
                                loggedLines[row].Add(line);
                                var directory = row.Cells[ServerDirectory.Index].Value?.ToString();
                                Log("INPUT RECEIVED - \"" + directory + "\" " + line);
                                AttemptSendRCONMessage(row, line);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }

        }
        /// <summary>
        /// Classifies a log line with GetMessageType, takes its chat text with GetChatMessage and
        /// sends it on by type: admin commands to the admin webhook, public chat to the Discord
        /// webhook and then to every other enabled server, tribe and kill lines to the tribe
        /// webhook. Lines of type Server match no branch and are dropped. The method is async void,
        /// so the timer does not wait for it and its errors are logged only here.
        /// </summary>
        private async void AttemptSendRCONMessage(DataGridViewRow source, string message)
        {
            try
            {
                if (string.IsNullOrEmpty(message))
                {
                    return;
                }

                // GetMessageType returns PlayerPublic for any line it does not recognise, so the
                // empty-Content check in that branch is what drops ordinary log output that lacks
                // the chat shape.
                GameMessage gameMessage = new GameMessage
                {
                    Type = GetMessageType(message),
                    Content = GetChatMessage(message)
                };

                if (gameMessage.Type == MessageType.Admin)
                {
                    string webhook = source.Cells[AdminWebhook.Index].Value?.ToString();
                    // Only null stops here; an empty webhook reaches PostAsync, where a URL that
                    // is not absolute throws InvalidOperationException, handled in
                    // SendDiscordMessage.
                    if (webhook == null)
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty(gameMessage.Content))
                    {
                        return;
                    }

                    // Compares the string form, so both a bool true and the text "true" in any
                    // case enable admin posts.
                    if (source.Cells[AdminLogging.Index].Value?.ToString().ToLower() != "true")
                    {
                        return;
                    }

                    using (HttpClient client = new HttpClient())
                    {
                        await SendDiscordMessage(source, gameMessage.Content, webhook, client);
                    }
                }

                if (gameMessage.Type == MessageType.PlayerPublic)
                {
                    if (string.IsNullOrEmpty(gameMessage.Content))
                    {
                        return;
                    }

                    // "/all" may appear anywhere in the content, the sender's name included, and
                    // it stays in the relayed text.
                    if (forceSlashAll)
                    {
                        if (!gameMessage.Content.Contains("/all"))
                        {
                            return;
                        }
                    }

                    string map = source.Cells[MapName.Index].Value?.ToString();
                    // Content starts with the inner stamp "YYYY.MM.DD_HH.MM.SS: ", which is 19 + 2
                    // = 21 characters; GetChatMessage's character filter keeps its digits, '.',
                    // '_', ':' and space, so the prefix length holds. With map "Island", "<stamp>:
                    // Player: hi" becomes "[Island] Player: hi".
                    string playerMessage = "[" + map + "] " + gameMessage.Content.Substring(21); //Removes the "YYYY.MM.DD_HH.MM.SS: " timestamp

                    string webhook = source.Cells[DiscordWebhook.Index].Value?.ToString();
                    if (webhook == null)
                    {
                        return;
                    }

                    if (source.Cells[EnableDiscord.Index].Value?.ToString().ToLower() != "true")
                    {
                        return;
                    }

                    using (HttpClient client = new HttpClient())
                    {
                        // The webhook post is awaited before the broadcast, and a row with a null
                        // webhook or an unticked Discord box returns earlier, so its chat reaches
                        // neither Discord nor the other maps.
                        await SendDiscordMessage(source, playerMessage, webhook, client);
                    }

                    BroadcastMessageToOtherMaps(playerMessage, source);
                }

                if (gameMessage.Type == MessageType.Tribe)
                {
                    // The fixed count is 25 characters for "[YYYY.MM.DD-HH.MM.SS:mmm]", 5 for a
                    // three-character "[ID]" and 21 for the inner stamp: 51. It is cut from the
                    // raw line, not from Content; a line shorter than 51 throws, and the catch
                    // below logs it.
                    string tribeMessage = message.Substring(51); //Remove "[YYYY.MM.DD-HH.MM.SS:ms][ID]YYYY.MM.DD_HH.MM.SS: "
                    string map = source.Cells[MapName.Index].Value?.ToString();
                    string messageWithMap = "[" + map + "] " + tribeMessage; 

                    string webhook = source.Cells[TribeWebhook.Index].Value?.ToString();
                    if (webhook == null)
                    {
                        return;
                    }

                    if (source.Cells[EnableTribeLogs.Index].Value?.ToString().ToLower() != "true")
                    {
                        return;
                    }

                    using (HttpClient client = new HttpClient())
                    {
                        await SendDiscordMessage(source, messageWithMap, webhook, client);
                    }
                }

                if (gameMessage.Type == MessageType.PlayerPrivate)
                {
                    Log("Private event triggered:" + Environment.NewLine + message);
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Prefixes the text with the RCON command "ServerChat " and sends it to each enabled row
        /// other than the source, compared by reference. Each send is awaited in turn, so an
        /// unreachable server delays every server after it. Callers do not wait for the broadcast.
        /// </summary>
        public async void BroadcastMessageToOtherMaps(string message, DataGridViewRow source)
        {
            try
            {
                string sendMessage = "ServerChat " + message;

                foreach (DataGridViewRow server in enabledServers)
                {
                    if (server != source)
                    {
                        await SendMessage(sendMessage, server);
                    }
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Matches the bracketed log timestamp, a bracketed numeric ID, then captures the inner
        /// stamp and a colon-free sender followed by ": " and the text. The capture keeps only
        /// letters, digits, whitespace and punctuation, so symbols such as '&lt;', '&gt;', '+' and
        /// '$' and emoji surrogate pairs are removed. A line that does not match gives an empty
        /// string.
        /// </summary>
        private string GetChatMessage(string line)
        {
            try
            {
                Regex rx = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[\d+\](\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d{2}:\s+[^:]+:\s.+$)");

                var match = rx.Match(line);

                if (match.Success)
                {
                    return new string(match.Groups[1].Value.Where(c => char.IsWhiteSpace(c) || char.IsLetterOrDigit(c) || char.IsPunctuation(c)).ToArray());
                }

                return string.Empty;
            }
            catch(Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
                return string.Empty;
            }
        }
        /// <summary>
        /// Opens a new RCON connection for every call, authenticates with the row's admin password
        /// and runs the message as a console command. Only a successful run is logged; a refused
        /// password gives no entry, and an unreachable host is dropped silently. A non-numeric port
        /// throws in int.Parse and is logged by the general catch.
        /// </summary>
        private async Task SendMessage(string message, DataGridViewRow target)
        {
            try
            {
                INetworkSocket networkSocket = new RconSharp.Net45.RconSocket();
                RconMessenger messenger = new RconMessenger(networkSocket);
                await messenger.ConnectAsync(target.Cells[ServerIP.Index].Value?.ToString(), int.Parse(target.Cells[RCONPort.Index].Value?.ToString()));
                if (await messenger.AuthenticateAsync(target.Cells[AdminPass.Index].Value?.ToString()))
                {
                    await messenger.ExecuteCommandAsync(message);
                    Log("OUTPUT SENT - " + target.Cells[ServerIP.Index].Value?.ToString() + ":" + target.Cells[RCONPort.Index].Value?.ToString() + " - " + message);
                }
            }
            catch (SocketException)
            {
                //cant reach target
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private async Task SendDiscordMessage(DataGridViewRow row, string message, string webhook, HttpClient client)
        {
            try
            {
                //Replace to take action on advanced message format 
                foreach (string admin in Admins)
                {
                    if (message.ToLower().Contains(("@" + admin).ToLower()))
                    {
                        message = Regex.Replace(message, Regex.Escape("@" + admin), "<@" + AdminIDs[Admins.IndexOf(admin)] + ">", RegexOptions.IgnoreCase);
                    }
                }

                var json = JsonConvert.SerializeObject(new { content = message.Replace("@here", "@ here").Replace("@everyone", "@ everyone") });
                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                await client.PostAsync(webhook, httpContent);
            }
            catch (InvalidOperationException)
            {
                // The EnableDiscord box is cleared whichever webhook was used, admin and tribe
                // ones included; setting it raises ServerGrid_CellValueChanged for that row.
                row.Cells[EnableDiscord.Index].Value = false;
                Log("Invalid webhook.");
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Both Exit menu items call Close, so they also reach this save.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                SaveDataTable();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Saves every row, the new row included, as one string of cell values each followed by
        /// ';', plus the window's Location and Size. The Enable cell is always written as "false",
        /// so no server relays on the next start until its box is ticked. PopulateDataGrid reads
        /// these strings back and skips the ones holding no text.
        /// </summary>
        private void SaveDataTable()
        {
            try
            {
                StringCollection SaveData = new StringCollection();
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    StringBuilder rowValues = new StringBuilder();

                    for (int i = 0; i < row.Cells.Count; i++)
                    {
                        if (i == EnableRCON.Index)
                        {
                            rowValues.Append("false");
                        }
                        else
                        {
                            DataGridViewCell cell = row.Cells[i];
                            rowValues.Append(cell.Value?.ToString() ?? string.Empty);
                        }
                        rowValues.Append(";");
                    }

                    SaveData.Add(rowValues.ToString());
                }
                Properties.Settings.Default.Location = this.Location;
                Properties.Settings.Default.Size = this.Size;
                Properties.Settings.Default.SaveData = SaveData;
                Properties.Settings.Default.Save();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// The MessageReceived handler is attached here, before StartDiscordBotClient logs in.
        /// </summary>
        private void InitializeDiscordClient()
        {
            try
            {
                _client = new DiscordSocketClient();
                _client.MessageReceived += DiscordMessageReceived;
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// async void: MakeSureDiscordBotIsOnline returns while login and start are still running,
        /// and any failure is only logged here.
        /// </summary>
        private async void StartDiscordBotClient()
        {
            try
            {
                await _client.LoginAsync(TokenType.Bot, token);
                await _client.StartAsync();
                await SetBotActivity();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }

        }
        /// <summary>
        /// Does nothing when VersionsMatch is false, which includes a failed version request.
        /// Otherwise it sets the bot online and shows the guild count minus one as a Watching
        /// activity: in 3 guilds it shows "2 clusters".
        /// </summary>
        private async Task SetBotActivity()
        {
            try
            {
                if (!VersionsMatch())
                {
                    return;
                }

                int guildCount = _client.Guilds.Count - 1;

                string activityString = $"{guildCount} clusters"; // Format with guild count
                await _client.SetStatusAsync(UserStatus.Online);
                await _client.SetGameAsync(activityString, null, ActivityType.Watching);
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// For each enabled row with Discord ticked, a message in that row's bot channel is relayed
        /// to the server as "ServerChat [DISCORD] name: text", using the text after the first
        /// '&gt;'. A message in the row's admin channel whose text starts with the row's map name
        /// becomes a console command for that server. The command is run once, for the last row
        /// that matched, and then echoed to that row's admin webhook.
        /// </summary>
        private async Task DiscordMessageReceived(SocketMessage message)
        {
            try
            {
                if (message.Author.Id == _excludedBotId)
                {
                    return; // Skip processing if it's a message from the bot
                }

                string adminMessage = string.Empty;
                DataGridViewRow adminRow = null;
                string adminWebhook = string.Empty;
                string username = message.Author.GlobalName;

                foreach (DataGridViewRow row in enabledServers)
                {
                    if (row.Cells[EnableDiscord.Index].Value?.ToString().ToLower() == "true")
                    {
                        if (!string.IsNullOrEmpty(row.Cells[DiscordChannelID.Index].Value?.ToString()))
                        {
                            if (message.Channel.Id.ToString() == row.Cells[DiscordChannelID.Index].Value?.ToString())
                            {
                                Log($"INPUT RECEIVED: {message}");

                                // "<@1> hello" splits into "<@1" and " hello"; only the second
                                // part is used, so text after another '>' is dropped: "<@1> a > b"
                                // keeps " a ".
                                string[] discordMessage = message.Content.Split('>');

                                //If it came from a server, leave
                                if (discordMessage.Count() < 2)
                                {
                                    // This return ends handling for all rows, the admin-channel
                                    // checks of later rows included, not just this row.
                                    return;
                                }

                                string filteredMessage = discordMessage[1];

                                // A message ending right after '>' leaves an empty part, so this
                                // index throws; the catch at the end logs it.
                                if (filteredMessage[0] == ' ')
                                {
                                    filteredMessage = filteredMessage.Substring(1);
                                }

                                // Line breaks become spaces so a multi-line Discord message stays
                                // a single ServerChat command.
                                string serverMessage = "ServerChat [DISCORD] " + username + ": " + filteredMessage.Replace("\r", " ").Replace("\n", " ");
                                Log("FILTERED MESSAGE: " + serverMessage);

                                // Awaited inside the loop, so each matching row's send finishes
                                // before the next row is checked.
                                await SendMessage(serverMessage, row);
                            }
                        }

                        if (!string.IsNullOrEmpty(row.Cells[AdminChannelID.Index].Value?.ToString()))
                        {
                            if (message.Channel.Id.ToString() == row.Cells[AdminChannelID.Index].Value?.ToString())
                            {
                                string[] discordMessage = message.Content.Split('>');

                                if (discordMessage.Length < 2)
                                {
                                    return;
                                }

                                string filteredMessage = discordMessage[1];

                                //Need this check to separate user from server
                                if (filteredMessage[0] == ' ')
                                {
                                    // The admin path is taken only when a space follows the '>':
                                    // "<@1> Island saveworld" gives the words "Island" and
                                    // "saveworld", and the first must equal the row's map name
                                    // exactly, with case.
                                    filteredMessage = filteredMessage.Substring(1);

                                    string[] wordsInMessage = filteredMessage.Split(' ');

                                    //Checks if message was sent to correct webhook
                                    if (row.Cells[MapName.Index].Value?.ToString() == wordsInMessage[0])
                                    {
                                        // Drops the map name and the spaces after it, so "Island
                                        // saveworld" leaves "saveworld".
                                        adminMessage = filteredMessage.Substring(wordsInMessage[0].Length).TrimStart();
                                        // A later matching row overwrites these values, so only
                                        // the last match gets the command.
                                        adminRow = row;
                                        adminWebhook = row.Cells[AdminWebhook.Index].Value?.ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(adminWebhook))
                {
                    return;
                }

                if (adminRow == null)
                {
                    return;
                }

                if (string.IsNullOrEmpty(adminMessage))
                {
                    return;
                }

                Log($"INPUT RECEIVED: {username}: {message}");
                // The admin text is sent without the ServerChat prefix, so it runs as a console
                // command on that server, then is posted to the same row's admin webhook.
                await SendMessage(adminMessage, adminRow);
         
                using (HttpClient client = new HttpClient())
                {
                    await SendDiscordMessage(adminRow, adminMessage, adminWebhook, client);
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Checks patterns in a fixed order: AdminCmd lines are Admin, SERVER lines are Server,
        /// tribe and the five kill-message shapes are Tribe, and anything else is PlayerPublic.
        /// These patterns take exactly three characters between the ID brackets, while
        /// GetChatMessage accepts any number of digits there. The Server pattern also allows the
        /// closing bracket to be missing and spaces before the inner stamp.
        /// </summary>
        public MessageType GetMessageType(string message)
        {
            try
            {
                Regex admin = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d{2}:\s+AdminCmd:");
                Regex serverChat = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]?\s*\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d{2}:\s+SERVER:");
                Regex teamLog = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d+:\s+Tribe (.+)");

                //VARIATION 1
                Regex killLogPrefix = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d{2}:\s+.+\(.*\) was killed! \[KillerSID: \d+\]");

                //VARIATION 2
                Regex killLogPlayerWildDinoLevel = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d{2}:\s+.+ was killed by .+ - Lvl \d+ \(\)");

                //VARIATION 3
                Regex killLogPlayerWildDinoLevelID = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d{2}:\s+.+ was killed by .+ - Lvl \d+ \(.+\)! \[KillerSID: \d+\]");

                //VARIATION 4
                Regex killLogPlayerDinoLevelDinoLevel = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d+: (.+) - Lvl \d+ \((.+)\) \((.+)\) was killed by a (.+) - Lvl \d+ \(\)!");

                //VARIATION 5
                Regex killLogPlayerDinoLevelDino = new Regex(@"^\[\d{4}\.\d{2}\.\d{2}-\d{2}\.\d{2}\.\d{2}:\d{3}\]\[...\]\d{4}\.\d{2}\.\d{2}_\d{2}\.\d{2}\.\d+: (.+) - Lvl \d+ \((.+)\) was killed by a (.+) - Lvl \d+ \(\)!");

                if (admin.Match(message).Success)
                {
                    return MessageType.Admin;
                }

                if (serverChat.Match(message).Success)
                {
                    return MessageType.Server;
                }

                if (teamLog.Match(message).Success
                    || killLogPrefix.Match(message).Success
                    || killLogPlayerWildDinoLevel.Match(message).Success
                    || killLogPlayerWildDinoLevelID.Match(message).Success
                    || killLogPlayerDinoLevelDinoLevel.Match(message).Success
                    || killLogPlayerDinoLevelDino.Match(message).Success)
                {
                    return MessageType.Tribe;
                }

                return MessageType.PlayerPublic;
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
                // None matches no branch in AttemptSendRCONMessage, so the line is dropped.
                return MessageType.None;
            }
        }
        /// <summary>
        /// Same scheme as the RCON toggle: the menu check mark sets the direction, and every cell
        /// set goes through ServerGrid_CellValueChanged, which clears admin logging again on rows
        /// with neither admin webhook nor admin channel ID.
        /// </summary>
        private void ToggleAdminLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ToggleAdminLoggingToolStripMenuItem.Checked)
                {
                    ToggleAdminLoggingToolStripMenuItem.Checked = true;

                    EnableAdminLogging();
                }
                else
                {
                    ToggleAdminLoggingToolStripMenuItem.Checked = false;

                    DisableAdminLogging();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void DisableAdminLogging()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["AdminLogging"].Index].Value = false;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void EnableAdminLogging()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["AdminLogging"].Index].Value = true;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Every cell set goes through ServerGrid_CellValueChanged, which clears tribe logging
        /// again on rows with an empty tribe webhook.
        /// </summary>
        private void ToggleTribeLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ToggleTribeLoggingToolStripMenuItem.Checked)
                {
                    ToggleTribeLoggingToolStripMenuItem.Checked = true;

                    EnableTribeLogging();
                }
                else
                {
                    ToggleTribeLoggingToolStripMenuItem.Checked = false;

                    DisableTribeLogging();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void DisableTribeLogging()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["EnableTribeLogs"].Index].Value = false;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void EnableTribeLogging()
        {
            try
            {
                foreach (DataGridViewRow row in ServerGrid.Rows)
                {
                    row.Cells[ServerGrid.Columns["EnableTribeLogs"].Index].Value = true;
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void AdminsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowAdmins();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        /// <summary>
        /// Hands the current list objects to Form2 and, on OK, takes back whatever lists it
        /// exposes, then saves them as comma-joined strings. The loop returns at the first empty
        /// name, skipping the save, so settings keep their old values while the in-memory lists are
        /// already replaced: ["A", "", "B"] stops at index 1. AdminIDs needs an entry for every
        /// index the loop reaches.
        /// </summary>
        private void ShowAdmins()
        {
            try
            {
                var adminForm = new Form2
                {
                    Admins = Admins,
                    AdminIDs = AdminIDs
                };

                if (adminForm.ShowDialog() == DialogResult.OK)
                {
                    Admins = adminForm.Admins;
                    AdminIDs = adminForm.AdminIDs;

                    var admins = "";
                    var adminIDs = "";

                    for (int i = 0; i < Admins.Count(); i++)
                    {
                        if (string.IsNullOrEmpty(Admins[i]))
                        {
                            return;
                        }

                        admins += Admins[i] + ",";
                        adminIDs += AdminIDs[i] + ",";
                    }

                    // Trim removes the trailing comma, so "A,B," is stored as "A,B", the form
                    // LoadProperties splits.
                    Properties.Settings.Default.Admins = admins.Trim(',');
                    Properties.Settings.Default.AdminIDs = adminIDs.Trim(',');
                    Properties.Settings.Default.Save();
                }
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void ForceSAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // With CheckOnClick the item's Checked flag flips before Click fires, so the value
                // read here is the new state.
                forceSlashAll = ForceSAllToolStripMenuItem.Checked;
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
        private void ShowLogsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The panel is flipped rather than set from the menu item's Checked flag; the two
                // start in step, both off, and each click changes both.
                ToggleLogVisibility();
            }
            catch (Exception exception)
            {
                Log(exception.Message + Environment.NewLine + exception.StackTrace);
            }
        }
    }
}
