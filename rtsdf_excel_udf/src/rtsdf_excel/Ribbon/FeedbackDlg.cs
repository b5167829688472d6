/*
 * Implements a support-feedback dialog that sends a typed message, environment details and
 * optional files as one report. The constructor fills a shared key/value dictionary with
 * environment info before the form is usable. When the user sends, the dialog packs files into a
 * FeedbackArchive in a fixed order: logs, then the workbook, then user attachments. It then hands
 * the dictionary and the archive path to CEClient. A modeless progress dialog exists only while a
 * send is running. It forwards Cancel to the collector and the client, and when it closes it
 * either closes this form (success) or re-enables the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using Newtonsoft.Json;
using rtsdf_excel_udf;

namespace rtsdf_excel.Ribbon 
{
    public class FeedbackDlg : Form 
    {

        /// <summary>
        /// Active workbook captured in the constructor; stays null if reading it from Excel throws.
        /// </summary>
        private Workbook _workbook;
        /// <summary>
        /// Created at the start of each send and disposed and nulled in its finally block, so the
        /// progress Cancel handler checks it for null.
        /// </summary>
        private FeedbackArchive _filesCollector;
        private CEClient _ceClient;
        private ProgressDialog _progressDlg;
        private IContainer components;
        private ImageList _userFileIcons;
        private ContextMenuStrip _userFileMenu;
        private ToolStripMenuItem _userFileRemoveMenuItem;
        private Panel _panelButtons;
        private Button _btnCancel;
        private Button _btnSend;
        private Panel _panelBorder;
        private Panel _panelContent;
        private TextBox _txtMessage;
        private Label _labelMessage;
        private TableLayoutPanel _panelFiles;
        private CheckBox _chkAttachWorkbook;
        private CheckBox _chkAttachICLogs;
        private ListView _lvFiles;
        private Button _btnAttach;
        private Label _labelSelectFiles;
        private Label _labelROM;
        private Label _labelDisclaimer;
        private Label _labelLimitLogs;
        private Label _labelDays;
        private NumericUpDown _daysUpDown;
        /// <summary>
        /// Keys from the market data source and then the order router. A later duplicate key
        /// overwrites an earlier one because the indexer is used. "Message" is added at send time.
        /// </summary>
        private Dictionary<string, string> _feedbackData = new Dictionary<string, string>();
        
        public FeedbackDlg()
        {
            this.InitializeComponent();

            // On failure, obtainEnvironmentInfo has already shown the error, and the early return
            // skips wiring the Delete key and reading the workbook.
            if (!this.obtainEnvironmentInfo())
            {
                // Environment info is required. Without it the dialog closes itself as soon as
                // it is shown, rather than opening with incomplete data.
                this.Shown += (sender, e) => this.Close();
                return;
            }

            // Initial pass leaves Send disabled because the message box starts empty.
            this.updateControls();

            _lvFiles.KeyDown += (sender, e) =>
                                    {
                                        if (e.KeyCode == Keys.Delete && _lvFiles.SelectedItems.Count > 0)
                                        {
                                            foreach (ListViewItem item in _lvFiles.SelectedItems)
                                            {
                                                _lvFiles.Items.Remove(item);
                                                this.updateAttachmentsVisibility();
                                            }
                                        }                                        
                                    };

            // Excel access failure is swallowed; sending with the workbook box checked then passes
            // a null workbook.
            try
            {
                var excel = (Microsoft.Office.Interop.Excel.Application)ExcelDna.Integration.ExcelDnaUtil.Application;
                _workbook = excel.ActiveWorkbook;
            }
            catch (Exception)
            {
            }

            string romValue;
            // The designer text ends with a label prefix, so the value is appended after it.
            if (_feedbackData.TryGetValue("ROM", out romValue))
            {
                _labelROM.Text += romValue;
            }
        }

        private void _btnSend_Click(object sender, EventArgs e)
        {
            this.send();
        }

        private void _txtMessage_TextChanged(object sender, EventArgs e)
        {
            this.updateControls();
        }

        /// <summary>
        /// disableAll is true only while the progress dialog is open. Send also needs a message
        /// that is not blank: "   " keeps it disabled, while "x" enables it.
        /// </summary>
        private void updateControls(bool disableAll = false)
        {
            _txtMessage.Enabled = !disableAll;
            _chkAttachICLogs.Enabled = !disableAll;
            _chkAttachWorkbook.Enabled = !disableAll;
            _btnAttach.Enabled = !disableAll;
            _lvFiles.Enabled = !disableAll;            
            _btnSend.Enabled = !disableAll && !string.IsNullOrWhiteSpace(_txtMessage.Text);
            _btnCancel.Enabled = !disableAll;
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void _btnAttach_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            
            var res = ofd.ShowDialog();
            if (res == DialogResult.OK)
            {
                foreach (var path in ofd.FileNames)
                {
                    // Duplicates are detected by comparing the full path with each item's Tag, so
                    // the same file name from another folder is still added.
                    bool contains = false;
                    foreach (ListViewItem item in _lvFiles.Items)
                    {
                        if (path.Equals(item.Tag))
                        {
                            contains = true;
                            break;
                        }
                    }

                    if (!contains)
                    {
                        string ext = Path.GetExtension(path);
                        // Icons are cached by extension, so the first file with a given extension
                        // supplies the icon for all later ones.
                        if (_userFileIcons.Images.IndexOfKey(ext) < 0)
                        {
                            using (Icon icon = Icon.ExtractAssociatedIcon(path))
                                _userFileIcons.Images.Add(ext, icon.ToBitmap());
                        }

                        _lvFiles.Items.Add(
                            new ListViewItem {Tag = path, Text = Path.GetFileName(path), ImageKey = ext, ToolTipText = path});
                    }
                }

                updateAttachmentsVisibility();
            }
        }

        private void updateAttachmentsVisibility()
        {
            // The list is hidden while empty, so removing the last attachment collapses it.
            _lvFiles.Visible = _lvFiles.Items.Count > 0;
        }

        private void _userFileRemoveMenuItem_Click(object sender, EventArgs e)
        {
            // Tag holds the item that was under the cursor when the menu opened, set by
            // _lvFiles_MouseClick.
            var item = _userFileMenu.Tag as ListViewItem;
            if (item != null)
            {
                _lvFiles.Items.Remove(item);
                updateAttachmentsVisibility();
            }
        }

        private void _lvFiles_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var focused = _lvFiles.FocusedItem;
                // The menu opens only when the right-click lands inside the focused item's bounds.
                if (focused.Bounds.Contains(e.Location))
                {
                    _userFileMenu.Tag = _lvFiles.FocusedItem;
                    _userFileMenu.Show(Cursor.Position);                    
                }
            }
        }

        private void showProgressDialog()
        {
            _progressDlg = new ProgressDialog();

            // Centres the progress dialog on this form. For example, Left 100 and Right 540 give
            // mid X 320; a dialog 300 wide is then placed at X 170.
            var mid = new Point((Left + Right) / 2, (Top + Bottom) / 2);
            _progressDlg.StartPosition = FormStartPosition.Manual;
            _progressDlg.Location = new Point(mid.X - _progressDlg.Width / 2, mid.Y - _progressDlg.Height / 2);

            _progressDlg.Canceled += (obj, e) => { if (_filesCollector != null) _filesCollector.Cancel(); if (_ceClient != null) _ceClient.Cancel(); };
            _progressDlg.FormClosed += (obj, e) =>
                                           {
                                               // BeginInvoke defers closing this form until the
                                               // progress dialog's close handling has returned.
                                               if (_progressDlg.DialogResult == DialogResult.OK)
                                                   this.BeginInvoke((Action)(() => this.Close()));
                                               else
                                                   this.updateControls();
                                               // Nulling the field makes setProgressText,
                                               // setProgressComplete and onProgress do nothing
                                               // after the dialog is gone.
                                               _progressDlg.Dispose();
                                               _progressDlg = null;
                                           };

            this.updateControls(true);
            _progressDlg.Show(this);
        }

        private void setProgressText(string text)
        {
            if(_progressDlg != null)
            {
                _progressDlg.SetText(text);
            }
        }

        private void setProgressComplete(string text, bool successful)
        {
            if (_progressDlg != null)
            {
                _progressDlg.SetProcessComplete(text, successful);
            }
        }

        /// <summary>
        /// Any exception from either source shows a message box and returns false; the constructor
        /// then closes the form as soon as it is shown.
        /// </summary>
        private bool obtainEnvironmentInfo()
        {
            try
            {
                foreach (var e in UDF.TSysCxt.MarketDataSource.EnvironmentInfo())
                {
                    _feedbackData[e.Key] = e.Value;
                }

                foreach (var e in UDF.TSysCxt.OrderRouter.EnvironmentInfo())
                {
                    _feedbackData[e.Key] = e.Value;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// async void, so every exception is caught here and reported through the progress dialog
        /// instead of escaping.
        /// </summary>
        private async void send()
        {            
            this.showProgressDialog();                        
            try
            {
                this.setProgressText("Gathering information...");
                _feedbackData["Message"] = _txtMessage.Text;

                _filesCollector = new FeedbackArchive();
                if (_chkAttachICLogs.Checked)
                {
                    this.setProgressText("Packing log files...");
                    // The day count comes from the spinner (3 to 30). With 3, logs are taken from
                    // three days before now.
                    var since = DateTime.Now - TimeSpan.FromDays((int)_daysUpDown.Value);
                    await _filesCollector.AddFiles(UDF.GetLogDir(), since, "Logs", new Progress<double?>(this.onProgress));
                }


                if (_chkAttachWorkbook.Checked)
                {
                    this.setProgressText("Packing the workbook...");
                    await _filesCollector.AddWorkbook(_workbook, "Excel", new Progress<double?>(this.onProgress));
                }

                foreach (ListViewItem item in _lvFiles.Items)
                {
                    this.setProgressText("Packing the attachments...");
                    // Each user attachment is passed with DateTime.MinValue where logs pass the
                    // day cutoff.
                    await _filesCollector.AddFiles(item.Tag as string, DateTime.MinValue, "Attachments", new Progress<double?>(this.onProgress));
                }

                this.setProgressText("Sending report...");
                // Null progress is forwarded unchanged to the progress dialog while the upload
                // runs.
                this.onProgress(null);

                _ceClient = new CEClient();
                // No archive path is sent when nothing was packed.
                var status = await _ceClient.ReportFeedback(_feedbackData, _filesCollector.IsEmpty ? null : _filesCollector.GetZipPath());
                if (status == HttpStatusCode.OK)
                {
                    this.onProgress(1.0);
                    this.setProgressComplete("The report has been successfully sent", true);
                }
                else
                {
                    this.setProgressComplete("The report is not sent. Something has gone wrong (http status code = " + status + ").", false);
                }
            }
            catch (TaskCanceledException)
            {
                this.setProgressComplete("The report sending has been canceled", false);
            }
            catch (Exception ex)
            {
                this.setProgressComplete("The report is not sent. " + ex.Message, false);
            }
            finally
            {
                // The archive is disposed whether the send succeeded, failed or was canceled; the
                // client is only dropped.
                if (_filesCollector != null)
                {
                    _filesCollector.Dispose();
                    _filesCollector = null;
                }
                _ceClient = null;
            }
        }


        /// <summary>
        /// Scales a 0 to 1 fraction to a percentage, truncating toward zero: 0.456 becomes 45, and
        /// null stays null.
        /// </summary>
        private void onProgress(double? value)
        {
            if (_progressDlg != null)
                _progressDlg.SetProgress((int?)(value * 100));
        }

        private void _chkAttachICLogs_CheckedChanged(object sender, EventArgs e)
        {
            // The days spinner is usable only while the log checkbox is checked; the designer
            // starts both disabled.
            _daysUpDown.Enabled = _chkAttachICLogs.Checked;
        }

        /// <summary>
        /// components owns the image list and the context menu, so both are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        /// <summary>
        /// Buttons are docked at the bottom with a one-pixel black border above them. The file
        /// table has five rows: logs, day limit, workbook, Attach button and attachment list. The
        /// day spinner ranges from 3 to 30, starting at 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackDlg));
            this._userFileIcons = new System.Windows.Forms.ImageList(this.components);
            this._userFileMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._userFileRemoveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._panelButtons = new System.Windows.Forms.Panel();
            this._panelBorder = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnSend = new System.Windows.Forms.Button();
            this._panelContent = new System.Windows.Forms.Panel();
            this._panelFiles = new System.Windows.Forms.TableLayoutPanel();
            this._chkAttachWorkbook = new System.Windows.Forms.CheckBox();
            this._chkAttachICLogs = new System.Windows.Forms.CheckBox();
            this._lvFiles = new System.Windows.Forms.ListView();
            this._btnAttach = new System.Windows.Forms.Button();
            this._labelMessage = new System.Windows.Forms.Label();
            this._txtMessage = new System.Windows.Forms.TextBox();
            this._labelDisclaimer = new System.Windows.Forms.Label();
            this._labelROM = new System.Windows.Forms.Label();
            this._labelSelectFiles = new System.Windows.Forms.Label();
            this._labelLimitLogs = new System.Windows.Forms.Label();
            this._labelDays = new System.Windows.Forms.Label();
            this._daysUpDown = new System.Windows.Forms.NumericUpDown();
            this._userFileMenu.SuspendLayout();
            this._panelButtons.SuspendLayout();
            this._panelContent.SuspendLayout();
            this._panelFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._daysUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // _userFileIcons
            // 
            this._userFileIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this._userFileIcons.ImageSize = new System.Drawing.Size(32, 32);
            this._userFileIcons.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _userFileMenu
            // 
            this._userFileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._userFileRemoveMenuItem});
            this._userFileMenu.Name = "_userFileMenu";
            this._userFileMenu.Size = new System.Drawing.Size(184, 26);
            // 
            // _userFileRemoveMenuItem
            // 
            this._userFileRemoveMenuItem.Name = "_userFileRemoveMenuItem";
            this._userFileRemoveMenuItem.Size = new System.Drawing.Size(183, 22);
            this._userFileRemoveMenuItem.Text = "Remove Attachment";
            this._userFileRemoveMenuItem.Click += new System.EventHandler(this._userFileRemoveMenuItem_Click);
            // 
            // _panelButtons
            // 
            this._panelButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(161)))), ((int)(((byte)(161)))));
            this._panelButtons.Controls.Add(this._btnCancel);
            this._panelButtons.Controls.Add(this._btnSend);
            this._panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelButtons.Location = new System.Drawing.Point(0, 400);
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new System.Drawing.Size(422, 35);
            this._panelButtons.TabIndex = 9;
            // 
            // _panelBorder
            // 
            this._panelBorder.BackColor = System.Drawing.Color.Black;
            this._panelBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelBorder.Location = new System.Drawing.Point(0, 399);
            this._panelBorder.Name = "_panelBorder";
            this._panelBorder.Size = new System.Drawing.Size(422, 1);
            this._panelBorder.TabIndex = 10;
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this._btnCancel.Location = new System.Drawing.Point(356, 7);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(12, 10, 3, 3);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(60, 22);
            this._btnCancel.TabIndex = 6;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = false;
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _btnSend
            // 
            this._btnSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnSend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this._btnSend.Enabled = false;
            this._btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this._btnSend.Location = new System.Drawing.Point(289, 7);
            this._btnSend.Margin = new System.Windows.Forms.Padding(12, 10, 3, 3);
            this._btnSend.Name = "_btnSend";
            this._btnSend.Size = new System.Drawing.Size(60, 22);
            this._btnSend.TabIndex = 5;
            this._btnSend.Text = "Submit";
            this._btnSend.UseVisualStyleBackColor = false;
            this._btnSend.Click += new System.EventHandler(this._btnSend_Click);
            // 
            // _panelContent
            // 
            this._panelContent.Controls.Add(this._txtMessage);
            this._panelContent.Controls.Add(this._labelSelectFiles);
            this._panelContent.Controls.Add(this._labelROM);
            this._panelContent.Controls.Add(this._labelDisclaimer);
            this._panelContent.Controls.Add(this._labelMessage);
            this._panelContent.Controls.Add(this._panelFiles);
            this._panelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelContent.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._panelContent.Location = new System.Drawing.Point(0, 0);
            this._panelContent.Name = "_panelContent";
            this._panelContent.Padding = new System.Windows.Forms.Padding(6);
            this._panelContent.Size = new System.Drawing.Size(422, 399);
            this._panelContent.TabIndex = 11;
            // 
            // _panelFiles
            // 
            this._panelFiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this._panelFiles.ColumnCount = 3;
            this._panelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this._panelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this._panelFiles.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._panelFiles.Controls.Add(this._chkAttachWorkbook, 0, 2);
            this._panelFiles.Controls.Add(this._chkAttachICLogs, 0, 0);
            this._panelFiles.Controls.Add(this._lvFiles, 0, 4);
            this._panelFiles.Controls.Add(this._btnAttach, 0, 3);
            this._panelFiles.Controls.Add(this._labelLimitLogs, 0, 1);
            this._panelFiles.Controls.Add(this._labelDays, 2, 1);
            this._panelFiles.Controls.Add(this._daysUpDown, 1, 1);
            this._panelFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this._panelFiles.Location = new System.Drawing.Point(6, 197);
            this._panelFiles.Name = "_panelFiles";
            this._panelFiles.Padding = new System.Windows.Forms.Padding(6);
            this._panelFiles.RowCount = 5;
            this._panelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._panelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._panelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this._panelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this._panelFiles.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._panelFiles.Size = new System.Drawing.Size(410, 196);
            this._panelFiles.TabIndex = 8;
            // 
            // _chkAttachWorkbook
            // 
            this._chkAttachWorkbook.AutoSize = true;
            this._panelFiles.SetColumnSpan(this._chkAttachWorkbook, 3);
            this._chkAttachWorkbook.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._chkAttachWorkbook.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._chkAttachWorkbook.Location = new System.Drawing.Point(9, 59);
            this._chkAttachWorkbook.Name = "_chkAttachWorkbook";
            this._chkAttachWorkbook.Size = new System.Drawing.Size(193, 17);
            this._chkAttachWorkbook.TabIndex = 3;
            this._chkAttachWorkbook.Text = "Attach active Excel Workbook";
            this._chkAttachWorkbook.UseVisualStyleBackColor = true;
            // 
            // _chkAttachICLogs
            // 
            this._chkAttachICLogs.AutoSize = true;
            this._panelFiles.SetColumnSpan(this._chkAttachICLogs, 3);
            this._chkAttachICLogs.Enabled = false;
            this._chkAttachICLogs.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._chkAttachICLogs.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._chkAttachICLogs.Location = new System.Drawing.Point(9, 9);
            this._chkAttachICLogs.Name = "_chkAttachICLogs";
            this._chkAttachICLogs.Size = new System.Drawing.Size(129, 17);
            this._chkAttachICLogs.TabIndex = 1;
            this._chkAttachICLogs.Text = "Attach QUAREVIA IC logs";
            this._chkAttachICLogs.UseVisualStyleBackColor = true;
            this._chkAttachICLogs.CheckedChanged += new System.EventHandler(this._chkAttachICLogs_CheckedChanged);
            // 
            // _lvFiles
            // 
            this._lvFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._lvFiles.BackColor = System.Drawing.SystemColors.Window;
            this._lvFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._panelFiles.SetColumnSpan(this._lvFiles, 3);
            this._lvFiles.LargeImageList = this._userFileIcons;
            this._lvFiles.Location = new System.Drawing.Point(9, 118);
            this._lvFiles.Name = "_lvFiles";
            this._lvFiles.Size = new System.Drawing.Size(392, 70);
            this._lvFiles.TabIndex = 7;
            this._lvFiles.TileSize = new System.Drawing.Size(48, 48);
            this._lvFiles.UseCompatibleStateImageBehavior = false;
            this._lvFiles.View = System.Windows.Forms.View.Tile;
            this._lvFiles.Visible = false;
            this._lvFiles.MouseClick += new System.Windows.Forms.MouseEventHandler(this._lvFiles_MouseClick);
            // 
            // _btnAttach
            // 
            this._btnAttach.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this._btnAttach.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this._btnAttach.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this._btnAttach.Location = new System.Drawing.Point(9, 87);
            this._btnAttach.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this._btnAttach.Name = "_btnAttach";
            this._btnAttach.Size = new System.Drawing.Size(116, 22);
            this._btnAttach.TabIndex = 4;
            this._btnAttach.Text = "Attach File";
            this._btnAttach.UseVisualStyleBackColor = false;
            this._btnAttach.Click += new System.EventHandler(this._btnAttach_Click);
            // 
            // _labelMessage
            // 
            this._labelMessage.AutoSize = true;
            this._labelMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this._labelMessage.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this._labelMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this._labelMessage.Location = new System.Drawing.Point(6, 6);
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.Padding = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this._labelMessage.Size = new System.Drawing.Size(114, 30);
            this._labelMessage.TabIndex = 9;
            this._labelMessage.Text = "Your message";
            // 
            // _txtMessage
            // 
            this._txtMessage.AcceptsReturn = true;
            this._txtMessage.AcceptsTab = true;
            this._txtMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtMessage.Location = new System.Drawing.Point(6, 36);
            this._txtMessage.Multiline = true;
            this._txtMessage.Name = "_txtMessage";
            this._txtMessage.Size = new System.Drawing.Size(410, 52);
            this._txtMessage.TabIndex = 0;
            this._txtMessage.TextChanged += new System.EventHandler(this._txtMessage_TextChanged);
            // 
            // _labelDisclaimer
            // 
            this._labelDisclaimer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._labelDisclaimer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this._labelDisclaimer.Location = new System.Drawing.Point(6, 155);
            this._labelDisclaimer.Name = "_labelDisclaimer";
            this._labelDisclaimer.Padding = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this._labelDisclaimer.Size = new System.Drawing.Size(410, 42);
            this._labelDisclaimer.TabIndex = 11;
            this._labelDisclaimer.Text = "We appreciate your taking time to send us your files. Please send us as much as y"+
    "ou can. The more information we have, the better we\'re able to troubleshoot.";
            this._labelDisclaimer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelROM
            // 
            this._labelROM.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._labelROM.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._labelROM.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this._labelROM.Location = new System.Drawing.Point(6, 130);
            this._labelROM.Name = "_labelROM";
            this._labelROM.Size = new System.Drawing.Size(410, 25);
            this._labelROM.TabIndex = 12;
            this._labelROM.Text = "Your QUAREVIA IC Serial Number: ";
            this._labelROM.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelSelectFiles
            // 
            this._labelSelectFiles.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._labelSelectFiles.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this._labelSelectFiles.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this._labelSelectFiles.Location = new System.Drawing.Point(6, 88);
            this._labelSelectFiles.Name = "_labelSelectFiles";
            this._labelSelectFiles.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this._labelSelectFiles.Size = new System.Drawing.Size(410, 42);
            this._labelSelectFiles.TabIndex = 13;
            this._labelSelectFiles.Text = "Select Files to Report";
            this._labelSelectFiles.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _labelLimitLogs
            // 
            this._labelLimitLogs.AutoSize = true;
            this._labelLimitLogs.Dock = System.Windows.Forms.DockStyle.Right;
            this._labelLimitLogs.Location = new System.Drawing.Point(31, 31);
            this._labelLimitLogs.Name = "_labelLimitLogs";
            this._labelLimitLogs.Size = new System.Drawing.Size(102, 25);
            this._labelLimitLogs.TabIndex = 9;
            this._labelLimitLogs.Text = "Limit logs to the last";
            this._labelLimitLogs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _labelDays
            // 
            this._labelDays.AutoSize = true;
            this._labelDays.Dock = System.Windows.Forms.DockStyle.Left;
            this._labelDays.Location = new System.Drawing.Point(183, 31);
            this._labelDays.Name = "_labelDays";
            this._labelDays.Size = new System.Drawing.Size(70, 25);
            this._labelDays.TabIndex = 10;
            this._labelDays.Text = "days (3 min).";
            this._labelDays.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _daysUpDown
            // 
            this._daysUpDown.Enabled = false;
            this._daysUpDown.Location = new System.Drawing.Point(139, 34);
            this._daysUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this._daysUpDown.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this._daysUpDown.Name = "_daysUpDown";
            this._daysUpDown.Size = new System.Drawing.Size(38, 21);
            this._daysUpDown.TabIndex = 2;
            this._daysUpDown.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // FeedbackDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(422, 435);
            this.Controls.Add(this._panelContent);
            this.Controls.Add(this._panelBorder);
            this.Controls.Add(this._panelButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(438, 474);
            this.Name = "FeedbackDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contact QUAREVIA Customer Support";
            this._userFileMenu.ResumeLayout(false);
            this._panelButtons.ResumeLayout(false);
            this._panelContent.ResumeLayout(false);
            this._panelContent.PerformLayout();
            this._panelFiles.ResumeLayout(false);
            this._panelFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._daysUpDown)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
