/*
 * Shows the latest node health readings in a read-only grid and can print them or save them as a
 * JPEG. Initialize adds any metric names found in the database to the shared sensor table, then
 * forces a refresh. Each refresh runs the query on a new thread and keeps the raw result.
 * BeginInvoke then converts units, binds with the current sort and rebuilds column styles on the
 * UI thread. A 250 ms timer then clears m_updating, and LiveUpdate calls made while the flag is
 * set are dropped. HealthGridScroller turns header clicks into a sort string and offers a unit
 * menu on header right-clicks.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using GarveZa.lib;

namespace GarveZa.lib {
  public class HealthGridGui : System.Windows.Forms.UserControl, IPluginViz {
    public delegate void dataBind();

    /// <summary>
    /// Each printed or saved row is the font size plus this, e.g. 8 pt gives 18 px.
    /// </summary>
    const int k_vertLeeway = 10;	// Amount of free vertical space after cell text

    // results from last query
    public DataSet	m_results;
    /// <summary>
    /// m_resultsRaw keeps the query output as returned; m_results above holds the
    /// Units.ConvertDataSet copy that the grid binds to and that Output and SaveAsJpeg draw from.
    /// </summary>
    public DataSet	m_resultsRaw;

    private HealthGridScroller m_HealthGrid;
    /// <summary>
    /// Started at the end of each finished update; its first tick stops it and clears m_updating,
    /// so a new query can begin no sooner than 250 ms after the previous one was shown.
    /// </summary>
    private System.Windows.Forms.Timer m_delayTimer;
    private System.ComponentModel.Container components = null;

    public HealthGridGui() {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      m_delayTimer = new System.Windows.Forms.Timer();
      m_delayTimer.Interval = 250; // in milliseconds
      m_delayTimer.Tick += new EventHandler(DelayUpdateTimer_Tick);

      // Set a new table style
      m_HealthGrid.TableStyles.Clear();
      // m_results is still null here, so SetColumnStyles returns a style holding only the Id
      // column.
      m_HealthGrid.TableStyles.Add(SetColumnStyles());
    }

    /// <summary>
    /// One-shot use of the repeating timer: stopping it first keeps it from firing again until
    /// healthUpdateFinish restarts it.
    /// </summary>
    private void DelayUpdateTimer_Tick(Object obj, EventArgs args) {
      m_delayTimer.Stop();
      m_updating = false;
    }

    private DataSet CurrentResults {
      get {
        return m_results;
      }
      set {
        try {
          m_results = value;
        } catch (Exception e) {
          theErrorLog.Msg(e);
        }
      }
    } // CurrentResults()

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The 8 pt font set here is also the row-height basis for Output, DrawHeader and SaveAsJpeg.
    /// </summary>
    private void InitializeComponent() {
      m_HealthGrid = new HealthGridScroller();
      ((System.ComponentModel.ISupportInitialize)(m_HealthGrid)).BeginInit();
      SuspendLayout();
      // 
      // m_HealthGrid
      // 
      m_HealthGrid.AlternatingBackColor = System.Drawing.Color.Lavender;
      m_HealthGrid.BackColor = System.Drawing.Color.WhiteSmoke;
      m_HealthGrid.BackgroundColor = System.Drawing.Color.LightGray;
      m_HealthGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
      m_HealthGrid.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
      m_HealthGrid.CaptionForeColor = System.Drawing.Color.MidnightBlue;
      m_HealthGrid.CaptionText = "Node Health";
      m_HealthGrid.DataMember = "";
      m_HealthGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      m_HealthGrid.FlatMode = true;
      m_HealthGrid.Font = new System.Drawing.Font("Tahoma", 8F);
      m_HealthGrid.ForeColor = System.Drawing.Color.MidnightBlue;
      m_HealthGrid.GridLineColor = System.Drawing.Color.Gainsboro;
      m_HealthGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
      m_HealthGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
      m_HealthGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      m_HealthGrid.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
      m_HealthGrid.LinkColor = System.Drawing.Color.Teal;
      m_HealthGrid.Location = new System.Drawing.Point(0, 0);
      m_HealthGrid.Name = "m_HealthGrid";
      m_HealthGrid.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
      m_HealthGrid.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
      m_HealthGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
      m_HealthGrid.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
      m_HealthGrid.Size = new System.Drawing.Size(352, 312);
      m_HealthGrid.TabIndex = 0;
      m_HealthGrid.ReadOnly = true;
      // 
      // HealthGridGui (UserControl)
      // 
  	  Controls.Add(m_HealthGrid);
      Name = "HealthGridGui";
      Size = new System.Drawing.Size(352, 312);
      ((System.ComponentModel.ISupportInitialize)(m_HealthGrid)).EndInit();
      ResumeLayout(false);
    }

    #region IPluginViz helpers

    /// <summary>
    /// The early returns inside the try skip ForceRefresh, so no query runs when the connection or
    /// metric query fails; an exception is logged and the refresh still runs.
    /// </summary>
    public void Initialize() {
      try {
        // Get an attribute list from an echo of the health message contents
        OdbcManager odbc = theOdbcManager.Instance;
        if (odbc.m_connected == ConnectionState.Closed) {
          if (odbc.Connect() == null) {
            return;
          }
        }
        // Only the first table is read; each row's attname value names one metric.
        DataSet results = odbc.CreateDataSet(odbc.GetHealthMetricsCommand());
        if (results == null) {
          return;
        }
        DataTable dt = results.Tables[0];
        SensorTable sensorTable = theSensorTable.Instance;
        foreach (DataRow dr in dt.Rows) {
          string attname = dr["attname"].ToString();
          // Names already present keep their existing SensorInfo; new ones get a default
          // description and a converter from Units.Create.
          if (sensorTable.ContainsKey(attname) == false) {
  				  SensorInfo p = new SensorInfo();
            p.m_name = attname;
				    p.m_description = "Sensor Description: " + attname;
            p.m_convert = Units.Create(attname);
            sensorTable.Add(attname, p);
          }
        }
      } catch (Exception e) {
        theErrorLog.Msg(e);
      }
      ForceRefresh();
    } // Initialize()

    /// <summary>
    /// Clearing the flag first makes LiveUpdate run even inside the 250 ms throttle window.
    /// </summary>
    public void ForceRefresh() {
      m_updating = false;
      LiveUpdate();
    } // ForceRefresh()

	  //
	  // For each node:
	  // Get the latest readings, and add them
	  // to the grid
	  //
    public void healthUpdateStart() {
      Thread	thread;
		
      // A new thread per refresh keeps the database call off the UI thread.
      thread = new Thread(new ThreadStart(this.healthUpdateQuery));
      thread.Start();
    } // healthUpdateStart()

    public void healthUpdateQuery() {
      // Query the database
      OdbcManager odbc = theOdbcManager.Instance;
      DataSet	results = odbc.CreateResultDataSet(odbc.GetLastHealthInRangeCommand());
      // With no results nothing is bound and no timer is started, so the throttle is released here
      // directly.
      if (results == null) {
        m_results = null;
        CurrentResults = null;
        m_resultsRaw = null;
        m_updating = false;
        return;
      }
      m_resultsRaw = results;

      // Update the DataGrid control on the GUI thread
      // so that we don't conflict with writes that the
      // the user may be trying to perform.
      try {
        ThreadedCall	t = new ThreadedCall(this.healthUpdateFinish);
        // BeginInvoke moves the grid update onto the UI thread. It throws
        // InvalidOperationException when the control has no window handle yet, and then only the
        // results are stored and the throttle is released.
        BeginInvoke(t);
      } catch (InvalidOperationException) {
        // Without a window handle the conversion runs on this worker thread and the grid is not
        // rebound until a later refresh.
        CurrentResults = Units.ConvertDataSet(m_resultsRaw);
        m_updating = false;
      } catch (Exception e) {
        theErrorLog.Msg(e);
      }
    } // healthUpdateQuery()

    /// <summary>
    /// Runs on the UI thread. The order matters: m_results must be converted before binding and
    /// before SetColumnStyles, which builds columns from m_results.
    /// </summary>
    public void healthUpdateFinish() {
      CurrentResults = Units.ConvertDataSet(m_resultsRaw);
      HealthGridBind();
      			
      // Set a new table style
      m_HealthGrid.TableStyles.Clear();
      // DataGrid applies this style only to a bound table whose name matches its MappingName of
      // "Results".
      m_HealthGrid.TableStyles.Add(SetColumnStyles());

      m_delayTimer.Start();
    } // healthUpdateFinish()

    private bool m_updating = false;
    /// <summary>
    /// m_updating is set here and cleared by the timer tick, by an empty query result, or by the
    /// no-handle path in healthUpdateQuery.
    /// </summary>
    public void LiveUpdate() {
      // Don't sample more than once every 250 ms
      if (m_updating) return;
      m_updating = true;

      healthUpdateStart();
    } // LiveUpdate()

    /// <summary>
    /// A time bar change re-runs the query under the same throttle.
    /// </summary>
    public void TimeBarUpdate() {
      LiveUpdate();
    } // TimeBarUpdate()

  	/// <summary>
  	/// Node list and config tree changes need no action from this view.
  	/// </summary>
  	public void NodeListUpdate() {
    } // NodeListUpdate()

    public void ConfigTreeLoad() {
    } // ConfigTreeLoad()

    public void ConfigTreeSave() {
    } // ConfigTreeSave()
    #endregion

    /// <summary>
    /// Expects m_results to hold at least one table. If m_sort names a column that the new results
    /// lack, setting Sort throws, and the sort falls back to ascending Id. For example, "temp DESC"
    /// becomes "Id" when temp disappears.
    /// </summary>
    public void HealthGridBind() {
    	// Set up sorting
      DataView dataView = m_results.Tables[0].DefaultView;
      try {
		    dataView.Sort = m_HealthGrid.m_sort;
        m_HealthGrid.DataSource = dataView;
      } catch {
        // user has selected a column that is no longer valid
        m_HealthGrid.m_sort = "Id";
		    dataView.Sort = m_HealthGrid.m_sort;
        m_HealthGrid.DataSource = dataView;
      }				
    }

    /// <summary>
    /// Column order is Id (35 px), then each data column not in the skip list (60 px), then Time
    /// (140 px). Data columns format values with a unit suffix. For example, if Units.GetName
    /// returns "mV", the format is "0.##' mV'" and 12.3456 shows as "12.35 mV".
    /// </summary>
    private DataGridTableStyle SetColumnStyles() {
      DataGridTableStyle tableStyle = new DataGridTableStyle();
      tableStyle.MappingName = "Results";
      tableStyle.HeaderBackColor = Color.MidnightBlue;
      tableStyle.HeaderForeColor = Color.WhiteSmoke;
      try {
        DataGridTextBoxColumn columnStyle;

        columnStyle = new DataGridTextBoxColumn();
        columnStyle.MappingName = "Id";
        columnStyle.HeaderText = "Id";
        columnStyle.Width = 35;
        tableStyle.GridColumnStyles.Add(columnStyle);

        // Before any results exist, the style holds only the Id column.
        if (m_results == null) {
          return tableStyle;
        }
        DataTable dt = m_results.Tables[0];
        foreach (DataColumn dc in dt.Columns) {
          string dataName = dc.Caption;
          // Id and Time are placed by hand before and after the loop; the other listed names are
          // not shown. Matching is on Caption, which defaults to the column name.
          switch (dataName) {
          	case "Id":
          	case "Time":
          	case "parent":
          	case "Sample #":
          	case "hours":
          	case "minutes":
          	case "latitudeminutes":
          	case "longitudeminute":
          	case "nsewind":
          	case "taosch0":
          	case "taosch1":
          	case "sensortype":
              continue;
          }

          columnStyle = new DataGridTextBoxColumn();
          columnStyle.MappingName = dataName;
          columnStyle.HeaderText = dataName;
          columnStyle.Format = "0.##' " + Units.GetName(dataName) + "'";
          columnStyle.Width = 60;
          tableStyle.GridColumnStyles.Add(columnStyle);
        }

        columnStyle = new DataGridTextBoxColumn();
        columnStyle.MappingName = "Time";
        columnStyle.HeaderText = "Time";
        columnStyle.Width = 140;
        tableStyle.GridColumnStyles.Add(columnStyle);
      } catch (Exception e) {
        theErrorLog.Msg(e);
      }

      return tableStyle;
    }

    /// <summary>
    /// Each scroll bar's maximum is how far the control exceeds the grid's client area; a negative
    /// overhang is clamped to 0 and that bar is hidden. The bars are then stretched along and
    /// pinned to the bottom and right edges.
    /// </summary>
    protected override void OnResize(EventArgs e) {
      base.OnResize(e);

      try {
        int max = Width - m_HealthGrid.ClientSize.Width;
        if (max < 0) {
          max = 0;
          m_HealthGrid.HScrollBar.Visible = false;
        }
        m_HealthGrid.HScrollBar.Width = Width;
        m_HealthGrid.HScrollBar.Maximum = max;
        m_HealthGrid.HScrollBar.Top = Bottom - m_HealthGrid.HScrollBar.Height;

        max = Height - m_HealthGrid.ClientSize.Height;
        if (max < 0) {
          max = 0;
          m_HealthGrid.VScrollBar.Visible = false;
        }
        m_HealthGrid.VScrollBar.Height = Height;
        m_HealthGrid.VScrollBar.Maximum = max;
        m_HealthGrid.VScrollBar.Left = Right - m_HealthGrid.VScrollBar.Width;
      } catch (Exception err) {
        theErrorLog.Msg(err);
      }
    } // OnResize

    /// <summary>
    /// lines holds each printed row's bottom y as a boxed float. Nothing is drawn while
    /// GridLineStyle is None, which is the designer setting.
    /// </summary>
    private void DrawHorizontalLines(Graphics g, ArrayList lines, int width) {
      Pen TheLinePen = new Pen(m_HealthGrid.GridLineColor, 1.0f);

      if (m_HealthGrid.GridLineStyle == DataGridLineStyle.None) {
        return;
      }

      for (int i = 0; i < lines.Count; i++) {
        g.DrawLine(TheLinePen, m_HealthGrid.Location.X, (float)lines[i], width, (float)lines[i]);
      }
    }

    /// <summary>
    /// Draws one line per column of the results table, spaced columnwidth apart.
    /// </summary>
    private void DrawVerticalGridLines(Graphics g, Pen TheLinePen, int columnwidth, int top, int bottom) {
      DataTable dt = m_results.Tables[0];

      if (m_HealthGrid.GridLineStyle == DataGridLineStyle.None) {
        return;
      }

      for (int i = 0; i < dt.Columns.Count; i++) {
        g.DrawLine(TheLinePen, m_HealthGrid.Location.X + (i * columnwidth), m_HealthGrid.Location.Y + top, m_HealthGrid.Location.X + (i * columnwidth), bottom);
      }
    }


    /// <summary>
    /// Fills a band one row high across the page and writes each column style's header text. Text
    /// is kept to one line with an ellipsis, and a header whose right edge would pass PageWidth is
    /// skipped. RectangleToDraw ends as the last column's bounds, so its Bottom places the rule
    /// under the header.
    /// </summary>
    public void DrawHeader(Graphics g, int PageWidth, int PageHeight, int TopMargin) {
      DataTable dt = m_results.Tables[0];
      SolidBrush BrushForeground = new SolidBrush(m_HealthGrid.HeaderForeColor);
      SolidBrush BrushBackground = new SolidBrush(m_HealthGrid.HeaderBackColor);
      Pen TheLinePen = new Pen(m_HealthGrid.GridLineColor, 1.0f);
      RectangleF RectangleToDraw = new RectangleF();
      RectangleF RectangleHeader = new RectangleF();

      StringFormat TheFormat = new StringFormat();
      TheFormat.Trimming = StringTrimming.EllipsisCharacter;
      TheFormat.FormatFlags = StringFormatFlags.NoWrap;
      // 50 px is held back from the page width. For example, with PageWidth 850 and 8 column
      // styles, each column is 100 px.
      int columnwidth = (PageWidth - 50) / m_HealthGrid.TableStyles[0].GridColumnStyles.Count;
      float left = m_HealthGrid.Location.X;

      RectangleHeader.X = m_HealthGrid.Location.X;
      RectangleHeader.Y = m_HealthGrid.Location.Y + TopMargin;
      RectangleHeader.Height = m_HealthGrid.Font.SizeInPoints + k_vertLeeway;
      RectangleHeader.Width = PageWidth;
      g.FillRectangle(BrushBackground, RectangleHeader);
      for (int i = 0; i < m_HealthGrid.TableStyles[0].GridColumnStyles.Count; i++) {
        string header = m_HealthGrid.TableStyles[0].GridColumnStyles[i].HeaderText;
        RectangleF bounds = new RectangleF(left, m_HealthGrid.Location.Y + TopMargin, columnwidth, m_HealthGrid.HeaderFont.SizeInPoints + k_vertLeeway);
        RectangleToDraw = bounds;
        if (left + columnwidth <= PageWidth) {
          g.DrawString(header, m_HealthGrid.HeaderFont, BrushForeground, bounds, TheFormat);
        }
        left += columnwidth;
      }
      if (m_HealthGrid.GridLineStyle != DataGridLineStyle.None) {
        g.DrawLine(TheLinePen, m_HealthGrid.Location.X, RectangleToDraw.Bottom, PageWidth, RectangleToDraw.Bottom);
      }
    }

    /// <summary>
    /// Uses the paper size as the drawing area and returns Output's result, which is true when rows
    /// stopped at the page limit.
    /// </summary>
    public bool PrintPage(PrintPageEventArgs e)
    {
      int PageWidth = e.PageSettings.PaperSize.Width;
      int PageHeight = e.PageSettings.PaperSize.Height;
      int TopMargin = e.PageSettings.Margins.Top;
      int BottomMargin = e.PageSettings.Margins.Bottom;
      Graphics g = e.Graphics;
      return Output(g, PageWidth, PageHeight, TopMargin, BottomMargin);
    }

    /// <summary>
    /// Row n is drawn at Location.Y + TopMargin + (n+1) times the row height, so row 0 sits just
    /// under the header. For example, with an 8 pt font and TopMargin 100, rows are 18 px high and
    /// start at y 118, then 136.
    /// </summary>
    public bool Output(Graphics g, int PageWidth, int PageHeight, int TopMargin, int BottomMargin) {
      DataTable dt = m_results.Tables[0];
      int linesPrinted = 0;

      DrawHeader(g, PageWidth, PageHeight, TopMargin);

      int pageCount = 1;
      int bottom;
      try {
        bottom = TopMargin;
        ArrayList lines = new ArrayList();
        SolidBrush BrushForeground = new SolidBrush(m_HealthGrid.ForeColor);
        SolidBrush BrushBackground = new SolidBrush(m_HealthGrid.BackColor);
        SolidBrush BrushAlternateRow = new SolidBrush(m_HealthGrid.AlternatingBackColor);
        Pen TheLinePen = new Pen(m_HealthGrid.GridLineColor, 1.0f);
        RectangleF RectangleToDraw = new RectangleF();

        StringFormat TheFormat = new StringFormat();
        TheFormat.Trimming = StringTrimming.EllipsisCharacter;
        TheFormat.FormatFlags = StringFormatFlags.NoWrap;
        int columnwidth = (PageWidth - 50) / m_HealthGrid.TableStyles[0].GridColumnStyles.Count;
        int startLine = linesPrinted;
        for (int j = startLine; j < dt.Rows.Count; j++) {
          DataRow TheDataRow = dt.Rows[j];
          int left = m_HealthGrid.Location.X;

          RectangleToDraw.X = m_HealthGrid.Location.X;
          RectangleToDraw.Y = m_HealthGrid.Location.Y + TopMargin + ((linesPrinted - startLine + 1) * (m_HealthGrid.Font.SizeInPoints + k_vertLeeway));
          RectangleToDraw.Height = m_HealthGrid.Font.SizeInPoints + k_vertLeeway;
          RectangleToDraw.Width = PageWidth;
          lines.Add(RectangleToDraw.Bottom);
          // Even rows use BackColor and odd rows use AlternatingBackColor, as in the on-screen
          // grid.
          if (j % 2 == 0) {
            g.FillRectangle(BrushBackground, RectangleToDraw);
          } else {
            g.FillRectangle(BrushAlternateRow, RectangleToDraw);
          }
          // Loop through columns
          for (int i = 0; i < m_HealthGrid.TableStyles[0].GridColumnStyles.Count; i++) {
            string header = m_HealthGrid.TableStyles[0].GridColumnStyles[i].HeaderText;
            RectangleF bounds;
            // Time always goes in the last slot and takes the remaining width. For example, with
            // PageWidth 850, 8 columns and columnwidth 100, time_left is 700 and the width is 150.
            if (header == "Time") {
              int columnCount = m_HealthGrid.TableStyles[0].GridColumnStyles.Count;
              int time_left = columnwidth * (columnCount - 1);
              int widthLeft = PageWidth - ((columnCount - 1) * columnwidth);
              bounds = new RectangleF(time_left, m_HealthGrid.Location.Y + TopMargin + ((linesPrinted - startLine + 1) * (m_HealthGrid.Font.SizeInPoints + k_vertLeeway)), widthLeft, m_HealthGrid.Font.SizeInPoints + k_vertLeeway);
            } else {
              bounds = new RectangleF(left, m_HealthGrid.Location.Y + TopMargin + ((linesPrinted - startLine + 1) * (m_HealthGrid.Font.SizeInPoints + k_vertLeeway)), columnwidth, m_HealthGrid.Font.SizeInPoints + k_vertLeeway);
            }

            // Cells are drawn only if their nominal slot fits the page; bottom tracks the last
            // drawn cell for the vertical lines.
            if (left + columnwidth <= PageWidth) {
              if ((header!="Time")&&(header!="gps_time")&&(header!="latitude")&&(header!="longitude")&&(header!="gps_fixed")) {
                if (TheDataRow[header].GetType() != System.Type.GetType("System.DBNull")) {
                  double reading = Convert.ToDouble(TheDataRow[header]);
                  string formatted = reading.ToString("0.##") + Units.GetName(header);
  	              g.DrawString(formatted, m_HealthGrid.Font, BrushForeground, bounds, TheFormat);
                }
                bottom = (int)bounds.Bottom;
              }
              else {
                if (TheDataRow[header].GetType() != System.Type.GetType("System.DBNull")) {
  	              g.DrawString(TheDataRow[header].ToString(), m_HealthGrid.Font, BrushForeground, bounds, TheFormat);
                }
                bottom = (int)bounds.Bottom;
              }
            }
            left += columnwidth;
          }
          linesPrinted++;
          // pageCount stays 1, so the limit is PageHeight minus both margins. For example, with
          // 1100 minus 200, the limit is 900; 18 px rows break after row 51, since 918 > 900.
          if (linesPrinted * (m_HealthGrid.Font.SizeInPoints + k_vertLeeway) > (PageHeight * pageCount) - (BottomMargin + TopMargin)) {
            DrawHorizontalLines(g, lines, PageWidth);
            DrawVerticalGridLines(g, TheLinePen, columnwidth, TopMargin, bottom);
            return true;
          }
        }
        
        DrawHorizontalLines(g, lines, PageWidth);
        DrawVerticalGridLines(g, TheLinePen, columnwidth, TopMargin, bottom);
        // All rows fit, so there are no more pages.
        return false;
      }
      catch(Exception err) {
		    theErrorLog.Msg(err);
      }
      return false;
    }

    /// <summary>
    /// The image is 85 px per column style and one row taller than the data for the header. For
    /// example, 10 columns and 20 rows at 8 pt give an image of 850 by 378. Margins of 0 and a page
    /// height equal to the image height let every row fit.
    /// </summary>
    public void SaveAsJpeg(string path) {
      int width = m_HealthGrid.TableStyles[0].GridColumnStyles.Count * 85;
      int height = (m_results.Tables[0].Rows.Count + 1) * ((int)(m_HealthGrid.Font.SizeInPoints) + k_vertLeeway);
      Image image = new Bitmap(width, height);
      Graphics g = Graphics.FromImage(image);
      SolidBrush whiteBrush = new SolidBrush(Color.White);
      g.FillRectangle(whiteBrush, 0, 0, width, height);
      Output(g, width, height, 0, 0);

      if (System.IO.File.Exists(path)) {
        // An existing file at path is deleted first, then the image is written in its place.
        System.IO.File.Delete(path);
      }
      image.Save(path, ImageFormat.Jpeg);
      whiteBrush.Dispose();
    } // SaveAsJPEG

    /// <summary>
    /// Drops both result sets; the next draw or bind needs a fresh query first.
    /// </summary>
    public void ResetState() {
      m_results = null;
      m_resultsRaw = null;
    }
  } // class HealthGridGui


  /// <summary>
  /// Adds host wiring on top of HealthGridGui, so the same grid can be loaded as an IPlugin.
  /// </summary>
  public class HealthGridPlugin : HealthGridGui, IPlugin {
		private IPluginHost m_Host = null;

		private System.ComponentModel.IContainer components;

    private string m_tooltip;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

    public string TooltipText {
      get {
        return m_tooltip;
      }
      set {
        m_tooltip = value;
      }
    }

	  public IPluginHost Host {
		  get {
			  return m_Host;
		  }
		  // Assigning Host registers this plugin with it straight away; a null value throws
		  // because Register is called on it.
		  set {
			  m_Host = value;
        m_Host.Register(this);
      }
	  }
    public HealthGridPlugin() {
    }
    /// <summary>
    /// The IPlugin name maps onto the control's own Name.
    /// </summary>
    string IPlugin.Name {
      get {
        return base.Name;
      }
      set {
        base.Name = value;
      }
    }
  }

  /// <summary>
  /// A DataGrid that makes its protected scroll bars public for HealthGridGui.OnResize and keeps
  /// the sort chosen by header clicks.
  /// </summary>
  public class HealthGridScroller : DataGrid {
		// Expose the grid's protected scroll bars
		public new ScrollBar HScrollBar {
			get {
				return base.HorizScrollBar;
			}
		}
		public new	ScrollBar	VScrollBar {
			get {
				return base.VertScrollBar;
			}
		}

    /// <summary>
    /// A DataView.Sort expression read by HealthGridBind, so a header click changes the order only
    /// at the next refresh.
    /// </summary>
    public string m_sort = "Id";

		/// <summary>
		/// Right-clicks are handled only within the top 200 px and on the header row (Row -1).
		/// Column 0 and the last three visible columns are excluded; for example, 10 visible
		/// columns allow columns 1 to 6. The sensor's unit menu items are cloned into a new context
		/// menu, stopping at the first null item.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown (e);
			
			// if right button clicked
			if (e.Button == System.Windows.Forms.MouseButtons.Right && e.Y < 200) {
				DataGrid.HitTestInfo hitTest = this.HitTest(e.X, e.Y);
        if (hitTest.Column < 0) {
          return;
        }
        int column = hitTest.Column;
        DataGridTableStyle style = TableStyles[0];
        DataGridTextBoxColumn cs = (DataGridTextBoxColumn)style.GridColumnStyles[hitTest.Column];
				int	numVisibleColumns = VisibleColumnCount - 3;
				if (hitTest.Row==-1 && column>0 && column<numVisibleColumns) { // header row
          // context menu, change units
          string name = cs.MappingName;
  				SensorInfo p = (SensorInfo)theSensorTable.Instance[name];
  				if ((p == null) || (p.m_convert == null))
            return;
          MenuItem menu = p.m_convert.UnitMenu();
          if (menu != null) {
            ContextMenu c = new ContextMenu();
            menu.Index = 0;
            foreach (MenuItem m in menu.MenuItems) {
              if (m == null) break;
              c.MenuItems.Add(m.CloneMenu());
            }
            c.Show(this, new Point(e.X, e.Y));
          }
				}
			}
		}

		/// <summary>
		/// A left-click on a header toggles that column between ascending and "DESC". For example,
		/// clicking temp gives "temp", clicking again gives "temp DESC", and a third click gives
		/// "temp". Clicking a different column starts it ascending.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);

			// if button 1 clicked
			if (e.Button == System.Windows.Forms.MouseButtons.Left && e.Y < 200) {
				DataGrid.HitTestInfo hitTest = this.HitTest(e.X, e.Y);
        int column = hitTest.Column;
        int row = hitTest.Row;

        if (row > -1) return;
				if (hitTest.Column < 0) return;

        DataGridTableStyle style = TableStyles[0];
        DataGridTextBoxColumn cs = (DataGridTextBoxColumn)style.GridColumnStyles[hitTest.Column];
				if (m_sort == cs.MappingName) {
	        m_sort = cs.MappingName + " DESC";
				} else {
	        m_sort = cs.MappingName;
				}
			}
		} // OnMouseUp

  } // class HealthGridScroller

} // namespace GarveZa.lib
