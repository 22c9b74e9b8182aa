/*
 * Lets the user export the selected database table to a delimited text file. Delimiter, node ID
 * and time range are kept in the static MVDataExport fields and in two static flags, so each new
 * instance reloads the previous choices in its Load handler. Export checks the node and time
 * inputs unless their All options are set, asks for a file name and starts one worker thread. The
 * dialog then closes with OK while theOdbcManager writes the file. The worker posts a status
 * message when the export ends and clears the thread field, which lets another export start.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using GarveZa.lib;

namespace Pelmetra.MoteView.app
{
	public class FormDBTableExport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox imgDB;
		private System.Windows.Forms.Label lblMain;
		private System.Windows.Forms.RadioButton rdoComma;
		private System.Windows.Forms.RadioButton rdoTab;
		private System.Windows.Forms.RadioButton rdoSpace;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.GroupBox grpDelimiter;
		private System.Windows.Forms.GroupBox grpNodes;
		private System.Windows.Forms.CheckBox chkNodes;
		private System.Windows.Forms.TextBox txtNodes;
		private System.Windows.Forms.Label lblNodes;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblIntro;

		/// <summary>
		/// Created with the form and reused on each Export click; its FileName, set when the user
		/// confirms, is the path the worker thread passes to ExportCsv.
		/// </summary>
		private System.Windows.Forms.SaveFileDialog _dlgExport = new SaveFileDialog( );
		private System.Windows.Forms.GroupBox grpTimeRange;
		private System.Windows.Forms.CheckBox chkTimeRange;
		private System.Windows.Forms.DateTimePicker dateTimeStart;
		private System.Windows.Forms.Label lblStart;

		/// <summary>
		/// Non-null from the moment startExportCsv starts a worker until finishExportCsv returns
		/// from ExportCsv; it is the only guard against starting a second export from this
		/// instance.
		/// </summary>
		private System.Threading.Thread _queryThread = null;
		private System.Windows.Forms.Label lblEnd;
		private System.Windows.Forms.DateTimePicker dateTimeEnd;
		private System.Windows.Forms.ProgressBar prgExport;
		private System.Windows.Forms.TextBox txtExport;
		private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// Static, so the All Nodes and All Data choices outlive this instance and are what the
        /// export thread reads.
        /// </summary>
        public static bool m_chkAllNodes = false;
        public static bool m_chkAllTime = false;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormDBTableExport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent( );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose( );
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// The progress bar and record-count text get sample values here, but ClearStatus hides
		/// both on Load and on every Activated, and nothing in this class makes them visible again.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormDBTableExport));
			this.imgDB = new System.Windows.Forms.PictureBox();
			this.lblMain = new System.Windows.Forms.Label();
			this.rdoComma = new System.Windows.Forms.RadioButton();
			this.rdoTab = new System.Windows.Forms.RadioButton();
			this.rdoSpace = new System.Windows.Forms.RadioButton();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.grpDelimiter = new System.Windows.Forms.GroupBox();
			this.grpNodes = new System.Windows.Forms.GroupBox();
			this.lblNodes = new System.Windows.Forms.Label();
			this.txtNodes = new System.Windows.Forms.TextBox();
			this.chkNodes = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblIntro = new System.Windows.Forms.Label();
			this.grpTimeRange = new System.Windows.Forms.GroupBox();
			this.dateTimeStart = new System.Windows.Forms.DateTimePicker();
			this.chkTimeRange = new System.Windows.Forms.CheckBox();
			this.lblStart = new System.Windows.Forms.Label();
			this.dateTimeEnd = new System.Windows.Forms.DateTimePicker();
			this.lblEnd = new System.Windows.Forms.Label();
			this.prgExport = new System.Windows.Forms.ProgressBar();
			this.txtExport = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.grpDelimiter.SuspendLayout();
			this.grpNodes.SuspendLayout();
			this.grpTimeRange.SuspendLayout();
			this.SuspendLayout();
			// 
			// imgDB
			// 
			this.imgDB.Image = ((System.Drawing.Image)(resources.GetObject("imgDB.Image")));
			this.imgDB.Location = new System.Drawing.Point(28, 48);
			this.imgDB.Name = "imgDB";
			this.imgDB.Size = new System.Drawing.Size(37, 37);
			this.imgDB.TabIndex = 0;
			this.imgDB.TabStop = false;
			// 
			// lblMain
			// 
			this.lblMain.AutoSize = true;
			this.lblMain.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblMain.Location = new System.Drawing.Point(24, 20);
			this.lblMain.Name = "lblMain";
			this.lblMain.Size = new System.Drawing.Size(271, 19);
			this.lblMain.TabIndex = 1;
			this.lblMain.Text = "Export Database Table to Spreadsheet File";
			this.lblMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// rdoComma
			// 
			this.rdoComma.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoComma.Location = new System.Drawing.Point(12, 28);
			this.rdoComma.Name = "rdoComma";
			this.rdoComma.Size = new System.Drawing.Size(84, 24);
			this.rdoComma.TabIndex = 3;
			this.rdoComma.Text = "Comma";
			this.rdoComma.CheckedChanged += new System.EventHandler(this.rdoComma_CheckedChanged);
			// 
			// rdoTab
			// 
			this.rdoTab.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoTab.Location = new System.Drawing.Point(108, 28);
			this.rdoTab.Name = "rdoTab";
			this.rdoTab.Size = new System.Drawing.Size(84, 24);
			this.rdoTab.TabIndex = 3;
			this.rdoTab.Text = "Tab";
			this.rdoTab.CheckedChanged += new System.EventHandler(this.rdoTab_CheckedChanged);
			// 
			// rdoSpace
			// 
			this.rdoSpace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rdoSpace.Location = new System.Drawing.Point(204, 28);
			this.rdoSpace.Name = "rdoSpace";
			this.rdoSpace.Size = new System.Drawing.Size(84, 24);
			this.rdoSpace.TabIndex = 3;
			this.rdoSpace.Text = "Space";
			this.rdoSpace.CheckedChanged += new System.EventHandler(this.rdoSpace_CheckedChanged);
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(318, 396);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 24);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnExport
			// 
			this.btnExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnExport.Location = new System.Drawing.Point(108, 396);
			this.btnExport.Name = "btnExport";
			this.btnExport.Size = new System.Drawing.Size(80, 24);
			this.btnExport.TabIndex = 4;
			this.btnExport.Text = "Export";
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// grpDelimiter
			// 
			this.grpDelimiter.Controls.Add(this.rdoComma);
			this.grpDelimiter.Controls.Add(this.rdoTab);
			this.grpDelimiter.Controls.Add(this.rdoSpace);
			this.grpDelimiter.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpDelimiter.Location = new System.Drawing.Point(80, 112);
			this.grpDelimiter.Name = "grpDelimiter";
			this.grpDelimiter.Size = new System.Drawing.Size(352, 64);
			this.grpDelimiter.TabIndex = 5;
			this.grpDelimiter.TabStop = false;
			this.grpDelimiter.Text = "Select File Delimiter";
			// 
			// grpNodes
			// 
			this.grpNodes.Controls.Add(this.lblNodes);
			this.grpNodes.Controls.Add(this.txtNodes);
			this.grpNodes.Controls.Add(this.chkNodes);
			this.grpNodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpNodes.Location = new System.Drawing.Point(80, 188);
			this.grpNodes.Name = "grpNodes";
			this.grpNodes.Size = new System.Drawing.Size(352, 64);
			this.grpNodes.TabIndex = 5;
			this.grpNodes.TabStop = false;
			this.grpNodes.Text = "Select Node(s)";
			// 
			// lblNodes
			// 
			this.lblNodes.AutoSize = true;
			this.lblNodes.Location = new System.Drawing.Point(120, 32);
			this.lblNodes.Name = "lblNodes";
			this.lblNodes.Size = new System.Drawing.Size(33, 17);
			this.lblNodes.TabIndex = 6;
			this.lblNodes.Text = "Node";
			this.lblNodes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtNodes
			// 
			this.txtNodes.Location = new System.Drawing.Point(160, 30);
			this.txtNodes.Name = "txtNodes";
			this.txtNodes.Size = new System.Drawing.Size(76, 21);
			this.txtNodes.TabIndex = 5;
			this.txtNodes.Text = "1";
			// 
			// chkNodes
			// 
			this.chkNodes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkNodes.Location = new System.Drawing.Point(12, 28);
			this.chkNodes.Name = "chkNodes";
			this.chkNodes.Size = new System.Drawing.Size(88, 24);
			this.chkNodes.TabIndex = 4;
			this.chkNodes.Text = "All Nodes";
			this.chkNodes.CheckedChanged += new System.EventHandler(this.chkNodes_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(308, 28);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(124, 8);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// lblIntro
			// 
			this.lblIntro.Location = new System.Drawing.Point(84, 48);
			this.lblIntro.Name = "lblIntro";
			this.lblIntro.Size = new System.Drawing.Size(348, 48);
			this.lblIntro.TabIndex = 7;
			this.lblIntro.Text = "Export the currently selected database table to a delimited text file that can be" +
				" imported into a spreadsheet";
			// 
			// grpTimeRange
			// 
			this.grpTimeRange.Controls.Add(this.dateTimeStart);
			this.grpTimeRange.Controls.Add(this.chkTimeRange);
			this.grpTimeRange.Controls.Add(this.lblStart);
			this.grpTimeRange.Controls.Add(this.dateTimeEnd);
			this.grpTimeRange.Controls.Add(this.lblEnd);
			this.grpTimeRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grpTimeRange.Location = new System.Drawing.Point(80, 264);
			this.grpTimeRange.Name = "grpTimeRange";
			this.grpTimeRange.Size = new System.Drawing.Size(352, 104);
			this.grpTimeRange.TabIndex = 5;
			this.grpTimeRange.TabStop = false;
			this.grpTimeRange.Text = "Select Time Range";
			// 
			// dateTimeStart
			// 
			this.dateTimeStart.CustomFormat = "MMM/dd/yyyy hh:mm tt";
			this.dateTimeStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeStart.Location = new System.Drawing.Point(160, 28);
			this.dateTimeStart.Name = "dateTimeStart";
			this.dateTimeStart.Size = new System.Drawing.Size(180, 21);
			this.dateTimeStart.TabIndex = 5;
			// 
			// chkTimeRange
			// 
			this.chkTimeRange.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.chkTimeRange.Location = new System.Drawing.Point(12, 26);
			this.chkTimeRange.Name = "chkTimeRange";
			this.chkTimeRange.Size = new System.Drawing.Size(88, 24);
			this.chkTimeRange.TabIndex = 4;
			this.chkTimeRange.Text = "All Data";
			this.chkTimeRange.CheckedChanged += new System.EventHandler(this.chkTimeRange_CheckedChanged);
			// 
			// lblStart
			// 
			this.lblStart.AutoSize = true;
			this.lblStart.Location = new System.Drawing.Point(120, 30);
			this.lblStart.Name = "lblStart";
			this.lblStart.Size = new System.Drawing.Size(32, 17);
			this.lblStart.TabIndex = 6;
			this.lblStart.Text = "Start";
			this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dateTimeEnd
			// 
			this.dateTimeEnd.CustomFormat = "MMM/dd/yyyy hh:mm tt";
			this.dateTimeEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimeEnd.Location = new System.Drawing.Point(160, 66);
			this.dateTimeEnd.Name = "dateTimeEnd";
			this.dateTimeEnd.Size = new System.Drawing.Size(180, 21);
			this.dateTimeEnd.TabIndex = 5;
			// 
			// lblEnd
			// 
			this.lblEnd.AutoSize = true;
			this.lblEnd.Location = new System.Drawing.Point(124, 68);
			this.lblEnd.Name = "lblEnd";
			this.lblEnd.Size = new System.Drawing.Size(25, 17);
			this.lblEnd.TabIndex = 6;
			this.lblEnd.Text = "End";
			this.lblEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// prgExport
			// 
			this.prgExport.Location = new System.Drawing.Point(124, 476);
			this.prgExport.Name = "prgExport";
			this.prgExport.Size = new System.Drawing.Size(244, 16);
			this.prgExport.TabIndex = 8;
			this.prgExport.Value = 40;
			// 
			// txtExport
			// 
			this.txtExport.BackColor = System.Drawing.SystemColors.Control;
			this.txtExport.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtExport.Location = new System.Drawing.Point(124, 452);
			this.txtExport.Name = "txtExport";
			this.txtExport.Size = new System.Drawing.Size(244, 14);
			this.txtExport.TabIndex = 9;
			this.txtExport.Text = "4000 / 10000 records";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(28, 440);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(404, 4);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			// 
			// FormDBTableExport
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(470, 504);
			this.Controls.Add(this.txtExport);
			this.Controls.Add(this.prgExport);
			this.Controls.Add(this.lblIntro);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.grpDelimiter);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblMain);
			this.Controls.Add(this.imgDB);
			this.Controls.Add(this.btnExport);
			this.Controls.Add(this.grpNodes);
			this.Controls.Add(this.grpTimeRange);
			this.Controls.Add(this.groupBox2);
			this.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormDBTableExport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export Database Table";
			this.Load += new System.EventHandler(this.FormDBTableExport_Load);
			this.Activated += new System.EventHandler(this.FormDBTableExport_Activated);
			this.grpDelimiter.ResumeLayout(false);
			this.grpNodes.ResumeLayout(false);
			this.grpTimeRange.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void FormDBTableExport_Load( object sender, System.EventArgs e )
		{
			ClearStatus( );
			// Only the end picker is moved to the current time on each Load; the start picker
			// keeps whatever value the designer-created control holds.
			dateTimeEnd.Value = DateTime.Now;
            // Setting Checked raises CheckedChanged only when the value differs, so the input
            // controls keep their designer-enabled state when restoring false.
            chkNodes.Checked = m_chkAllNodes;
            chkTimeRange.Checked = m_chkAllTime;
			// Shows the node ID last accepted by ValidateNodeID, since MVDataExport.node is
			// written only after a successful check.
			txtNodes.Text = MVDataExport.node.ToString( );

			// Each Checked assignment raises that radio's handler, which writes the delimiter
			// back; an unrecognised value falls back to comma and is stored as comma.
			switch( MVDataExport.delimiter )
			{
				case MVExportDelimiter.Comma:	rdoComma.Checked = true; break;
				case MVExportDelimiter.Space:	rdoSpace.Checked = true; break;
				case MVExportDelimiter.Tab:		rdoTab.Checked = true; break;
				default:						rdoComma.Checked = true; break;
			}
		}

		private void FormDBTableExport_Activated( object sender, System.EventArgs e )
		{
			ClearStatus( );
		}

		private void btnClose_Click( object sender, System.EventArgs e )
		{
			// Ends the dialog, which only hides it, so the instance and its SaveFileDialog, whose
			// FileName the export thread reads, stay alive.
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Keeps m_chkAllNodes equal to the checkbox and disables node entry while All Nodes is
		/// checked, since a typed ID is then neither checked nor stored.
		/// </summary>
		private void chkNodes_CheckedChanged( object sender, System.EventArgs e )
		{
            if (chkNodes.Checked)
            {
                lblNodes.Enabled = false;
                txtNodes.Enabled = false;
                m_chkAllNodes = true;
            }
            else
            {
                lblNodes.Enabled = true;
                txtNodes.Enabled = true;
                m_chkAllNodes = false;
            }
		}

		/// <summary>
		/// Same pattern for the time range: m_chkAllTime follows the checkbox, and both pickers and
		/// their labels are disabled while All Data is checked.
		/// </summary>
		private void chkTimeRange_CheckedChanged(object sender, System.EventArgs e)
		{
            if (chkTimeRange.Checked)
            {
                lblStart.Enabled = false;
                dateTimeStart.Enabled = false;
                lblEnd.Enabled = false;
                dateTimeEnd.Enabled = false;
                m_chkAllTime = true;
            }
            else
            {
                lblStart.Enabled = true;
                dateTimeStart.Enabled = true;
                lblEnd.Enabled = true;
                dateTimeEnd.Enabled = true;
                m_chkAllTime = false;
            }
		}

		private void btnExport_Click( object sender, System.EventArgs e )
		{
			ClearStatus( );
			// Node and time values reach MVDataExport only through these checks; with All Nodes or
			// All Data set, the previous values stay in place.
			if (!m_chkAllNodes && !ValidateNodeID( ))
				return;
			if (!m_chkAllTime && !ValidateTimeRange( ))
				return;

			// Comma exports are offered as .csv; tab and space exports as .txt.
			if( MVDataExport.delimiter == MVExportDelimiter.Comma )
			{
				this._dlgExport.Title = "Export to CSV";
				this._dlgExport.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
			}
			else
			{
				this._dlgExport.Title = "Export to TXT";
				this._dlgExport.Filter = "TXT files (*.txt)|*.txt|All files (*.*)|*.*";
			}
			this._dlgExport.FilterIndex = 1;
			this._dlgExport.RestoreDirectory = true;
			// Cancelling the file dialog leaves this form open with nothing started; on OK the
			// export thread starts first and then the form closes.
			if( this._dlgExport.ShowDialog( ) == DialogResult.OK )
			{
				startExportCsv( );
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Called on the UI thread from btnExport_Click; the check and the later assignment of
		/// _queryThread are not locked, so they rely on being called from that one thread.
		/// </summary>
		public void startExportCsv( )
		{
			// One export at a time; a second request only posts a status message, and the field is
			// cleared when finishExportCsv ends.
			if( ( null != _queryThread ) )
			{
				theStatusBar.add_status( 1, "Export already in progress..." );
				return;
			}	
			theStatusBar.add_status( 1, "Exporting..." );
            // A new Thread is a foreground thread by default, so the process keeps running until
            // ExportCsv returns even if the main window closes.
            _queryThread = new Thread( new ThreadStart( finishExportCsv ) );
			_queryThread.Name = "Export CSV";
			_queryThread.Start( );
		}

		public void finishExportCsv( )
		{
			// Runs on the worker thread and reads the static flags at this moment, not at the time
			// of the click.
			theOdbcManager.Instance.ExportCsv( _dlgExport.FileName, m_chkAllNodes, m_chkAllTime );
			theStatusBar.add_status( 1, "Export done." );
			// Cleared only after ExportCsv returns normally; if it throws, the field stays set and
			// this instance reports an export in progress on every later request.
			_queryThread = null;
		}

		/// <summary>
		/// The three radio handlers write MVDataExport.delimiter without testing Checked, so the
		/// stored value depends on which handler runs last.
		/// </summary>
		private void rdoComma_CheckedChanged( object sender, System.EventArgs e )
		{
			MVDataExport.delimiter = MVExportDelimiter.Comma;
		}

		private void rdoTab_CheckedChanged( object sender, System.EventArgs e )
		{
			MVDataExport.delimiter = MVExportDelimiter.Tab;
		}

		private void rdoSpace_CheckedChanged( object sender, System.EventArgs e )
		{
			MVDataExport.delimiter = MVExportDelimiter.Space;
		}

		/// <summary>
		/// Hides the progress area before any new action so that no status from an earlier export
		/// stays on screen.
		/// </summary>
		private void ClearStatus( )
		{
			prgExport.Visible = false;
			txtExport.Visible = false;
		}

		/// <summary>
		/// Returns true and stores the node only when the text parses as a ushort (0 to 65535) and
		/// that ID is a key in theMoteTable; each failure shows a warning and returns false.
		/// </summary>
		private bool ValidateNodeID( )
		{
			ushort nodeID = 1;

			try
			{
				// Throws on empty, non-numeric or out-of-range text (e.g. "70000" or "-1"); every
				// such case is reported below.
				nodeID = System.Convert.ToUInt16( txtNodes.Text );
			}
			catch( Exception )
			{
				MessageBox.Show( "Please enter a valid Node ID.", "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return ( false );
			}

			// The ID must also be a key in theMoteTable, and it is stored only when found.
			if( theMoteTable.Instance.ContainsKey( nodeID ) )
			{
				MVDataExport.node = nodeID;
				return ( true );
			}
			else
			{
				MessageBox.Show( "The selected node does not exist in the database table. Please enter a valid Node ID.", "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return ( false );
			}
		}

		/// <summary>
		/// Both times are written together and only after the range passes, so MVDataExport never
		/// holds a reversed range from this form.
		/// </summary>
		private bool ValidateTimeRange( )
		{
			// Strictly later: an end equal to the start is rejected.
			if( dateTimeEnd.Value > dateTimeStart.Value )
			{
				MVDataExport.endTime = dateTimeEnd.Value;
				MVDataExport.startTime = dateTimeStart.Value;
				return ( true );
			}
			else
			{
				MessageBox.Show( "Please enter a valid date/time range.", "Data Export Error", MessageBoxButtons.OK, MessageBoxIcon.Warning );
				return ( false );
			}

		}
	}
}
