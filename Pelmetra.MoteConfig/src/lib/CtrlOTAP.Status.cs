using System;
using System.Collections;
using Pelmetra.MoteConfig.app;

namespace Pelmetra.MoteConfig.lib
{
	public partial class CtrlOTAP
	{
		public CtrlOTAP()
		{
			InitializeComponent();
			exe_symbols=new Hashtable();
			NodeVolt=new Hashtable();
			cmbSlotSelection.SelectedIndex=0;
			SetToolTips();
		}

		/// <summary>
		/// Shows the operation and its running time in the status bar. An operation other than
		/// Idle starts the clock and gets its time limit from the timeout settings; the limit is
		/// watched when "Check Operation Timeout" is on. Idle stops both timers.
		/// </summary>
		private void SetStatus(OperationType op)
		{
			string name=GetOperationString(op);
			if(op==OperationType.Idle)
			{
				tmrQuery.Stop();
				tmrTimeOut.Stop();
				theMainForm.Instance.statusBarPanel4.Text=name;
				return;
			}
			dt=new DateTime(0);
			theMainForm.Instance.statusBarPanel4.Text=name + ":" + dt.TimeOfDay;
			tmrQuery.Start();
			tmrTimeOut.Interval=theMainForm.Instance.frmTimeout.GetTime(name);
			tmrTimeOut.Enabled=chkTimeout.Checked;
		}
	}
}
