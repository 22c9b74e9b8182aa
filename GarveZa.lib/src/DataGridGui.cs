namespace GarveZa.lib
{
  using System;
  using System.Drawing;
  using System.Collections;
  using System.Data;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Data.Odbc;
  using System.IO;
  using System.Drawing.Imaging;
  using System.Drawing.Printing;
  using System.Resources;
  using Microsoft.Win32;

  /// <summary>
  /// Provides DataGrid GUI functionality including database connectivity,
  /// user interface, and image file write-out for the Node
  /// </summary>
  /// 
  
  public class DataGridGui : System.Windows.Forms.UserControl
  {
    public delegate void dataBind();
    private const int k_vertLeeway = 10;
    public System.Data.DataSet m_results; //cleaner data
    public System.Data.DataSet m_resultsRaw; //raw dirty data comming out of sql/xml
    private DataGridScroller m_dataGrid;
    public string m_sort = "Id";
    private int m_printRow = 0;
    
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    
    public DataGridGui()
    {
      // This call is required by the Windows.Forms UserControl designer.
      InitializeComponent();
    }



    /// <summary>
    /// True while an update of the data table is in progress.
    /// </summary>
    private bool m_updating = false;







    /// <summary>
    /// Set the data set and tells the MVData module 
    /// that it has been changed.
    /// </summary>
    private DataSet CurrentResults
    {
      set
      {
        try
        {
          // The field is stored before publishing, so it keeps the value even if MVData throws.
          // The exception is logged, not rethrown.
          m_results = value;
          MVData.Results = m_results;
        }
        catch(Exception e)
        {
          theErrorLog.Msg(e);
        }
      }
      get
      {
        return m_results;
      }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
      
      this.m_dataGrid = new DataGridScroller();
      ((System.ComponentModel.ISupportInitialize)(this.m_dataGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // m_dataGrid
      // 
      this.m_dataGrid.AlternatingBackColor = System.Drawing.Color.Lavender;
      this.m_dataGrid.BackColor = System.Drawing.Color.WhiteSmoke;
      this.m_dataGrid.BackgroundColor = System.Drawing.Color.LightGray;
      this.m_dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.m_dataGrid.CaptionBackColor = System.Drawing.Color.LightSteelBlue;
      this.m_dataGrid.CaptionForeColor = System.Drawing.Color.MidnightBlue;
      this.m_dataGrid.CaptionText = "Node Data";
      this.m_dataGrid.DataMember = "";
      this.m_dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_dataGrid.FlatMode = true;
      this.m_dataGrid.Font = new System.Drawing.Font("Tahoma", 8F);
      this.m_dataGrid.ForeColor = System.Drawing.Color.MidnightBlue;
      this.m_dataGrid.GridLineColor = System.Drawing.Color.Gainsboro;
      this.m_dataGrid.GridLineStyle = System.Windows.Forms.DataGridLineStyle.None;
      this.m_dataGrid.HeaderBackColor = System.Drawing.Color.MidnightBlue;
      this.m_dataGrid.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
      this.m_dataGrid.HeaderForeColor = System.Drawing.Color.WhiteSmoke;
      this.m_dataGrid.LinkColor = System.Drawing.Color.Teal;
      this.m_dataGrid.Location = new System.Drawing.Point(0, 0);
      this.m_dataGrid.Name = "m_dataGrid";
      this.m_dataGrid.ParentRowsBackColor = System.Drawing.Color.Gainsboro;
      this.m_dataGrid.ParentRowsForeColor = System.Drawing.Color.MidnightBlue;
      this.m_dataGrid.SelectionBackColor = System.Drawing.Color.CadetBlue;
      this.m_dataGrid.SelectionForeColor = System.Drawing.Color.WhiteSmoke;
      this.m_dataGrid.Size = new System.Drawing.Size(352, 312);
      this.m_dataGrid.TabIndex = 0;
      this.m_dataGrid.ReadOnly = true;
      this.m_dataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGrid_MouseDown);
      this.m_dataGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DataGrid_MouseUp);
      // 
      // DataGridGui
      // 
      this.Controls.Add(this.m_dataGrid);
      this.Name = "DataGridGui";
      this.Size = new System.Drawing.Size(352, 312);
      ((System.ComponentModel.ISupportInitialize)(this.m_dataGrid)).EndInit();
      this.ResumeLayout(false);
    }
	#endregion


    

    public void LiveUpdate()
    {
      // Guard against overlapping refreshes: a call made while one is in progress is dropped, not
      // queued. The flag stays set until the grid is bound, which may be later on the UI thread.
      if (m_updating == true)
        return;
      
      
      m_updating = true;
      OdbcManager oman = theOdbcManager.Instance;
      DataSet rawSet = oman.CreateResultDataSet(oman.GetLastResultInRangeCommand());
            
      
      // A null query result clears all three data sets and releases the guard.
      if(rawSet == null)
      {
        this.m_results = null;
        this.CurrentResults = null;
        this.m_resultsRaw = null;
        m_updating = false;
        return;
      }
     
      m_resultsRaw = rawSet;
      MVData.rawResults = rawSet;
      
      if (MVTime.Mode == MVMode.LIVE)
      {
        // Alerts are checked against the standard-unit conversion, not the display one, and only
        // in LIVE mode.
        DataSet SensorSTD = Units.Convert2Std(rawSet);
        Alert.AlertManager alertManager = Alert.theAlertManager.GetInstance();
        alertManager.SensorDataCheck(SensorSTD);
      }
      CurrentResults = Units.ConvertDataSet(rawSet);

      MVData.NodeData = CurrentResults.Tables[0];
      
      // Styles are rebuilt only when the flag is set, and after CurrentResults is assigned,
      // because SetColumnStyles reads m_results.
      if (MVData.b_changtbl == true)
      {
        m_dataGrid.TableStyles.Clear();
        m_dataGrid.TableStyles.Add(SetColumnStyles());
        MVData.b_changtbl = false;
      }

      if(m_dataGrid.IsHandleCreated == true)
      {
        dataBind theDelegate = new dataBind(datagridBind);
        // BeginInvoke runs the bind on the grid's UI thread, and datagridBind clears m_updating
        // there. Until then every further LiveUpdate returns at once.
        m_dataGrid.BeginInvoke(theDelegate);
      }
      else
      {
        // With no window handle yet, BeginInvoke cannot be used, so the view is bound directly on
        // the calling thread.
        DataView theview = m_results.Tables[0].DefaultView;
        try
        {
          // DataView.Sort throws when the named column is not in the table. The fallback assumes
          // an "Id" column; if that is also missing, the exception propagates.
          theview.Sort = m_sort;
          m_dataGrid.DataSource = theview;
        }
        catch
        {
          // the sort column is invalid
          m_sort = "Id";
          theview.Sort = m_sort;
          m_dataGrid.DataSource = theview;
        }
      m_updating = false;
      }

    }

    ///<summary>
    ///Set the datagrid data source to the 
    ///currently selected table.
    ///</summary>
    public void datagridBind()
    {
      System.Data.DataView theview = m_results.Tables[0].DefaultView;
      try
      {
        theview.Sort = m_sort;
        m_dataGrid.DataSource = theview;
      }
      catch
      {
        // the sort column is invalid
        m_sort = "Id";
        theview.Sort = m_sort;
        m_dataGrid.DataSource = theview;
        
      }
      m_updating = false;
    }



    public void LiveUpdateNew()
    {
      DataSet rawSet;
      
      if(MVData.XmlrawResults == null)
        return;

      rawSet = MVData.XmlrawResults;

      if (MVTime.Mode == MVMode.LIVE)
      {
        DataSet SensorSTD = Units.Convert2Std(rawSet);
        Alert.AlertManager alertManager = Alert.theAlertManager.GetInstance();
        alertManager.SensorDataCheck(SensorSTD);
        SensorSTD.Dispose();
      }
     
      xmlDatabind();
    }

    public void xmlDatabind()
    {
      DataSet rawSet;

      if (MVData.XmlrawResults == null)
        return;
      
      rawSet = MVData.XmlrawResults;
      
      DataSet convResults = Units.ConvertDataSet(rawSet);
      // XmlconvResults is the data set already behind the grid, so the grid must hold a DataView
      // data source before the first call, or this cast fails.
      MVData.XmlconvResults = ((DataView)m_dataGrid.DataSource).Table.DataSet;
      
      if(MVData.XmlconvResults.Tables[0].Columns.Contains("Id")==true)
        MVData.XmlconvResults.Tables[0].PrimaryKey = new DataColumn[1]{MVData.XmlconvResults.Tables[0].Columns["Id"]};

      // Assigned after the "Id" key, so "nodeid" wins when both columns exist. The key lets Merge
      // update rows with a matching key instead of appending them.
      if(MVData.XmlconvResults.Tables[0].Columns.Contains("nodeid")==true)
        MVData.XmlconvResults.Tables[0].PrimaryKey = new DataColumn[1]{MVData.XmlconvResults.Tables[0].Columns["nodeid"]};

       

      if(convResults != null)
      {
        // preserveChanges false lets incoming values overwrite existing ones, and
        // MissingSchemaAction.Add adds columns the bound table lacks.
        MVData.XmlconvResults.Merge(convResults, false, MissingSchemaAction.Add);      
      }

      if(MVData.XmlconvResults == null)
      {
        return;
      }

      CurrentResults = MVData.XmlconvResults;
      
     
      
      
      DataView theview = MVData.XmlconvResults.Tables[0].DefaultView;
      try
      {
        theview.Sort = m_sort;
        m_dataGrid.DataSource = theview;
      }
      catch
      {
        // the sort column is invalid
        m_sort = "Id";
        theview.Sort = m_sort;
        m_dataGrid.DataSource = theview;
      }
    }

    public void Initialize()
    {
      // Runs first so m_results holds columns before the styles are built. Otherwise the style
      // holds only "Id".
      LiveUpdate();
      m_dataGrid.TableStyles.Clear();
      m_dataGrid.TableStyles.Add(SetColumnStyles());
    }

    public void ReInitialize()
    {
      // Queued to the UI thread, so the merge runs after the styles below are built. The styles
      // are built again there after the merge, so new columns get a style too.
      dataBind theDelegate = new dataBind(xmlDatabindAndStyle);
      m_dataGrid.BeginInvoke(theDelegate);
      m_dataGrid.TableStyles.Clear();
      m_dataGrid.TableStyles.Add(SetColumnStyles());
    }

    private void xmlDatabindAndStyle()
    {
      xmlDatabind();
      m_dataGrid.TableStyles.Clear();
      m_dataGrid.TableStyles.Add(SetColumnStyles());
    }

/// <summary>
/// Sets the column Headers and formatting for number display
/// </summary>

    
    private DataGridTableStyle SetColumnStyles()
    {
      DataGridTableStyle myTableStyle = new DataGridTableStyle();
      // The name must match the table name, or the grid does not use this style.
      myTableStyle.MappingName = "Results";
      myTableStyle.HeaderBackColor = Color.MidnightBlue;
      myTableStyle.HeaderForeColor = Color.WhiteSmoke;

      // Create a string column to work with DataView information.
      try
      {
        // "Id" is added first and "Time" last, and both are skipped in the loop, so they frame the
        // other columns.
        DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
        // Set column properties.
        column1.MappingName = "Id";
        column1.HeaderText = "Id";
        column1.Width = 35;
        // Add the column to the table.
        myTableStyle.GridColumnStyles.Add(column1);
        if(m_results == null)
          return myTableStyle;
        else
        {
          DataTable datatable =  m_results.Tables[0];
          foreach(DataColumn col in datatable.Columns) 
          {
            // Caption is used as the mapping name, so this relies on Caption equalling the column
            // name.
            string Mapping = col.Caption;
            // don't print position data in the table
            switch (Mapping)
            {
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
            column1 = new DataGridTextBoxColumn();
            // Set its mapping member to the name of the column.
            column1.MappingName = Mapping;
            // Set its header text that appears at the top of the column.
            column1.HeaderText = Mapping;

            if (Mapping=="latitude" || Mapping=="longitude")
            {
              string MyFormat = "0.######";
              MyFormat += Units.GetName(Mapping);
              MyFormat+="";
              // The unit is appended without quotes, so its characters are read as part of the
              // numeric format pattern.
              column1.Format = MyFormat;
              column1.Width = 75;
              
            }
            else if (Mapping=="seconds" || Mapping=="gps_time")
            {
              column1.Width = 78;
            }
            else if (Mapping == "accel_x" || Mapping == "accel_y" )
            {
              string MyFormat = "0.####' ";
              MyFormat += Units.GetName(Mapping);
              MyFormat += "'";
              column1.Format = MyFormat;
            }
            else
            {
              // Quotes make the unit literal text. With a unit name of V, 3.14159 shows as "3.14
              // V".
              string MyFormat = "0.##' ";
              MyFormat += Units.GetName(Mapping);
              MyFormat += "'";
              column1.Format = MyFormat;

              switch (Mapping)
              {
                case "pressure":
                case "press":
                  
                  column1.Width = 66;
                  break;
                case "gps_fixed":
                case "fixed":
                  
                  column1.Width = 54;
                  break;
                case "ch1_reading":
                case "ch2_reading":
                case "ch3_reading":
                 
                  column1.Width = 80;
                  break;
                default:

                  column1.Width = 60;
                  break;

              }
            }
           
            
            // Add the new column to the collection.
            myTableStyle.GridColumnStyles.Add(column1);
          }
          // Create the style in DataGrid for the other column (Time).
          column1 = new DataGridTextBoxColumn();
          column1.MappingName = "Time";
          column1.HeaderText = "Time";
          column1.Width = 140;
          myTableStyle.GridColumnStyles.Add(column1);
        }
      }
      catch (Exception e)
      {
        theErrorLog.Msg(e);
      }
      return myTableStyle;
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize (e);
      try
      { 
        // This forces the scroll bars to be re-configured
        int delta_w = this.Width - this.m_dataGrid.ClientSize.Width;
        if (delta_w < 0)
        {
          // relax if the form is too big
          delta_w = 0;
          m_dataGrid.HScrollBar.Visible = false;
        }

        // resize the width to the entire control
        m_dataGrid.HScrollBar.Width = this.Width;

        // select the exact value so the scroll bar is the correct size
        m_dataGrid.HScrollBar.Maximum = delta_w;

        // moves position of the scroll bars based on the size of the form. 
        m_dataGrid.HScrollBar.Top = this.Bottom - m_dataGrid.HScrollBar.Height;

        // controls the vertical scrollbar
        // This forces the scroll bars to be re-configured
        int delta_h = this.Height - this.m_dataGrid.ClientSize.Height;
        if (delta_h < 0)
        {
          // relax if the form is too big
          delta_h = 0;
          m_dataGrid.VScrollBar.Visible = false;
        }

        // resize the height to the entire control
        m_dataGrid.VScrollBar.Height = this.Height;

        // select the exact value so the scroll bar is the correct size
        m_dataGrid.VScrollBar.Maximum = delta_h;

        // controls the vertical scrollbar
        m_dataGrid.VScrollBar.Left = this.Right - m_dataGrid.VScrollBar.Width;
      }
      catch (Exception err)
      {
        theErrorLog.Msg(err);
      }

    }
    
    
/// <summary>
/// mouse event handlers used for data sorting and unit selection
/// right click on a column header will show the possible units
/// left click on a column header will sort that column
/// left click on the sorted column again will sort reverse
/// </summary>
    private void DataGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Only clicks within the top 200 pixels are handled, where the column headers sit.
      if ((e.Button == MouseButtons.Right)&& (e.Y<200) )
      {
        // get the click location
        DataGrid TheGrid = (DataGrid)sender;
        DataGrid.HitTestInfo theinfo;
        theinfo = TheGrid.HitTest(e.X,e.Y);
        if (theinfo.Column < 0)
          return;
        int jcol = theinfo.Column;
        DataGridTableStyle theStyle = TheGrid.TableStyles[0];
        DataGridTextBoxColumn theColumn = (DataGridTextBoxColumn)theStyle.GridColumnStyles[theinfo.Column];
        if (this.m_results == null)
          return;
        // Compares a grid style index with a table column count. With 15 table columns, only style
        // indexes 1 to 11 open the unit menu, and "Id" at index 0 never does.
        int TotalNameCnt = this.m_results.Tables[0].Columns.Count-3;
        if ((theinfo.Row == -1) && (jcol > 0) && (jcol < TotalNameCnt))
        {
          // get the name of the sensor data index
          string TheName = theColumn.MappingName;
          
          // Null Set test takes out the null set from the sensor table list
          SensorInfo sensor = (SensorInfo)theSensorTable.Instance[TheName];
          if (sensor == null || sensor.m_convert == null)
            return;
          
          // get a list of allowable units for the sensor
          MenuItem ThePopupMenu = sensor.m_convert.UnitMenu();
          if (ThePopupMenu == null)
            return ;

          // build us a context menu to display
          ContextMenu cmenu = new ContextMenu();
          ThePopupMenu.Index = 0;
          
          // Holy hack! A menu item can't be in two places at once, so a new menu must be built for each
          // popup...
          foreach( MenuItem i in ThePopupMenu.MenuItems)
          {
            // A null entry stops the copy, and no later items are added.
            if (i==null)
              break;

            cmenu.MenuItems.Add(i.CloneMenu());
          }

          cmenu.Show(this,new Point(e.X,e.Y));
		  
        }
 
        
      }
    }

    private void DataGrid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // Header clicks only: Row is -1 on the header, and any data row returns.
      if ((e.Button == MouseButtons.Left)&&(e.Y<200))
      {
        DataGrid TheGrid = (DataGrid)sender;
        DataGrid.HitTestInfo theinfo;
        theinfo = TheGrid.HitTest(e.X,e.Y);
        int jcol = theinfo.Column;
        int jrow = theinfo.Row;
        if (jrow>-1)
          return;

        if (theinfo.Column < 0)
          return;
        DataGridTableStyle theStyle = TheGrid.TableStyles[0];
        DataGridTextBoxColumn theColumn = (DataGridTextBoxColumn)theStyle.GridColumnStyles[theinfo.Column];
       
        // Clicking a column toggles the sort. "pressure" becomes "pressure DESC", and a third
        // click turns it back to "pressure", because "pressure DESC" does not equal "pressure".
        // The new order is applied at the next bind, not here.
        if (m_sort == theColumn.MappingName)
        {
          m_sort = theColumn.MappingName +" DESC";
        }
        else
        {
          m_sort = theColumn.MappingName;
        }
        
      }
    }

/// <summary>
/// print assist functions
/// lines hold the bottom positions of the printed rows
/// </summary>
    private void DrawHorizontalLines(Graphics g, ArrayList  lines,int width)
    {
      
      Pen TheLinePen = new Pen(this.m_dataGrid.GridLineColor, 1.0F);  
      // The style is set to None in InitializeComponent, so nothing is drawn unless it is changed.
      if (this.m_dataGrid.GridLineStyle == DataGridLineStyle.None)
      {
        return;
      }
      for (int k = 0; k < lines.Count; k++)
      {
        g.DrawLine(TheLinePen, this.m_dataGrid.Location.X, (float) lines[k], width, (float) lines[k]);
      }
    }

    private void DrawVerticalGridLines(Graphics g, Pen TheLinePen, int columnwidth, int top, int bottom)
    {
      System.Data.DataTable datatable =  m_results.Tables[0];
      if (this.m_dataGrid.GridLineStyle == DataGridLineStyle.None)
      {
        return;
      }
      // One line is drawn per table column, not per column style, at multiples of the column
      // width.
      for (int i = 0; i < datatable.Columns.Count; i++)
      {
        g.DrawLine(TheLinePen, this.m_dataGrid.Location.X + (i * columnwidth), this.m_dataGrid.Location.Y + top, this.m_dataGrid.Location.X + (i * columnwidth), bottom);
      }
    }

    
    public void DrawHeader(Graphics g, int PageWidth, int PageHeight, int TopMargin)
    {
      DataTable datatable1 = m_results.Tables[0];

      SolidBrush brush = new SolidBrush(this.m_dataGrid.HeaderForeColor);
      SolidBrush brush2 = new SolidBrush(this.m_dataGrid.HeaderBackColor);
      Pen ThePen = new Pen(this.m_dataGrid.GridLineColor, 1.0F);  
      StringFormat format = new StringFormat();
      format.Trimming = StringTrimming.EllipsisCharacter;
		  format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
      
      RectangleF r = new RectangleF(0,0,0,0);
      RectangleF lastr = new RectangleF(0,0,0,0);
      
      // Needs at least one column style, since the count is a divisor. Page width 850 with 10
      // styles gives (850 - 50) / 10 = 80.
      int columnwidth = (PageWidth-50) / this.m_dataGrid.TableStyles[0].GridColumnStyles.Count;
      float columnstart = this.m_dataGrid.Location.X;
      
      r.X = this.m_dataGrid.Location.X;
      r.Y = this.m_dataGrid.Location.Y + TopMargin;
      r.Height = this.m_dataGrid.Font.SizeInPoints + k_vertLeeway;
      r.Width = PageWidth;
      g.FillRectangle(brush2, r);
      
      for (int i = 0; i < this.m_dataGrid.TableStyles[0].GridColumnStyles.Count; i++)
      {
        string colname = this.m_dataGrid.TableStyles[0].GridColumnStyles[i].HeaderText;
        RectangleF paint = new RectangleF((float)columnstart,this.m_dataGrid.Location.Y + TopMargin, (float)columnwidth,this.m_dataGrid.HeaderFont.SizeInPoints + k_vertLeeway);
        lastr = paint;
        // A column that would run past the page width is left out, not clipped.
        if (columnstart + columnwidth <= PageWidth)
        {
          g.DrawString(colname,this.m_dataGrid.HeaderFont,brush,paint,format);
        }
        columnstart += columnwidth;
      }
            
      // draw a separator line under the header
      if (this.m_dataGrid.GridLineStyle != DataGridLineStyle.None)
      {
        g.DrawLine(ThePen, this.m_dataGrid.Location.X, lastr.Bottom, (float)PageWidth, lastr.Bottom);
      }
      
    }


    /// <summary>
    /// this is the primary print function
    /// </summary>
    /// 
    public bool PrintPage (System.Drawing.Printing.PrintPageEventArgs ev)
    {
      // Paper size and margins are in hundredths of an inch, the default unit of a printer
      // Graphics, so they are used as coordinates unscaled.
      int PageWidth = ev.PageSettings.PaperSize.Width;
      int PageHeight = ev.PageSettings.PaperSize.Height;
      int TopMargin = ev.PageSettings.Margins.Top ;
      int BottomMargin = ev.PageSettings.Margins.Bottom ;
      Graphics ga = ev.Graphics;
      return Output(ga,PageWidth,PageHeight,TopMargin,BottomMargin);
     
    }
    
    public bool Output(Graphics ga, int PageWidth, int PageHeight, int TopMargin, int BottomMargin)
    {
      DataTable datatable1 = m_results.Tables[0];
      
      
      int rownumber = m_printRow;
      // print the titles
      DrawHeader(ga,PageWidth,PageHeight,TopMargin);
      int page = 1;
      try
      {
        int iRep = 0;
        int bottom = TopMargin;
        ArrayList lines = new ArrayList();
        SolidBrush brush = new SolidBrush(this.m_dataGrid.ForeColor);
        SolidBrush brush2 = new SolidBrush(this.m_dataGrid.BackColor);
        SolidBrush brush3 = new SolidBrush(this.m_dataGrid.AlternatingBackColor);
        Pen ThePen = new Pen(this.m_dataGrid.GridLineColor, 1.0F);  
        StringFormat format = new StringFormat();
        format.Trimming = StringTrimming.EllipsisCharacter;
		    format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
      
        int columnwidth = (PageWidth - 50) / this.m_dataGrid.TableStyles[0].GridColumnStyles.Count;
        int iRowStart = rownumber;
        RectangleF r = new RectangleF(0,0,0,0);
        // Each call continues from the row where the previous page stopped.
        for (iRep = iRowStart; iRep < datatable1.Rows.Count; iRep++)
        {
          DataRow viewrow = datatable1.Rows[iRep];
          
          
          int columnstart = this.m_dataGrid.Location.X;
          r.X = this.m_dataGrid.Location.X;
          // Row n sits one row pitch below the header. With the 8 pt font the pitch is 8 + 10 =
          // 18, so row 0 starts at TopMargin + 18.
          r.Y = this.m_dataGrid.Location.Y + TopMargin + ((rownumber-iRowStart+1) * (this.m_dataGrid.Font.SizeInPoints + k_vertLeeway));
          r.Height = this.m_dataGrid.Font.SizeInPoints + k_vertLeeway;
          r.Width = PageWidth ; 
          lines.Add(r.Bottom);
          // Even table rows use BackColor and odd rows use AlternatingBackColor.
          if ((iRep % 2) == 0)
          {
            ga.FillRectangle(brush2, r);
          }
          else
          {
            ga.FillRectangle(brush3, r);
          }

          for (int i = 0; i < this.m_dataGrid.TableStyles[0].GridColumnStyles.Count; i++)
          {
            RectangleF paint;
            string colname = this.m_dataGrid.TableStyles[0].GridColumnStyles[i].HeaderText;
            if (colname == "Time") 
            {
              // "Time" starts after all the other columns and stretches to the page edge. With
              // width 850, 10 styles and a column width of 80, it starts at 720 and is 130 wide.
              int widthscale =columnwidth* (this.m_dataGrid.TableStyles[0].GridColumnStyles.Count-1);
              int widthstrech = PageWidth-((this.m_dataGrid.TableStyles[0].GridColumnStyles.Count-1)*columnwidth);
              paint =new RectangleF((int)widthscale, this.m_dataGrid.Location.Y + TopMargin + ((rownumber - iRowStart + 1) * (this.m_dataGrid.Font.SizeInPoints + k_vertLeeway)), (int)widthstrech, this.m_dataGrid.Font.SizeInPoints + k_vertLeeway);
            }
            else 
            {
              paint = new RectangleF(columnstart,this.m_dataGrid.Location.Y + TopMargin + ((rownumber - iRowStart + 1) * (this.m_dataGrid.Font.SizeInPoints + k_vertLeeway)), columnwidth, this.m_dataGrid.Font.SizeInPoints + k_vertLeeway);
            }
            if (columnstart + columnwidth <= PageWidth)
            {
              // These columns are printed as raw text. All others must convert to double, and a
              // non-numeric value throws, which ends the output through the catch below with
              // false.
              if (
                   (colname!="Time") && (colname!="gps_time") &&
                   (colname!="latitude") && (colname!="longitude") && (colname!="gps_fixed")
                 )
              {
                if (viewrow[colname].GetType() != System.Type.GetType("System.DBNull"))
                {
                  double value = Convert.ToDouble(viewrow[colname]);
                  string text = value.ToString("0.##") + Units.GetName(colname);
                  ga.DrawString(text,this.m_dataGrid.Font,brush,paint,format);
                }
                
                bottom = (int) paint.Bottom;
              }
              else
              {
                if (viewrow[colname].GetType() != System.Type.GetType("System.DBNull")) 
                  ga.DrawString(viewrow[colname].ToString(),this.m_dataGrid.Font,brush,paint,format);
              
                bottom = (int) paint.Bottom;
              }
            }
            columnstart += columnwidth;
          }
          rownumber++;
          // The limit uses page, which stays 1. With a height of 1100, margins of 100 + 100 and 18
          // units per row, it breaks after 51 rows (918 > 900).
          if (((rownumber - iRowStart) * (this.m_dataGrid.Font.SizeInPoints + k_vertLeeway)) > ((PageHeight * page)-(BottomMargin + TopMargin)))
          {
            DrawHorizontalLines(ga,lines,PageWidth);
            DrawVerticalGridLines(ga,ThePen,columnwidth, TopMargin, bottom);
            m_printRow = rownumber;
            return true;//table does not fit on one page
          }
        }
        DrawHorizontalLines(ga,lines,PageWidth);
        DrawVerticalGridLines(ga,ThePen,columnwidth, TopMargin, bottom);
        m_printRow = 0;
        return false;//table fits all on one page
      }
      catch (Exception e)
      {
        theErrorLog.Msg(e);
        m_printRow = 0;
        
      }
      return false;
	
      
    }
    
/// <summary>
/// Output images
/// jpeg currently supported
/// </summary>
/// <param name="path"></param>
/// <returns></returns>
    public bool SaveAsJpeg(string path)
    {
      // 85 wide per column style, and one row high per row plus one for the header. With 10 styles, 100 rows and the 8 pt
      // font the image is 850 x 1818.
      int imageWidth = this.m_dataGrid.TableStyles[0].GridColumnStyles.Count * 85;
      int tableheight =  ((this.m_results.Tables[0].Rows.Count + 1) * (int)(this.m_dataGrid.Font.SizeInPoints + k_vertLeeway));
        
      Image image = new Bitmap(imageWidth, tableheight);
      Graphics ga = Graphics.FromImage(image);
      SolidBrush brush3 = new SolidBrush(Color.FromArgb(255,255,255));
      ga.FillRectangle(brush3,0,0,imageWidth, tableheight);
      // Page height equals the image height and the margins are zero, so every row fits without a
      // page break.
      Output(ga,imageWidth, tableheight,0,0);

      // An existing file at the path is deleted before the save.
      if (File.Exists(path))
      {
        File.Delete(path);
      }
      image.Save ( path, ImageFormat.Jpeg);
      brush3.Dispose();
      return true;
     
    }
		
    public void ResetState()
    {
      // Only local fields are cleared; MVData keeps its references.
      m_results = null;
      m_resultsRaw = null;
    }
  }

}
