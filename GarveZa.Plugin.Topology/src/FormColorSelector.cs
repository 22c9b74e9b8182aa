/*
 * Dialog with a guiColorSelect control filling the area above a bottom strip of OK and Cancel
 * buttons, which close it with DialogResult OK or Cancel; callers read the color through the
 * public guiColorSelect1 field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GarveZa.lib;

namespace GarveZa.Plugin.Topology
{
	/// <summary>
	/// Summary description for FormColorSelector.
	/// </summary>
	public class FormColorSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		public GarveZa.lib.guiColorSelect guiColorSelect1;
		internal System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.ComponentModel.Container components = null;
		
		public FormColorSelector()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The designer container is disposed only on an explicit Dispose, not from the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( null != components )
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormColorSelector));
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.guiColorSelect1 = new GarveZa.lib.guiColorSelect();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 210);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(392, 56);
			this.panel1.TabIndex = 0;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(236, 16);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(72, 24);
			this.buttonCancel.TabIndex = 88;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(68, 16);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(72, 24);
			this.buttonOK.TabIndex = 87;
			this.buttonOK.Text = "OK";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.guiColorSelect1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(392, 210);
			this.panel2.TabIndex = 1;
			// 
			// guiColorSelect1
			// 
			this.guiColorSelect1.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.guiColorSelect1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.guiColorSelect1.Location = new System.Drawing.Point(0, 0);
			this.guiColorSelect1.Name = "guiColorSelect1";
			this.guiColorSelect1.Size = new System.Drawing.Size(392, 210);
			this.guiColorSelect1.TabIndex = 0;
			// 
			// FormColorSelector
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 266);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormColorSelector";
			this.Text = "FormColorSelector";
			this.Load += new System.EventHandler(this.FormColorSelector_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting both limits to Size stops the user resizing, so the buttons keep their fixed
		/// locations.
		/// </summary>
		private void FormColorSelector_Load(object sender, System.EventArgs e)
		{
			// lock the form at its current size
			MinimumSize = MaximumSize = Size;
		}
	}
}
