/*
 * Hosts a node map (MoteMap1) beside a side panel holding a sensor picker and an info label, and
 * moves display settings between a ConfigInfoPluginGuiMoteMap and the map's fields. Settings flow
 * in through the Settings setter into UpdateFromConfig, and flow back out in ConfigTreeSave, which
 * copies the map's fields into m_config before writing it through m_configFile. Context-menu
 * handlers edit the shared node table (theMoteTable.Instance), call theOdbcManager, or open
 * property dialogs, then ask the map to redraw. Several map settings and the redraw flag
 * MoteMapXSM.b_Redraw are static, so they are shared by every map instance rather than held per
 * control.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Timers;
using System.IO;
using GarveZa.lib;

namespace GarveZa.Plugin.Topology
{
	/// <summary>
	/// The user interface for Mote Map.
	/// </summary>
	public class MoteMapGui : UserControl, IPluginViz, ISettings
	{
		/// <summary>
		/// Settings object that is both loaded into the map and refreshed from it on save; it is
		/// replaced wholesale by the Settings setter.
		/// </summary>
		private ConfigInfoPluginGuiMoteMap m_config;
		private ConfigFile m_configFile;
		private System.Windows.Forms.Panel PanelMapSide;
		private System.Windows.Forms.Splitter Splitter1;

		private System.Windows.Forms.ContextMenu MnMotePopup;
		private System.Windows.Forms.ContextMenu MnMapPopup;
		private System.Windows.Forms.MenuItem MnMapAdd;
		private System.Windows.Forms.MenuItem MnMapLoad;
		private System.Windows.Forms.MenuItem MnMoteProp;
		private System.Windows.Forms.MenuItem MnMoteDelete;
		private System.Windows.Forms.Panel PanelMainMap;
		private MoteMapXSM MoteMap1;
		private System.Windows.Forms.MenuItem MnMapNone;
		private System.Windows.Forms.MenuItem MnMapArrange;
		private System.Windows.Forms.MenuItem MnMapArrangeGrid;
		private System.Windows.Forms.MenuItem MnMapRevert;
		private System.Windows.Forms.MenuItem MnMapSave;
		private MenuItem menuItem3;
		private System.Windows.Forms.Panel PanelSensorSelect;
		private MenuItem menuItem1;
		private System.Windows.Forms.MenuItem MnMapPropXSM;
		private MenuItem MnVisualProperty;
		/// <summary>
		/// Kept for the control's lifetime: this one is handed to the map in the constructor, and
		/// formNewMoteProp is reused for every Add Node.
		/// </summary>
		FormMoteProperties formMoteProperties = new FormMoteProperties();
		FormMoteProperties formNewMoteProp = new FormMoteProperties(true);
		FormXSMProperties formXSMProperties = new FormXSMProperties();
		/// <summary>
		/// Interval is 5000 ms; it is started when the sensor list drops down and stopped by elapse
		/// or by a selection change, so ChartComboBox.b_drop is cleared within about five seconds.
		/// </summary>
		System.Timers.Timer dropTimer = new System.Timers.Timer(5000);
		private ChartComboBox ComboBoxSensorSelect;
		private System.Windows.Forms.Label LabelMoteInfo;
		private System.Windows.Forms.Panel panel1;

		private System.ComponentModel.Container components = null;

		public MoteMapGui()
		{
			InitializeComponent();
			// Gives the map its info label, both popup menus and the properties form; this must
			// run after InitializeComponent has created those controls.
			MoteMap1.m_label = this.LabelMoteInfo;
			MoteMap1.m_menuMap = this.MnMapPopup;
			MoteMap1.m_menuMote = this.MnMotePopup;
			MoteMap1.m_moteProps = this.formMoteProperties;

			m_config = new ConfigInfoPluginGuiMoteMap();
			// Registers this control with the config file, which is later read and written under
			// the "MoteViewConfig" key in ConfigTreeLoad and ConfigTreeSave.
			m_configFile = new ConfigFile("PluginTopologyConfig.xml");
			m_configFile.Add(this);
			dropTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.elapse);
		}

		public object Settings
		{
			get { return m_config; }
			// The value must be a ConfigInfoPluginGuiMoteMap, or the cast throws
			// InvalidCastException before any setting is applied.
			set
			{
				m_config = (ConfigInfoPluginGuiMoteMap)value;
				this.UpdateFromConfig();
			}
		}

		/// <summary>
		/// Pushes every stored setting into the map; MoteMap.m_lastPacket and the three MoteMapXSM
		/// detect/orient values are static, so they change for all map instances.
		/// </summary>
		public void UpdateFromConfig()
		{
			MoteMap1.m_drawMotestyle = m_config.drawMotestyle;
			MoteMap1.m_drawIsobarstyle = m_config.drawIsobarstyle;
			MoteMap1.m_drawLink = m_config.drawLink;
			MoteMap1.m_drawScalebar = m_config.drawScalebar;
			MoteMap1.m_drawLogo = m_config.drawLogo;
			MoteMap1.m_moteRadius = m_config.moteRadius;
			MoteMap1.m_gatewayHasSensor = m_config.gatewayHasSensor;
			MoteMap1.MapFile = m_config.Bitmap;
			MoteMap1.m_drawSensorInfo = m_config.sensorInfo;
			MoteMap.m_lastPacket = m_config.lastPacket;
			MoteMap1.m_colorOfFont = m_config.fontColor;
			MoteMap1.m_sizeOfFont = m_config.fontSize;
			MoteMap1.m_nameOfFont = m_config.fontName;
			MoteMap1.m_maxOfColor = m_config.maxBarColor;
			MoteMap1.m_minOfColor = m_config.minBarColor;
			MoteMapXSM.m_detect_radius = m_config.detect_radius;
			MoteMapXSM.m_detect_timeout = m_config.detect_timeout;
			MoteMapXSM.m_quad_orient = m_config.quad_orient;
			// Logo texts are copied only when logos are enabled, so with drawLogo false the map
			// keeps whatever logo text it already had.
			if(m_config.drawLogo)
			{
				MoteMap1.m_textLogo1 = m_config.textLogo1;
				MoteMap1.m_textLogo2 = m_config.textLogo2;
			}

			// A saved index beyond the current sensor list throws ArgumentOutOfRangeException; it
			// is swallowed and the previous selection stays.
			try
			{
				ComboBoxSensorSelect.SelectedIndex = m_config.motemapSensorIndex;
			}
			catch
			{
			}
		}

		public void ForceRefresh()
		{
			this.Invalidate();
			this.Refresh();
		}

		/// <summary>
		/// Repaints the map too: Mono's Refresh reaches only the direct children.
		/// </summary>
		public override void Refresh()
		{
			MoteMap1.Invalidate();
			base.Refresh();
		}

		public void LiveUpdate()
		{
			// Repaints on every live tick; in LIVE mode it also starts the shared
			// MoteMapXSM.timertemp if it is stopped, and nothing here ever turns that timer off.
			ForceRefresh();		
			if(MVTime.Mode == MVMode.LIVE)
			{
				if(MoteMapXSM.timertemp.Enabled == false)
				{
					MoteMapXSM.timertemp.Enabled = true;
				}
			}
		}

		public void TimeBarUpdate()
		{
			ForceRefresh();
		}

		public void NodeListUpdate()
		{
		}

		public string MapFile
		{
			// Setting the path also repaints the control, unlike assigning MoteMap1.MapFile
			// directly.
			set
			{	
				MoteMap1.MapFile = value;
				this.Refresh();
			}
			get { return MoteMap1.MapFile; }
		}

		/// <summary>
		/// Printing is done entirely by the map; its return value is passed through unchanged.
		/// </summary>
		public bool PrintPage(System.Drawing.Printing.PrintPageEventArgs e)
		{
			return MoteMap1.PrintPage(e);
		}
		
		#region Component Designer generated code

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

		/// <summary>
		/// Each menu item's Index must match its position in the AddRange array of its popup, for
		/// example MnMapLoad is 8 and MnMapNone is 9 in MnMapPopup.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MoteMapGui));
			this.MnMapLoad = new System.Windows.Forms.MenuItem();
			this.MnMapRevert = new System.Windows.Forms.MenuItem();
			this.MnMapArrange = new System.Windows.Forms.MenuItem();
			this.MnMapAdd = new System.Windows.Forms.MenuItem();
			this.MnMoteProp = new System.Windows.Forms.MenuItem();
			this.MnMoteDelete = new System.Windows.Forms.MenuItem();
			this.PanelMapSide = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.LabelMoteInfo = new System.Windows.Forms.Label();
			this.PanelSensorSelect = new System.Windows.Forms.Panel();
			this.ComboBoxSensorSelect = new GarveZa.lib.ChartComboBox();
			this.Splitter1 = new System.Windows.Forms.Splitter();
			this.MnMapPopup = new System.Windows.Forms.ContextMenu();
			this.MnMapPropXSM = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MnMapArrangeGrid = new System.Windows.Forms.MenuItem();
			this.MnMapSave = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.MnMapNone = new System.Windows.Forms.MenuItem();
			this.MnVisualProperty = new System.Windows.Forms.MenuItem();
			this.MnMotePopup = new System.Windows.Forms.ContextMenu();
			this.PanelMainMap = new System.Windows.Forms.Panel();
			this.MoteMap1 = new GarveZa.Plugin.Topology.MoteMapXSM();
			this.PanelMapSide.SuspendLayout();
			this.panel1.SuspendLayout();
			this.PanelSensorSelect.SuspendLayout();
			this.PanelMainMap.SuspendLayout();
			this.SuspendLayout();
			// 
			// MnMapLoad
			// 
			this.MnMapLoad.Index = 8;
			this.MnMapLoad.Text = "Load Bitmap";
			this.MnMapLoad.Click += new System.EventHandler(this.MnMapLoad_Click);
			// 
			// MnMapRevert
			// 
			this.MnMapRevert.Index = 3;
			this.MnMapRevert.Text = "Revert Node Properties";
			this.MnMapRevert.Visible = false;
			this.MnMapRevert.Click += new System.EventHandler(this.MnMapRevert_Click);
			// 
			// MnMapArrange
			// 
			this.MnMapArrange.Index = 1;
			this.MnMapArrange.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.MnMapArrangeGrid});
			this.MnMapArrange.Text = "Arrange Nodes";
			// 
			// MnMapAdd
			// 
			this.MnMapAdd.Index = 0;
			this.MnMapAdd.Text = "Add Node";
			this.MnMapAdd.Click += new System.EventHandler(this.MnMapAdd_Click);
			// 
			// MnMoteProp
			// 
			this.MnMoteProp.Index = 1;
			this.MnMoteProp.Text = "Properties";
			this.MnMoteProp.Click += new System.EventHandler(this.MnMoteProp_Click);
			// 
			// MnMoteDelete
			// 
			this.MnMoteDelete.Index = 0;
			this.MnMoteDelete.Text = "Delete Node";
			this.MnMoteDelete.Click += new System.EventHandler(this.MnMoteDelete_Click);
			// 
			// PanelMapSide
			// 
			this.PanelMapSide.Controls.Add(this.panel1);
			this.PanelMapSide.Controls.Add(this.PanelSensorSelect);
			this.PanelMapSide.Dock = System.Windows.Forms.DockStyle.Right;
			this.PanelMapSide.Location = new System.Drawing.Point(256, 0);
			this.PanelMapSide.Name = "PanelMapSide";
			this.PanelMapSide.Size = new System.Drawing.Size(104, 264);
			this.PanelMapSide.TabIndex = 5;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.LabelMoteInfo);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 24);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(104, 240);
			this.panel1.TabIndex = 12;
			// 
			// LabelMoteInfo
			// 
			this.LabelMoteInfo.BackColor = System.Drawing.Color.LightYellow;
			this.LabelMoteInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LabelMoteInfo.Location = new System.Drawing.Point(0, 0);
			this.LabelMoteInfo.Name = "LabelMoteInfo";
			this.LabelMoteInfo.Size = new System.Drawing.Size(104, 240);
			this.LabelMoteInfo.TabIndex = 11;
			this.LabelMoteInfo.Text = "Node: ";
			// 
			// PanelSensorSelect
			// 
			this.PanelSensorSelect.Controls.Add(this.ComboBoxSensorSelect);
			this.PanelSensorSelect.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelSensorSelect.Location = new System.Drawing.Point(0, 0);
			this.PanelSensorSelect.Name = "PanelSensorSelect";
			this.PanelSensorSelect.Size = new System.Drawing.Size(104, 24);
			this.PanelSensorSelect.TabIndex = 11;
			// 
			// ComboBoxSensorSelect
			// 
			this.ComboBoxSensorSelect.Dock = System.Windows.Forms.DockStyle.Top;
			this.ComboBoxSensorSelect.Location = new System.Drawing.Point(0, 0);
			this.ComboBoxSensorSelect.Name = "ComboBoxSensorSelect";
			this.ComboBoxSensorSelect.Size = new System.Drawing.Size(104, 21);
			this.ComboBoxSensorSelect.TabIndex = 0;
			this.ComboBoxSensorSelect.Text = "(none)";
			this.ComboBoxSensorSelect.DropDown += new System.EventHandler(this.ComboBoxSensorSelect_DropDown);
			this.ComboBoxSensorSelect.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSensorSelect_SelectedIndexChanged);
			// 
			// Splitter1
			// 
			this.Splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.Splitter1.Dock = System.Windows.Forms.DockStyle.Right;
			this.Splitter1.Location = new System.Drawing.Point(252, 0);
			this.Splitter1.Name = "Splitter1";
			this.Splitter1.Size = new System.Drawing.Size(4, 264);
			this.Splitter1.TabIndex = 0;
			this.Splitter1.TabStop = false;
			// 
			// MnMapPopup
			// 
			this.MnMapPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.MnMapAdd,
					this.MnMapArrange,
					this.MnMapSave,
					this.MnMapRevert,
					this.MnVisualProperty,
					this.menuItem1,
					this.MnMapPropXSM,
					this.menuItem3,
					this.MnMapLoad,
					this.MnMapNone});
			// 
			// MnMapPropXSM
			// 
			this.MnMapPropXSM.Index = 6;
			this.MnMapPropXSM.Text = "MSP Properties";
			this.MnMapPropXSM.Click += new System.EventHandler(this.MnMapPropXSM_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 5;
			this.menuItem1.Text = "-";
			// 
			// MnMapArrangeGrid
			// 
			this.MnMapArrangeGrid.Index = 0;
			this.MnMapArrangeGrid.Text = "Grid";
			this.MnMapArrangeGrid.Click += new System.EventHandler(this.MnMapArrangeGrid_Click);
			// 
			// MnMapSave
			// 
			this.MnMapSave.Index = 2;
			this.MnMapSave.Text = "Save Node Properties";
			this.MnMapSave.Visible = false;
			this.MnMapSave.Click += new System.EventHandler(this.MnMapSave_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 7;
			this.menuItem3.Text = "-";
			// 
			// MnMapNone
			// 
			this.MnMapNone.Index = 9;
			this.MnMapNone.Text = "Use Default Bitmap";
			this.MnMapNone.Click += new System.EventHandler(this.MnMapNone_Click);
			// 
			// MnVisualProperty
			// 
			this.MnVisualProperty.Index = 4;
			this.MnVisualProperty.Text = "Visualization Properties";
			this.MnVisualProperty.Click += new System.EventHandler(this.MnVisualProperty_Click);
			// 
			// MnMotePopup
			// 
			this.MnMotePopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
					this.MnMoteDelete,
					this.MnMoteProp});
			// 
			// PanelMainMap
			// 
			this.PanelMainMap.Controls.Add(this.MoteMap1);
			this.PanelMainMap.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelMainMap.Location = new System.Drawing.Point(0, 0);
			this.PanelMainMap.Name = "PanelMainMap";
			this.PanelMainMap.Size = new System.Drawing.Size(252, 264);
			this.PanelMainMap.TabIndex = 6;
			// 
			// MoteMap1
			// 
			this.MoteMap1.AllowDrop = true;
			this.MoteMap1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.MoteMap1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MoteMap1.BackgroundImage")));
			this.MoteMap1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MoteMap1.Location = new System.Drawing.Point(0, 0);
			this.MoteMap1.MapFile = null;
			this.MoteMap1.Name = "MoteMap1";
			this.MoteMap1.Size = new System.Drawing.Size(252, 264);
			this.MoteMap1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MoteMap1.TabIndex = 9;
			this.MoteMap1.TabStop = false;
			// 
			// MoteMapGui
			// 
			this.Controls.Add(this.PanelMainMap);
			this.Controls.Add(this.Splitter1);
			this.Controls.Add(this.PanelMapSide);
			this.Name = "MoteMapGui";
			this.Size = new System.Drawing.Size(360, 264);
			this.Resize += new System.EventHandler(this.MoteMapGui_Resize);
			this.PanelMapSide.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.PanelSensorSelect.ResumeLayout(false);
			this.PanelMainMap.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		private void MnMapLoad_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog fd = new OpenFileDialog();
			// The dialog filter only limits what the user sees; the picked name is checked again
			// below.
			fd.Filter = "All Graphic Files|*.bmp;*jpg;*.jpeg;*.gif;*.png;*.ico"+
				"| BMP Files (*.bmp)|*.bmp|JPEG Files (*.jpg;*jpeg)|*.jpg;*.jpeg|ICON Files (*.ico)|*.ico|GIF Files (*.Gif)|*.Gif|PNG Files (*.Png)|*.png|"
				+" All Files (*.*)|*.*";
			fd.FilterIndex = 1;
			fd.RestoreDirectory = true;
			if(fd.ShowDialog() == DialogResult.OK)
			{
				String sPath = fd.FileName; 
				// Only the last three characters are compared, for example "site.jpeg" gives
				// "peg", which occurs inside ".jpeg" in the list, and "map.png" gives "png".
				String temp = sPath.Substring(sPath.Length-3,3);
				String filter="*.bmp;*jpg;*.jpeg;*.gif;*.png;*.ico";
				filter = filter.ToLower();
				// The test is > 0 rather than >= 0, but no extension can start at index 0 because
				// the list begins with "*.", so the first match, "bmp", is at index 2.
				if (filter.IndexOf(temp.ToLower()) > 0)
				{
					try
					{
						MoteMap1.MapFile = fd.FileName;
						// The stored path is read back from the map after it accepts the file, so
						// m_config.Bitmap holds what the map kept, not the raw dialog value.
						m_config.Bitmap = MoteMap1.MapFile;
						this.Refresh();			
					}
					catch(System.Exception exp)
					{
						GarveZa.lib.theErrorLog.Msg(exp);
					}
				}
				else
				{
					GarveZa.lib.theErrorLog.AppendString("\nInvalid File Type");
				}
			}
		}

		private void MnMapNone_Click(object sender, System.EventArgs e)
		{
			// Only the map is cleared; m_config.Bitmap is left unchanged here and no repaint is
			// requested.
			MoteMap1.MapFile = null;
		}

		private void MnMapAdd_Click(object sender, System.EventArgs e)
		{
			// The new id is the current table size, for example a table with 5 entries gives id 5.
			ushort newNodeId = (ushort)theMoteTable.Instance.Count;
			MoteInfo info = new MoteInfo();
			info.m_flags = (MoteFlags)0;
			info.m_nodeid = newNodeId;
			info.m_parent = MoteInfo.MF_NO_PARENT;

			info.m_name = "Node " + newNodeId;
			// The last mouse position is in screen pixels; dividing by the map's scale factors
			// turns it into map coordinates, for example a mouse X of 300 at scale 1.5 gives m_x =
			// 200.
			info.m_x = (int)(MoteMap1.m_mouseX / MoteMap1.m_scaleX);
			info.m_y = (int)(MoteMap1.m_mouseY / MoteMap1.m_scaleY);

			// The node is only prepared here and handed to the new-node form; this method itself
			// does not put it into theMoteTable.
			formNewMoteProp.Initialize(info);

			MoteMap1.Refresh();
		}

		private void MnMoteProp_Click(object sender, System.EventArgs e)
		{
			ushort nodeId = MoteMap1.m_activeNode;
			// Looks up the node last marked active by the map; the cast to MoteInfo assumes that
			// id is present in the table.
			MoteInfo info = (MoteInfo)theMoteTable.Instance[nodeId];
			formMoteProperties.Initialize(info);

			MoteMap1.Refresh();
		}

		private void MnMoteDelete_Click(object sender, System.EventArgs e)
		{
			ushort nodeId = MoteMap1.m_activeNode;

			// The in-memory removal is skipped for an unknown id, but the DeleteMote call and the
			// node-list refresh below still run.
			if(theMoteTable.Instance.ContainsKey(nodeId) == true)
			{
				theMoteTable.Instance.Remove(nodeId);
			}

			theOdbcManager.Instance.DeleteMote(nodeId);
			theMoteTable.Instance.NodelistRefresh();
		}

		private void MnMapArrangeGrid_Click(object sender, System.EventArgs e)
		{
			int totalmote = theMoteTable.Instance.Values.Count;

			// Uses the floor of the square root as the grid width, for example 10 nodes give 3,
			// and an empty table gives 0, which is raised to 1 so the division below cannot be by
			// zero.
			int x_grid = (int)Math.Sqrt(totalmote);
			if(x_grid < 1)
			{
				x_grid = 1;
			}

			int offset = 20;
			// Spacing leaves a 20-unit margin on each side of the k_mapSize-wide area, divided by
			// the grid width.
			int span = (MoteMap.k_mapSize-offset*2)/x_grid;

			int y = 10;
			// Starts one span to the left so the first increment puts the first node at x = 10.
			int x = 10-span;
			foreach(MoteInfo motetmp in theMoteTable.Instance.Values)
			{
				x += span;
				// Rows wrap only when x passes k_mapSize; because 10 + x_grid*span is at most
				// k_mapSize - 30, the first row can hold x_grid + 1 nodes, and later rows start at
				// x = 20.
				if( x > MoteMap.k_mapSize)
				{
					x = offset;
					y += span;
				}
				// Once the rows run past the bottom, every remaining node is stacked at the same
				// point near the far corner.
				if(y > MoteMap.k_mapSize)
				{
					x = MoteMap.k_mapSize-10;
					y = MoteMap.k_mapSize-10;
				}
				// Node 0 is always placed at (500, 500), yet it still uses up a grid slot because
				// x was advanced before this check.
				if(motetmp.m_nodeid == 0)
				{
					motetmp.m_x = 500;
					motetmp.m_y = 500;
				}
				else
				{
					motetmp.m_x = x;
					motetmp.m_y = y;
				}
			}
			// Setting the static redraw flag makes the map rebuild its drawing instead of reusing
			// the previous one.
			MoteMapXSM.b_Redraw = true;
			MoteMap1.Refresh();
		}

		private void MnMapSave_Click(object sender, System.EventArgs e)
		{
			theOdbcManager.Instance.SaveMotePositions();
		}

		private void MnMapRevert_Click(object sender, System.EventArgs e)
		{
			// Reloads the node table, discarding position changes not yet saved, then redraws.
			theMoteTable.Instance.Load();
			MoteMap1.Refresh();
		}

		/// <summary>
		/// Order matters: the sensor list is filled before index 0 is selected, which raises
		/// SelectedIndexChanged, then the map is initialized and the stored config is loaded; any
		/// exception stops the remaining steps and is logged.
		/// </summary>
		public void Initialize()
		{
			try
			{
				ComboBoxSensorSelect.Initialize();
				ComboBoxSensorSelect.SelectedIndex = 0;
				MoteMap1.initialize();

				ConfigTreeLoad();
			}
			catch(System.Exception exp)
			{
				GarveZa.lib.theErrorLog.Msg(exp);
			}
		}

		/// <summary>
		/// Closing the drop-down by choosing an item clears the drop flag and the pending
		/// five-second timer.
		/// </summary>
		private void ComboBoxSensorSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChartComboBox.b_drop = false;

			dropTimer.Stop();

			try
			{
				// An empty selection is treated as "(none)" so the table lookup and the map both
				// see a fixed name.
				if(ComboBoxSensorSelect.Text == "")
				{
					ComboBoxSensorSelect.Text = "(none)";
				}
				SensorInfo tempSensorInfo = (SensorInfo)(theSensorTable.Instance)[ComboBoxSensorSelect.Text];
				// Names that are not in the sensor table, such as "(none)", are passed to the map
				// without any color range being set.
				if(tempSensorInfo == null)
				{
					MoteMap1.MotemapSensor(ComboBoxSensorSelect.Text);
					return;
				}
				string sensorname = tempSensorInfo.m_name;
				// Picks the value range for the color scale from the config by sensor name;
				// several names share one range, for example all adc and p_adc channels use the
				// voltage range.
				switch(sensorname)
				{
					case "voltage":
					case "adc0":
					case "adc1":
					case "adc2":
					case "adc3":
					case "adc4":
					case "adc5":
					case "adc6":
					case "adc7":
					case "p_adc0":
					case "p_adc1":
					case "p_adc2":
					case "p_adc3":
						tempSensorInfo.m_maxValue = m_config.voltage_maxColor;
						tempSensorInfo.m_minValue = m_config.voltage_minColor;
						break;
					case "thermister":
						tempSensorInfo.m_maxValue = m_config.thermister_maxColor;
						tempSensorInfo.m_minValue = m_config.thermister_minColor;
						break;
					case "temp":
						tempSensorInfo.m_maxValue = m_config.temp_maxColor;
						tempSensorInfo.m_minValue = m_config.temp_minColor;
						break;
					// Light sensors use a fixed black-to-white scale and return early, so the
					// configured bar colors applied below are never used for them.
					case "light":
						tempSensorInfo.m_maxValue = m_config.light_maxColor;
						tempSensorInfo.m_minValue = m_config.light_minColor;
						tempSensorInfo.m_maxColor = Color.FromArgb(255, Color.White);
						tempSensorInfo.m_minColor = Color.FromArgb(255, Color.Black);
						tempSensorInfo.m_CalculatedFlag = true;
						MoteMapXSM.b_Redraw = true;
						MoteMap1.MotemapSensor(ComboBoxSensorSelect.Text);
						return;
					case "lightc":
						tempSensorInfo.m_maxValue = m_config.LightC_maxColor;
						tempSensorInfo.m_minValue = m_config.LightC_minColor;
						tempSensorInfo.m_maxColor = Color.FromArgb(255, Color.White);
						tempSensorInfo.m_minColor = Color.FromArgb(255, Color.Black);
						tempSensorInfo.m_CalculatedFlag = true;
						MoteMapXSM.b_Redraw = true;
						MoteMap1.MotemapSensor(ComboBoxSensorSelect.Text);
						return;
					case "accel_x":
						tempSensorInfo.m_maxValue = m_config.accel_x_maxColor;
						tempSensorInfo.m_minValue = m_config.accel_x_minColor;
						break;
					case "accel_y":
						tempSensorInfo.m_maxValue = m_config.accel_y_maxColor;
						tempSensorInfo.m_minValue = m_config.accel_y_minColor;
						break;
					case "mag_x":
						tempSensorInfo.m_maxValue = m_config.mag_x_maxColor;
						tempSensorInfo.m_minValue = m_config.mag_x_minColor;
						break;
					case "mag_y":
						tempSensorInfo.m_maxValue = m_config.mag_y_maxColor;
						tempSensorInfo.m_minValue = m_config.mag_y_minColor;
						break;
					case "therm":
						tempSensorInfo.m_maxValue = m_config.therm_maxColor;
						tempSensorInfo.m_minValue = m_config.therm_minColor;
						break;
					case "humid":
						tempSensorInfo.m_maxValue = m_config.humid_maxColor;
						tempSensorInfo.m_minValue = m_config.humid_minColor;
						break;
					case "humidity":
						tempSensorInfo.m_maxValue = m_config.humidity_maxColor;
						tempSensorInfo.m_minValue = m_config.humidity_minColor;
						break;
					case "humtemp":
						tempSensorInfo.m_maxValue = m_config.humtemp_maxColor;
						tempSensorInfo.m_minValue = m_config.humtemp_minColor;
						break;
					case "mic":
						tempSensorInfo.m_maxValue = m_config.mic_maxColor;
						tempSensorInfo.m_minValue = m_config.mic_minColor;
						break;
					case "temp_hum":
						tempSensorInfo.m_maxValue = m_config.temp_hum_maxColor;
						tempSensorInfo.m_minValue = m_config.temp_hum_minColor;
						break;
					case "inthum":
						tempSensorInfo.m_maxValue = m_config.inthum_maxColor;
						tempSensorInfo.m_minValue = m_config.inthum_minColor;
						break;
					case "inttemp":
						tempSensorInfo.m_maxValue = m_config.inttemp_maxColor;
						tempSensorInfo.m_minValue = m_config.inttemp_minColor;
						break;
					case "par_bottom":
						tempSensorInfo.m_maxValue = m_config.par_bottom_maxColor;
						tempSensorInfo.m_minValue = m_config.par_bottom_minColor;
						break;
					case "tsr_bottom":
						tempSensorInfo.m_maxValue = m_config.tsr_bottom_maxColor;
						tempSensorInfo.m_minValue = m_config.tsr_bottom_minColor;
						break;
					case "par_top":
						tempSensorInfo.m_maxValue = m_config.par_top_maxColor;
						tempSensorInfo.m_minValue = m_config.par_top_minColor;
						break;
					case "tsr_top":
						tempSensorInfo.m_maxValue = m_config.tsr_top_maxColor;
						tempSensorInfo.m_minValue = m_config.tsr_top_minColor;
						break;

					case "temp_pr":
					case "prtemp":
						tempSensorInfo.m_maxValue = m_config.temp_pr_maxColor;
						tempSensorInfo.m_minValue = m_config.temp_pr_minColor;
						break;
					case "press":
					case "pressure":
						tempSensorInfo.m_maxValue = m_config.pressure_maxColor;
						tempSensorInfo.m_minValue = m_config.pressure_minColor;
						break;
					case "gas":
						tempSensorInfo.m_maxValue = m_config.gas_maxColor;
						tempSensorInfo.m_minValue = m_config.gas_minColor;
						break;

					case "ch1_reading":
					case "ch2_reading":
					case "ch3_reading":
						tempSensorInfo.m_maxValue = m_config.ch_reading_maxColor;
						tempSensorInfo.m_minValue = m_config.ch_reading_minColor;
						break;

					case "pir":
						tempSensorInfo.m_maxValue = m_config.pir_maxColor;
						tempSensorInfo.m_minValue = m_config.pir_minColor;
						break;
					case "path_cost":
						tempSensorInfo.m_maxValue = m_config.pathcost_maxColor;
						tempSensorInfo.m_minValue = m_config.pathcost_minColor;
						break;

					case "quality_tx":
					case "quality_rx":
					case "forwarded":
					case "dropped":
					case "retries":
					case "health_pkts":
						tempSensorInfo.m_maxValue = m_config.healthrate_maxColor;
						tempSensorInfo.m_minValue = m_config.healthrate_minColor;
						break;

					case "battery":
						tempSensorInfo.m_maxValue = m_config.battery_maxColor;
						tempSensorInfo.m_minValue = m_config.battery_minColor;
						break;
					case "parent_rssi":
						tempSensorInfo.m_maxValue = m_config.parentrssi_maxColor;
						tempSensorInfo.m_minValue = m_config.parentrssi_minColor;
						break;
					default:
						// Any sensor name not listed gets a fixed 0 to 10 range.
						tempSensorInfo.m_maxValue = 10;
						tempSensorInfo.m_minValue = 0;
						break;
				}
				// The map's bar colors are stored as ARGB integers and converted to Color here.
				tempSensorInfo.m_maxColor = Color.FromArgb(MoteMap1.m_maxOfColor);
				tempSensorInfo.m_minColor = Color.FromArgb(MoteMap1.m_minOfColor);
				tempSensorInfo.m_CalculatedFlag = true;
			}
			catch
			{
			}
			MoteMapXSM.b_Redraw = true;
			MoteMap1.MotemapSensor(ComboBoxSensorSelect.Text);
		}
		private void MnMapPropXSM_Click(object sender, System.EventArgs e)
		{
			// A new properties form is created for each click, so the formXSMProperties field is
			// not what is shown here.
			FormXSMProperties fm = new FormXSMProperties();
			fm.ShowDialog();
			this.Refresh();
		}
		
		private void MnVisualProperty_Click(object sender, System.EventArgs e)
		{
			// The form receives m_config by reference and is preloaded with the map's current
			// values so it opens showing the live state.
			FormVisualProperties fm=new FormVisualProperties(ref m_config);
			fm.m_motemapSensorIndex = ComboBoxSensorSelect.SelectedIndex;
			fm.m_motemapSensorName = ComboBoxSensorSelect.Text;
			fm.m_drawMotestyle = MoteMap1.m_drawMotestyle;
			fm.m_drawIsobarstyle = MoteMap1.m_drawIsobarstyle;
			fm.m_drawLink = MoteMap1.m_drawLink;
			fm.m_drawScalebar = MoteMap1.m_drawScalebar;
			fm.m_drawLogo = MoteMap1.m_drawLogo;
			fm.m_moteRadius = MoteMap1.m_moteRadius;
			fm.m_gatewayHasSensor = MoteMap1.m_gatewayHasSensor;
			fm.m_drawSensorInfo = MoteMap1.m_drawSensorInfo;
			fm.m_lastPacket = MoteMap.m_lastPacket;
			fm.m_colorOfFont = MoteMap1.m_colorOfFont;
			fm.m_sizeOfFont = MoteMap1.m_sizeOfFont;
			fm.m_nameOfFont = MoteMap1.m_nameOfFont;
			fm.m_maxOfColor = MoteMap1.m_maxOfColor;
			fm.m_minOfColor = MoteMap1.m_minOfColor;
			if(fm.m_drawLogo)
			{
				fm.m_textLogo1 = MoteMap1.m_textLogo1;
				fm.m_textLogo2 = MoteMap1.m_textLogo2;
			}
			try
			{
				if(fm.ShowDialog()==DialogResult.OK)
				{ 
					MoteMapXSM.b_Redraw = true;
					this.ComboBoxSensorSelect.SelectedIndex = fm.ComboBoxSensorSelect.SelectedIndex;
					// Non-numeric decay text throws FormatException, which is logged below; the
					// redraw flag and sensor index set before it remain, and the settings after it
					// are not applied.
					MoteMap.m_lastPacket = Convert.ToInt32(fm.textDecay.Text);
					MoteMap1.m_drawLink = fm.CheckBoxDrawLinks.Checked;
					MoteMap1.m_drawMotestyle = fm.m_drawMotestyle;
					MoteMap1.m_drawLink = fm.m_drawLink;
					MoteMap1.m_gatewayHasSensor = fm.CheckBoxGWHasSensor.Checked;
					MoteMap1.m_drawLogo = fm.m_drawLogo;
					MoteMap1.m_drawScalebar = fm.m_drawScalebar;
					// Color, font, radius and logo settings are applied only when a real sensor
					// column is selected, not "(none)", an empty name or one of the listed id and
					// time fields.
					if(ComboBoxSensorSelect.Text!= null
						&& ComboBoxSensorSelect.Text != "(none)"
						&& ComboBoxSensorSelect.Text != "result_time"
						&& ComboBoxSensorSelect.Text != "epoch"
						&& ComboBoxSensorSelect.Text != "nodeid"
						&& ComboBoxSensorSelect.Text != "parent"
						&& ComboBoxSensorSelect.Text != "board_id"
						&& ComboBoxSensorSelect.Text != "")
					{
						MoteMap1.m_drawIsobarstyle = fm.m_drawIsobarstyle;
						MoteMap1.m_moteRadius = fm.m_moteRadius;
						MoteMap1.m_drawSensorInfo = fm.CheckSensorInfo.Checked;
						MoteMap1.m_colorOfFont = fm.m_colorOfFont;
						MoteMap1.m_sizeOfFont = fm.m_sizeOfFont;
						MoteMap1.m_nameOfFont = fm.m_nameOfFont;
						MoteMap1.m_maxOfColor = fm.m_maxOfColor;
						MoteMap1.m_minOfColor = fm.m_minOfColor;
						if(MoteMap1.m_drawLogo)
						{
							MoteMap1.m_textLogo1 = fm.textBoxLogo1.Text;
							MoteMap1.m_textLogo2 = fm.textBoxLogo2.Text;
						}
					}
					this.Refresh();
				}
				else
				{
					this.Refresh();
				}
			}
			catch(Exception xce)
			{
				theErrorLog.Msg(xce);
			}
		}

		/// <summary>
		/// Guarantees at least the "(none)" entry so selecting index 0 cannot throw on an empty
		/// list, then releases the map's cached image so it will be rebuilt.
		/// </summary>
		public void ResetState()
		{
			if(ComboBoxSensorSelect.Items.Count<1)
			{
				ComboBoxSensorSelect.Items.Add("(none)");
			}
			ComboBoxSensorSelect.SelectedIndex = 0;
			
			if(MoteMap1.m_img!=null)
			{
				MoteMap1.m_img.Dispose();
				MoteMap1.m_img = null;
			}
		}

		public void ConfigTreeLoad()
		{
			m_configFile.Load ("MoteViewConfig");
		}

		public void ConfigTreeSave()
		{
			// Copies the map's live values back into m_config so that settings changed through the
			// dialogs are what gets written.
			m_config.textLogo1 = MoteMap1.m_textLogo1;
			m_config.textLogo2 = MoteMap1.m_textLogo2;
			m_config.drawMotestyle = MoteMap1.m_drawMotestyle;
			m_config.drawIsobarstyle = MoteMap1.m_drawIsobarstyle;
			m_config.drawLink = MoteMap1.m_drawLink;
			m_config.drawScalebar = MoteMap1.m_drawScalebar;
			m_config.drawLogo = MoteMap1.m_drawLogo;
			m_config.moteRadius = MoteMap1.m_moteRadius;
			m_config.gatewayHasSensor = MoteMap1.m_gatewayHasSensor;
			m_config.sensorInfo = MoteMap1.m_drawSensorInfo;
			m_config.motemapSensorIndex = ComboBoxSensorSelect.SelectedIndex;
			m_config.motemapSensorName = ComboBoxSensorSelect.Text;
			m_config.motemapSensorIndex =  ComboBoxSensorSelect.SelectedIndex;
			m_config.motemapSensorName = ComboBoxSensorSelect.Text;
			m_config.detect_radius = MoteMapXSM.m_detect_radius;
			m_config.detect_timeout = MoteMapXSM.m_detect_timeout;
			m_config.quad_orient = MoteMapXSM.m_quad_orient;
			m_config.lastPacket = MoteMap.m_lastPacket;
			m_config.fontColor = MoteMap1.m_colorOfFont;
			m_config.fontSize = MoteMap1.m_sizeOfFont;
			m_config.fontName = MoteMap1.m_nameOfFont;
			m_config.maxBarColor = MoteMap1.m_maxOfColor;
			m_config.minBarColor = MoteMap1.m_minOfColor;
			m_config.Bitmap = MoteMap1.m_bitmap;

			// The file's registered objects are cleared and this control is added again before
			// saving.
			m_configFile.Clear ();
			m_configFile.Add (this);
			m_configFile.Save ("MoteViewConfig");
		}

		/// <summary>
		/// Renders the map at this control's current client size onto a white background; an
		/// existing file at the path is deleted first, then the image is written as JPEG.
		/// </summary>
		public void SaveAsJpeg(string path)
		{
			int width = this.ClientSize.Width;
			int height = this.ClientSize.Height;
			Image bmp = new Bitmap(width, height);
			Graphics g = Graphics.FromImage(bmp);
			//draw the background of the map
			SolidBrush sb1 = new SolidBrush(Color.White);
			g.FillRectangle(sb1, 0,0, width, height);
			
			MoteMap1.OutPut(g, 0,0,width,height);

			if(File.Exists(path))
			{
				File.Delete(path);
			}

			bmp.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
			sb1.Dispose();
		}

		private void ComboBoxSensorSelect_DropDown(object sender, System.EventArgs e)
		{
			// Marks the list as open and starts the five-second timer that clears the flag if no
			// item is chosen.
			ChartComboBox.b_drop = true;
			dropTimer.Enabled = true;
		}

		/// <summary>
		/// Handler for dropTimer: stops the timer and clears the drop flag after five seconds
		/// without a selection.
		/// </summary>
		private void elapse(Object sender, System.Timers.ElapsedEventArgs e)
		{
			dropTimer.Enabled = false;
			dropTimer.Stop();
			ChartComboBox.b_drop = false;
		}

		private void MoteMapGui_Resize(object sender, System.EventArgs e)
		{
			// A resize only flags the map to rebuild its drawing; the repaint itself comes from
			// the normal layout and paint cycle.
			MoteMapXSM.b_Redraw = true;
		}
	}
}
