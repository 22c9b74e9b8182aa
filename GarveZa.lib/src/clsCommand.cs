/*
 * Builds XML-RPC method calls for xmesh and xserve as strings, sends them as ASCII over a socket
 * to port 9003 on the local machine, and passes received packets to ShowMsg subscribers. Each
 * setter builds one string with getCmd or getLEDCmd, or a list of strings with the getAll
 * variants, which walk the shared mote table. The setter then hands each string to SendCmd, which
 * tries one reconnect if needed. getResponse turns a reply into text in m_output, the same field
 * that SendCmd clears and GetOutput exposes. ShutDownXserve asks the server to stop and then also
 * kills local processes named xserve.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;

namespace GarveZa.lib
{

	/// <summary>
	/// Summary description for clsCommand.
	/// </summary>
	/// 
	
	public class clsCommand : XSocketXml
	{  
		
		/// <summary>
		/// Subscribers receive the raw packet bytes and the instance that received them.
		/// </summary>
		public delegate void ShowMsgToClient(byte[] packet,clsCommand cc);
		/// <summary>
		/// Copied into the seqNumber member of each command built by getCmd and getLEDCmd; being
		/// static, all instances share the one value.
		/// </summary>
		public static int    m_xcmd_seq =5000; 

		private ShowMsgToClient showMsg=null;
		/// <summary>
		/// Explicit accessors keep handlers in showMsg, which PacketComplete reads.
		/// </summary>
		public event ShowMsgToClient ShowMsg {

			add { showMsg += value; }

			remove { showMsg -= value; }

		}


		
		/// <summary>
		/// Holds the text of the last parsed reply; SendCmd resets it to "" and getResponse resets
		/// it to null before filling it.
		/// </summary>
		public  string m_output = "";

		public clsCommand()
		{
			
		}
		

		/// <summary>
		/// Returns whether Open to port 9003 on the loopback address succeeded; the callers here
		/// ignore the result and test Connected instead.
		/// </summary>
		public  bool    InitSocket() 
		{
			if(Open("127.0.0.1",9003))
			{
				return true;
			}
			return false;
		
		}
		public void SendCmd(string str)
		{
			// Every send waits 150 ms. SetAllPara or SetAllLed over 20 motes therefore blocks the
			// caller for at least 3 seconds. It comes before the check, as the reply to the previous
			// send may close the socket meanwhile.
			Thread.Sleep(150);
			// Only one reconnect attempt is made; if it fails, the command is dropped with no
			// error or return value, so the caller cannot tell it was not sent.
			if(!Connected)
			{
				InitSocket();
			
			}
			if(!Connected)
			{
				return;
			}
			// Clears earlier reply text before this command goes out.
			m_output="";
			// ASCII encoding turns any non-ASCII character into '?', so commands must stay within
			// ASCII.
			byte[] snd=System.Text.Encoding.ASCII.GetBytes(str);

			Write(snd);
		}

		public override void ReadComplete(byte[] packet)
		{
			base.ReadComplete (packet);
		}


		protected  override void PacketComplete(byte[] packet)
		{
			// Copying the delegate to a local first means a handler removed on another thread
			// between the null check and the call cannot leave a null to invoke.
			ShowMsgToClient handler = showMsg;
			if(handler != null)
			{
				handler (packet,this);
			}
		}

		
		public string GetOutput
		{
			get
			{
				return m_output;
			}
			set
			{
				m_output =value;
			}
		
		}

		
		public void SetPara(ParameterType vt,double val,int node_id,int group_id)
		{

			// For a parameter type getCmd does not handle, cmd is "" and is still passed to
			// SendCmd.
			string cmd =this.getCmd(vt,val,node_id,group_id);
			SendCmd(cmd);
		}

		public void SetAllPara(ParameterType vt,double val)
		{
			 
			// One command per mote in the table, each with group 0; an empty table sends nothing.
			ArrayList cmdvalue=this.getAllCmd(vt,val);
			foreach(string  cmd in cmdvalue)
			{
				SendCmd(cmd);
			}
			
		}
		public void SetLed(LedType vt,LedStatus val,int node_id,int group_id)
		{

			
			string cmd =this.getLEDCmd(vt,val,node_id,group_id);
			SendCmd(cmd);
		}
		public void SetAllLed(LedType vt,LedStatus val)
		{
			 
			
			ArrayList cmdvalue=this.getAllLedCmd(vt,val);
			foreach(string  cmd in cmdvalue)
			{
				SendCmd(cmd);
			}
			
		}

		/// <summary>
		/// Fills a fixed template for the chosen parameter; only NODE_ID includes groupId. For
		/// example, DATA_RATE with val 10 and node_id 3 yields an xmesh.set_rate call with
		/// destAddress 3 and newRate 10.
		/// </summary>
		public string  getCmd(ParameterType vt,double val,int node_id,int group_id)
		{

			string cmdvalue="";
			
			switch(vt)
			{
				case ParameterType.NODE_ID:
					
					
					cmdvalue ="<?xml version='1.0' encoding='UTF-8'?>"+
						"<methodCall>"+
						"<methodName>xmesh.set_nodeid</methodName> "+
						"<params>"+
						"<param>"+
						"<value>"+
						"<struct>"+
						"<member>"+
						"<name>seqNumber</name>"+
						"<value><int>"+m_xcmd_seq+"</int></value>"+
						"</member>"+
						"<member>"+
						"<name>destAddress</name>"+
						"<value><int>"+node_id+"</int></value>"+
						"</member>"+	
						"<member>"+	
						"<name>groupId</name>"+		
						"<value><int>"+group_id+"</int></value>"+
						"</member>"+
						"<member>"+
						"<name>newNodeId</name>"+		
						"<value><int>"+val.ToString()+"</int></value>"+
						"</member>"+			
						"</struct>"+
						"</value>"+
						"</param>"+
						"</params>"+
						"</methodCall>";
					break;

				case ParameterType.DATA_RATE:
       
					cmdvalue ="<?xml version='1.0' encoding='UTF-8'?>"+
						"<methodCall>"+
						"<methodName>xmesh.set_rate</methodName>"+
						"<params>"+
						"<param>"+
						"<value>"+
						"<struct>"+
						"<member>"+
						"<name>seqNumber</name>"+
						"<value><int>"+m_xcmd_seq+"</int></value>"+
						"</member>"+
						"<member>"+
						"<name>destAddress</name>"+
						"<value><int>" + node_id+ "</int></value>"+
						"</member>"+
						"<member>"+		
						"<name>newRate</name>"+		
						"<value><int>"+val+"</int></value>"+
						"</member>"+		
						"</struct>"+
						"</value>"+
						"</param>"+
						"</params>"+
						"</methodCall>";


					break;

				case ParameterType.RADIO_POWER:

					cmdvalue ="<?xml version='1.0' encoding='UTF-8'?>"+
						"<methodCall>"+
						"<methodName>xmesh.set_rfpower</methodName> "+
						"<params>"+
						"<param>"+
						"<value>"+
						"<struct>"+
						"<member>"+
						"<name>seqNumber</name>"+
						"<value><int>"+m_xcmd_seq+"</int></value>"+
						"</member>"+
						"<member>"+
						"<name>destAddress</name>"+
						"<value><int>"+node_id+"</int></value>"+
						"</member>"+
						"<member>"+
						"<name>newRfPower</name>"+
						"<value><int>"+val+"</int></value>"+
						"</member>"+
						"</struct>"+
						"</value>"+
						"</param>"+
						"</params>"+
						"</methodCall>";



					break;


				// Any other parameter type yields an empty string.
				default:
                    break;
			    
			}
			return cmdvalue;
		}
		public ArrayList getAllCmd(ParameterType vt,double val)
		{
				string cmdvalue ="";
				ArrayList cmdvaluelist =new ArrayList();

				// The mote table is a shared singleton, so the list reflects whichever motes it
				// holds at this moment.
				MoteTable mt=theMoteTable.Instance;
				foreach(MoteInfo mote in mt.Values)
				{
					ushort node_id=mote.m_nodeid;
					cmdvalue  =this.getCmd( vt, val, node_id, 0);
					cmdvaluelist.Add(cmdvalue);
				}
				
				return cmdvaluelist;
			
		}

		public string  getLEDCmd(LedType vt,LedStatus val,int node_id,int group_id)
		{
			
			// Convert.ToInt32 on an enum gives its underlying number, so actDevice and actState
			// carry numeric values, not names.
			int type =System.Convert.ToInt32(vt);
			int state =System.Convert.ToInt32(val);
			
			string cmd;
			cmd ="<?xml version=\"1.0\" encoding=\"UTF-8\"?> "+
				"<methodCall> "+
				"<methodName>xmesh.actuate</methodName>"+
				" <params>"+
				"<param>"+
				"<value>"+
				"<struct>"+
				"<member>"+
				"<name>seqNumber</name>"+
				"<value><int>"+m_xcmd_seq+"</int></value>"+
				"</member>"+
				
				"<member>"+
				"<name>destAddress</name>"+
				"<value><int>"+node_id+"</int></value>"+
				"</member>"+		
				
				"<member>"+		
				"<name>actDevice</name>"+		
				"<value><int>"+type+"</int></value>"+
				"</member>"+

				"<member>"+		
				"<name>actState</name>"+		
				"<value><int>"+state+"</int></value>"+
				"</member>"+
				
				
				"</struct>"+
				"</value>"+
				"</param>"+
				"</params>"+
				"</methodCall>";
			
		 return cmd;
			}

		public ArrayList getAllLedCmd(LedType vt,LedStatus val)
		{
			ArrayList cmdvaluelist =new ArrayList();
			string cmd ="";

				MoteTable mt=theMoteTable.Instance;
				foreach(MoteInfo mote in mt.Values)
				{
				    ushort node_id   =mote.m_nodeid;
				    cmd  =this.getLEDCmd(vt,val,node_id,0);
					cmdvaluelist.Add(cmd);
				}
				
				return cmdvaluelist;
			
		}

		///////////Shutdown Xserve

		public void  ShutDownXserve()
		{
			

			// The send and the kill sit in separate try blocks, so a failed send is logged and the
			// kill still runs.
			try
			{
				string cmd="<?xml version=\"1.0\" encoding=\"UTF-8\"?> "+
					"<methodCall> "+
					"<methodName>xserve.shutdown</methodName> "+
					"<params/> "+
					"</methodCall>";

				if(!Connected)
				{
					InitSocket();
				}
				SendCmd(cmd);
			}
			catch(Exception e)
			{
				theErrorLog.Msg(e);
			}

			try
			{
				Process[] processes;
				// Kills every local process named xserve, whether or not the shutdown command
				// reached it.
				processes= Process.GetProcessesByName("xserve");
				if( (null != processes)&& (processes.Length>0))
				{
					foreach(System.Diagnostics.Process proc in processes) 
					{ 
						if(null != proc)
						{
							proc.Kill(); 
						}

					}

				}

			}
			catch(Exception e)
			{
				theErrorLog.Msg(e);

			}

		}


		/////Request the configuration of a mote

		public  void  GetMoteUID(string nodeid)
		{
			try
			{
				// Escape replaces XML special characters in nodeid with entities, keeping the
				// document well-formed; unlike the other commands, this one carries no seqNumber.
				string cmd="<?xml version=\"1.0\" encoding=\"UTF-8\"?> "+
					"<methodCall> "+
					"<methodName>xmesh.get_config</methodName> "+
					"<params>"+
					"<param>"+
					"<value>"+
					"<struct>"+
					"<member>"+
					"<name>destAddress</name>"+
					"<value><int>"+System.Security.SecurityElement.Escape(nodeid)+"</int></value>"+
					"</member>"+
					"<member>"+
					"<name>groupId</name>"+
					"<value><int>0</int></value>"+
					"</member>"+
					"</struct>"+
					"</value>"+
					"</param>"+
					"</params>"+
					"</methodCall>";

				if(!Connected)
				{
					InitSocket();
				}
				SendCmd(cmd);
			}
			catch(Exception e)
			{
				theErrorLog.Msg(e);
			}



		}

		////////
	
		public void  getResponse(byte[] buffer)
		{
			// Stays null if the buffer decodes to empty or LoadXml fails; appending to null later
			// works because C# treats a null string operand as empty.
			m_output=null;
			XmlDocument xmlDoc =null;
			string str=System.Text.Encoding.ASCII.GetString(buffer);
			if(str==string.Empty)
			{
				return;
			}
			
			xmlDoc=new XmlDocument();
			// A null resolver stops LoadXml from fetching external DTDs or entities.
			xmlDoc.XmlResolver=null;
			try
			{
				xmlDoc.LoadXml(str);
				// Only struct members of a methodResponse are read; any other layout matches no
				// nodes and leaves m_output null.
				System.Xml.XmlNodeList members =xmlDoc.SelectNodes("/methodResponse/params/param/value/struct/member");  

				XmlNode  child;
				foreach( XmlNode result in members)
				{

					// For example, a member <name>nodeId</name><value><int>5</int></value> appends
					// "nodeId 5 ".
					for (child = result.FirstChild; child != null; child = child.NextSibling)
					{
						switch (child.LocalName)
						{
							case "name":
									m_output += child.InnerText+" ";
								break;
							case "value":
								// Takes the inner text of the value's typed child; a value with no
								// child throws here, and the catch logs it, leaving m_output with
								// the text collected so far.
								m_output +=   child.FirstChild.InnerText+" ";
								break;
							default:
								break;
						}
					}
				}

			}
			catch(Exception e)
			{
				theErrorLog.Msg(e);
			}



		}


	
		

	}

}
