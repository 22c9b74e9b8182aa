/*
 * A Windows Forms control that reads settings out of a compiled AVR firmware image, lets the user
 * edit them, writes them into a copy, and runs external command-line tools to convert and flash
 * that copy. Symbol positions come from two avr-objdump passes: section headers fill the segment
 * fields, then the symbol table fills exe_symbols, and only after both can readAllSymbols or
 * updateSymbols turn a symbol into a file offset. Each tool runs through a ProcessCaller whose
 * Completed event reaches processCompleted. That handler reads currentOperation, stores the next
 * step and starts the next tool, so programming is a chain of callbacks. Output handlers watch the
 * tool text and clear bUISPSuccess on known failure lines, which stops the chain.
 */
namespace Pelmetra.MoteConfig.lib {
   using System;
   using System.IO;
   using System.Text;
   using System.Drawing;
   using System.Threading;
   using System.Collections;
   using System.ComponentModel;
   using System.Windows.Forms;
   using System.Text.RegularExpressions;
   using System.Runtime.Serialization.Formatters.Soap;
   using GarveZa.lib;
   using Pelmetra.MoteConfig.app;

   /// <summary>
   /// Holds the scan results, the current step of the programming chain and the controls; MCConfig
   /// is the shared settings object, also reached from outside through
   /// theMainForm.Instance.ctrlMoteConfig1.
   /// </summary>
   public class CtrlMoteConfig : System.Windows.Forms.UserControl {        
      /** MoteConifg Setting data */
      public  MoteConfigSetting MCConfig;
      /** Working Direction */
      internal string WorkingDir = "";
      /// <summary>
      /// Gate that processCompleted checks first: when false the chain prints a failure and stops.
      /// It is set true on file selection and after a fuse read that reached the mote, cleared by
      /// the output handlers on failure text, and set again by success text in the CHECK_FINISH
      /// step.
      /// </summary>
      private bool bUISPSuccess = false;
      /// <summary>
      /// Programmer description used to build uisp arguments; before each uisp call it is pointed
      /// at mib510 or mib600 according to MCConfig.IB, so a field set on one of the two objects
      /// does not carry over to the other.
      /// </summary>
      private IMIBDevice progDevice;
      private MIB510 mib510;
      private MIB600 mib600;

      /// <summary>
      /// Maps a symbol name to a SymbolInfo (address and size as hex strings) from the last
      /// avr-objdump -t scan. scanSegment clears it, so after a new scan it holds only the symbols
      /// of the file being scanned; 19 is only the starting capacity.
      /// </summary>
      private System.Collections.Hashtable exe_symbols = new Hashtable(19);
      /// <summary>
      /// Segment values are hex strings without a prefix, exactly as avr-objdump -h prints them,
      /// and are parsed with base 16; a symbol's file offset is off + addr - vma of the section it
      /// lives in.
      /// </summary>
      private string segment_vma = "";   // .data VMA
      private string segment_lma = "";   // .data LMA
      private string segment_off = "";   // .data off
      /// <summary>
      /// The .text values are used only for CC1K_Params, the one symbol read from the code section
      /// rather than from .data.
      /// </summary>
      private string text_segment_vma = "";        // .text VMA
      private string text_segment_lma = "";        // .text LMA
      private string text_segment_off = "";        // .text off

      /// <summary>
      /// Each value names the step to run when the tool now running exits. Positive values cover
      /// scanning a newly selected file; negative values form the programming chain in the order it
      /// normally visits them, from SCAN_APPLICATION down to CHECK_FINISH. Zero, which is not a
      /// member, stands for idle and matches no case in processCompleted.
      /// </summary>
      private enum LocalProgramState {
         SCAN_FIRMWARE = 1,
         READ_FIRMWARE_SYMBOL = 2, 
         SCAN_APPLICATION = -1, 
         PATCH_APPLICATION = -2,
         CONVERT_APPLICATION_IHEX = -3,
         SCAN_GOLD_SEGMENT = -4,
         SCAN_GOLD_OFFSET = -5,
         CONVERT_GOLD_SREC = -6,
         CONVERT_GOLD_IHEX = -7,
         SET_FUSE_FOR_GOLD = -8, 
         ERASE_FOR_GOLD = -9,
         UPLOAD_GOLD = -10,
         OTAP_SLOT0_GOLD = -11,
         OTAP_SLOT1_APPLICATION = -12,
         SET_FUSE_FOR_APPLICATION = -13,
         ERASE_FOR_APPLICATION = -14,
         UPLOAD_APPLICATION = -15,
         SET_FUSE_FOR_BOOTLOADER  = -16,
         UPLOAD_BOOTLOADER = -17,
         SET_FUSE_FOR_USER = -18,
         CHECK_FINISH = -19,
      }

      /// <summary>
      /// Fuse bytes as "0x.." strings for uisp; setFuse recomputes both before each fuse write, so
      /// these starting values only matter if a command is built before setFuse has run once.
      /// </summary>
      private string fuse_high = "0xd9";
      private string fuse_low = "0xc4";
      /// <summary>
      /// AVR part reported by the last fuse read, "128" or "1281"; ReadFuseComplete passes it to
      /// Validity.ValidataPlatform before programming.
      /// </summary>
      private string avr = "128";
      /// <summary>
      /// Set by ParseUispProcess when the fuse read prints the part line; ReadFuseComplete treats
      /// false as having no connection to the mote.
      /// </summary>
      private bool AvrUpdated = false;
      
      /// <summary>
      /// Current step of the chain; processCompleted reads and advances it, setFuse reads it to
      /// choose fuse bits, and the output handlers read it to recognise the final step.
      /// </summary>
      private LocalProgramState currentOperation;
      /// <summary>
      /// Last tool process started, the one the Stop button cancels.
      /// </summary>
      private ProcessCaller curProcessCaller = null;

      /// <summary>
      /// Derived in ReadFuseComplete from exeFileName by appending suffixes: for "app.exe" the
      /// patched copy is "app.exe.out", converted to "app.exe.out.srec" and "app.exe.out.ihex".
      /// </summary>
      private string ihexFileName;
      private string exeFileName;
      private string outExeFileName;
      private string srecFileName;
      /// <summary>
      /// Golden image path relative to WorkingDir, beginning with a separator, chosen from platform
      /// and band in ReadFuseComplete.
      /// </summary>
      private string goldenimgName;

      /// <summary>
      /// WorkingDir is fixed to the process's current directory at construction; the settings file,
      /// golden images, bootloaders and the xserve path are all built on it, so a later change of
      /// current directory has no effect here.
      /// </summary>
      public CtrlMoteConfig() {
         InitializeComponent();
         WorkingDir  = System.IO.Directory.GetCurrentDirectory();
         mib510 = new MIB510();
         mib600 = new MIB600();
         MCConfig    = new MoteConfigSetting();
      }
      
      /**
       * Required when the shell project becomes a container.
       */
      protected override void OnLoad(EventArgs e) {
         // Copies the settings into the controls, so SettingsLoad has to run before the control
         // loads for saved values to appear.
         numGroupID.Value = MCConfig.GroupID;
         numMoteID.Value  = MCConfig.NodeID;


         // Changing Checked raises checkBoxOTAPEnable_CheckedChanged, which writes DelugeMode
         // back; any stored value other than "DISABLE" thus ends up as "ENABLE".
         if (MCConfig.DelugeMode == "DISABLE") {
            checkBoxOTAPEnable.Checked = false;
         } else {
            checkBoxOTAPEnable.Checked = true;
         }

         updateDevicePanel();
         base.OnLoad(e);
      }

      /** Required when the shell project becomes a container. */
      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if(components != null) {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      ///////////////////////////////////////////////////////////////////////////////////// 
      //
      //    Local Functions
      //
      ///////////////////////////////////////////////////////////////////////////////////// 

      /**
       * Load Configuration from MoteConfig.xml 
       */
      public void SettingsLoad() {

         // A missing settings file leaves MCConfig with the defaults built in the constructor.
         if(!File.Exists(WorkingDir + "\\MoteConfig.xml"))
            return;

         FileStream fs          = File.Open(WorkingDir + "\\MoteConfig.xml", FileMode.Open);
         SoapFormatter sf = new SoapFormatter();
         // The deserialised object replaces MCConfig as a whole, so every setting comes from the
         // file.
         MCConfig                  = (MoteConfigSetting) sf.Deserialize(fs);
         fs.Close();
      }

      /**
       * Save Configuration to MoteConfig.xml 
       */
      public void SettingsSave() {
         // FileMode.Create truncates an existing file, and the whole MCConfig object is written
         // again in SOAP form on every save.
         FileStream fs          = File.Open(WorkingDir + "\\MoteConfig.xml", FileMode.Create);
         SoapFormatter sf = new SoapFormatter();
         sf.Serialize(fs,MCConfig);
         fs.Close();
      }

      public void updateDevicePanel() {
         // The status bar shows the host for mib600 and the COM port number for every other
         // interface value.
         theMainForm.Instance.statusBarPanel3.Text = "Device: " + MCConfig.IB;

         if ( MCConfig.IB == "mib600") {
            theMainForm.Instance.statusBarPanel3.Text += "; Host: " + MCConfig.HOST;
         } else {
            theMainForm.Instance.statusBarPanel3.Text +=  "; Port: com" + MCConfig.COMPort;
         }
      }

      /**
       * Scan section headers of *.exe
       * Using avr-objdump
       */
      private void scanSegment(string targetExeFile) {
         // Resets everything the last scan produced, so a file with no .data or .text header
         // leaves the matching fields empty rather than holding another file's values.
         exe_symbols.Clear();

         segment_vma = "";   // .data VMA
         segment_lma = "";   // .data LMA
         segment_off = "";   // .data off

         text_segment_vma = "";   // .text VMA
         text_segment_lma = "";   // .text LMA
         text_segment_off = "";   // .text off

         ////////////////////////////////////////////
         // 1        .data         00000116  00800100  00000d7e  00002062  2**0
         //                        CONTENTS, ALLOC, LOAD, DATA
         ////////////////////////////////////////////
         MoteUtilMessage.AppendText(Environment.NewLine);
         MoteUtilMessage.AppendText(Environment.NewLine + "Begin scan " + targetExeFile + "...");
         
         // avr-objdump -h prints section headers and both streams go to findDataSection. The call
         // returns at once; processCompleted continues when the tool exits, and the next step,
         // scanOffset, relies on the segment fields this scan fills.
         ProcessCaller p = new ProcessCaller(this);
         p.FileName = "avr-objdump";
         p.Arguments = "-h \"" + targetExeFile + "\"";
         p.StdErrReceived  += new DataReceivedHandler(findDataSection);
         p.StdOutReceived  += new DataReceivedHandler(findDataSection);
         p.Completed       += new EventHandler(processCompleted);      // Handle Completion
         p.Cancelled       += new EventHandler(processCancled);
         // Stored so the Stop button can cancel this scan.
         curProcessCaller = p;

         p.Start();
      }

      /**
       * Scan exe file generated by TinyOS to find the offset
       * Using avr-objdump
       */
      private void scanOffset(string targetExeFile) {
         // Second pass: avr-objdump -t lists the symbols and each line is offered to
         // buidDataHashTbl. exe_symbols is not cleared here, so this has to follow scanSegment on
         // the same file or symbols of two images would mix.
         ProcessCaller p = new ProcessCaller(this);
         p.FileName = "avr-objdump";
         p.Arguments = "-t \"" + targetExeFile + "\"";
         p.StdErrReceived  += new DataReceivedHandler(buidDataHashTbl);
         p.StdOutReceived  += new DataReceivedHandler(buidDataHashTbl);
         p.Completed       += new EventHandler(processCompleted);      // Handle Completion
         p.Cancelled       += new EventHandler(processCancled);
         curProcessCaller = p;
         p.Start();
      }

      /// <summary>
      /// Reads each known symbol's bytes straight from the selected .exe and pushes the values into
      /// MCConfig and the controls. Every symbol uses the same pattern: parse the hex address and
      /// size, map them to a file offset through the .data segment, seek, read size bytes, then use
      /// the first byte or bytes. A missing symbol falls back to "N/A" or a default value. Both
      /// scans of txtUploadFile must have finished before this runs.
      /// </summary>
      private void readAllSymbols() {
         // Only an executable carries the sections this method maps into, so other paths are
         // ignored.
         if (!txtUploadFile.Text.EndsWith(".exe")) {
            return;
         }
         FileStream fs = new FileStream(txtUploadFile.Text, FileMode.Open, System.IO.FileAccess.Read);

         int addr;
         int size;
         int file_off;
         Byte[] ReadData;
         SymbolInfo info;
 
         if (exe_symbols.ContainsKey("TOS_PLATFORM")) {
            info = (SymbolInfo)exe_symbols["TOS_PLATFORM"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            // Worked example with the header line shown in scanSegment (vma 00800100, off
            // 00002062): a symbol at 00800104 lies 4 bytes into .data, so file_off = 0x2062 + 0x4
            // = 0x2066.
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            // Only the first byte is used, whatever size the symbol has.
            MCConfig.Platform = ReadData[0];

            switch ( MCConfig.Platform ) {
            case (int)PLATFORM.PLATFORM_MICA2:
               textBoxPlatform.Text = "Mica2";
               break;
            case (int)PLATFORM.PLATFORM_MICA2DOT:
               textBoxPlatform.Text = "Mica2Dot";
               break;
            case (int)PLATFORM.PLATFORM_MICAZ:
               textBoxPlatform.Text = "MicaZ";
               break;
            case (int)PLATFORM.PLATFORM_MICA3:
               textBoxPlatform.Text = "Mica3";
               break;
            case (int)PLATFORM.PLATFORM_M9100:
               textBoxPlatform.Text = "M9100";
               break;
            case (int)PLATFORM.PLATFORM_M2100:
               textBoxPlatform.Text = "M2100";
               break;
            case (int)PLATFORM.PLATFORM_M2110:
               textBoxPlatform.Text = "M2110";
               break;
            default:
               textBoxPlatform.Text = "N/A";
               break;
            }

            // PLATFORM starts at 1, so codes 1 to 4 and a byte of 0 select ATmega128, while
            // PLATFORM_M9100 (5) and every higher code, known or not, select ATmega1281.
            if ( MCConfig.Platform < (int)PLATFORM.PLATFORM_M9100 ) {
               mib510.part = "ATmega128";
               mib600.part = "ATmega128";
            } else {
               mib510.part = "ATmega1281";
               mib600.part = "ATmega1281";
            }

            MoteUtilMessage.AppendText(Environment.NewLine + "Platform: " + MCConfig.Platform);
         } else {
            textBoxPlatform.Text = "N/A";
            MoteUtilMessage.AppendText(Environment.NewLine + "Platform: N/A");
         }

         // The status bar mirrors the platform text, including "N/A".
         theMainForm.Instance.statusBarPanel2.Text = "Platform: " + textBoxPlatform.Text;

         if (exe_symbols.ContainsKey("TOS_LOCAL_ADDRESS")) {
            info = (SymbolInfo)exe_symbols["TOS_LOCAL_ADDRESS"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            // Two bytes are combined in host byte order, little-endian on x86: bytes 34 12 give
            // 0x1234 = 4660. The signed read is cast back, so 0xFFFF shows as 65535 and not -1.
            MCConfig.NodeID = (UInt16) BitConverter.ToInt16(ReadData, 0);
            numMoteID.Value = MCConfig.NodeID;
            MoteUtilMessage.AppendText(Environment.NewLine + "Node ID: " + MCConfig.NodeID);
         } else {
            // Defaults when the image lacks the symbol: node 1 here, group 0x7d further down.
            numMoteID.Value = 1;
            MoteUtilMessage.AppendText(Environment.NewLine + "Node ID: N/A");
         }

         if (exe_symbols.ContainsKey("TOS_AM_GROUP")) {
            info = (SymbolInfo)exe_symbols["TOS_AM_GROUP"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.GroupID = ReadData[0];
            numGroupID.Value = MCConfig.GroupID;
            MoteUtilMessage.AppendText(Environment.NewLine + "Group ID: " + MCConfig.GroupID);
         } else {
            numGroupID.Value = 0x7d;
            MoteUtilMessage.AppendText(Environment.NewLine + "Group ID: N/A");
         }

         if (exe_symbols.ContainsKey("TOS_DATA_LENGTH")) {
            info = (SymbolInfo)exe_symbols["TOS_DATA_LENGTH"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.XMeshPacketSize = ReadData[0];
            textBoxPacketSize.Text = MCConfig.XMeshPacketSize.ToString();
            // Payload is shown as packet size minus 7: a packet size of 36 shows 29.
            textBoxPayloadSize.Text = (MCConfig.XMeshPacketSize - 7).ToString();            
            MoteUtilMessage.AppendText(Environment.NewLine + "Packet Size: " + MCConfig.XMeshPacketSize);
         } else {
            textBoxPacketSize.Text = "N/A";
            textBoxPayloadSize.Text = "N/A";
            MoteUtilMessage.AppendText(Environment.NewLine + "Packet Size: N/A");            
         }

         if (exe_symbols.ContainsKey("TOS_BASE_STATION")) {
            info = (SymbolInfo)exe_symbols["TOS_BASE_STATION"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.TosBase = ReadData[0];
            // A base-station image forces the node ID control to 0; numMoteID_Leave and the
            // PATCH_APPLICATION step keep it there.
            if ( MCConfig.TosBase == 1 ) {
               numMoteID.Value = 0;
            }
            MoteUtilMessage.AppendText(Environment.NewLine + "Base Station: " + MCConfig.TosBase);
         } else {
            MCConfig.TosBase = 0;
            MoteUtilMessage.AppendText(Environment.NewLine + "Base Station: N/A");            
         }

         // Both symbols must exist, but only TOS_ROUTE_PROTOCOL is read; its byte picks the type
         // label.
         if (exe_symbols.ContainsKey("TOS_ROUTE_PROTOCOL") &&
             exe_symbols.ContainsKey("NBR_ADVERT_THRESHOLD")) {
            info = (SymbolInfo)exe_symbols["TOS_ROUTE_PROTOCOL"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.XMeshPwr = ReadData[0];
            switch( MCConfig.XMeshPwr ) {
            case 0x80:
               textXMeshType.Text = "XMESH1 HP";
               break;
            case 0x81:
               textXMeshType.Text = "XMESH1 LP";
               break;
            case 0x82:
               textXMeshType.Text = "XMESH1 ELP";
               break;
            case 0x83:
               textXMeshType.Text = "XMESH_VLP";
               break;
            case 0x70:
               textXMeshType.Text = "SURGE HP";
               break;
            case 0x71:
               textXMeshType.Text = "SURGE LPL";
               break;
            case 0x72:
               textXMeshType.Text = "SURGE TS";
               break;
            case 0x73:
               textXMeshType.Text = "MINT";
               break;
            case 0x90:
               textXMeshType.Text = "XMESH2 HP";
               break;
            case 0x91:
               textXMeshType.Text = "XMESH2 LP";
               break;
            case 0x92:
               textXMeshType.Text = "XMESH2 ELP";
               break;
            case 0x93:
               textXMeshType.Text = "XMESH2 VLP";
               break;
            default:
               textXMeshType.Text = "Unknown";
               break;
            }     
            
            // OTAP stays checked only if it was already checked and the byte is 0x90, and the box
            // can be changed only for 0x90. Unchecking raises CheckedChanged, which sets
            // DelugeMode to "DISABLE" and so drops the golden-image and bootloader steps from the
            // next run.
            if (checkBoxOTAPEnable.Checked) {
               checkBoxOTAPEnable.Checked = (MCConfig.XMeshPwr == 0x90);
            }

            checkBoxOTAPEnable.Enabled = (MCConfig.XMeshPwr == 0x90);

            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Power: " + MCConfig.XMeshPwr);
         } else {
            checkBoxOTAPEnable.Checked = false;
            checkBoxOTAPEnable.Enabled = false;
            textXMeshType.Text = "N/A";
            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Power: N/A");            
         }
   
         if (exe_symbols.ContainsKey("TOS_CPU_CLK")) {
            info = (SymbolInfo)exe_symbols["TOS_CPU_CLK"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.CPUClk = ReadData[0];
            MoteUtilMessage.AppendText(Environment.NewLine + "CPU Clock: " +  MCConfig.CPUClk);
         } else {
            MoteUtilMessage.AppendText(Environment.NewLine + "CPU Clock: N/A");            
         }

         if (exe_symbols.ContainsKey("TOS_XM_FLAGS")) {
            info = (SymbolInfo)exe_symbols["TOS_XM_FLAGS"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.XMeshFlags = ReadData[0];

            // Values 2 and 3 check the box and everything else unchecks it; updateConfig writes
            // back 2 or 0.
            switch (MCConfig.XMeshFlags) {
            case 0:
               checkWatch.CheckState = CheckState.Unchecked;
               break;
            case 1:
               checkWatch.CheckState = CheckState.Unchecked;
               break;
            case 2:
               checkWatch.CheckState = CheckState.Checked;
               break;
            case 3:
               checkWatch.CheckState = CheckState.Checked;
               break;
            default:
               checkWatch.CheckState = CheckState.Unchecked;
               break;
            }

            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Flags: " +  MCConfig.XMeshFlags);
         } else {
            checkWatch.CheckState = CheckState.Unchecked;
            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Flags: N/A");
         }
            
         if (exe_symbols.ContainsKey("TOS_ROUTE_UPDATE")) {
            info = (SymbolInfo)exe_symbols["TOS_ROUTE_UPDATE"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.XMeshRouteUpdate = BitConverter.ToUInt32(ReadData, 0);
            // The stored value is divided by 1000 for the seconds field: 36000 shows "36", integer
            // division dropping any remainder; updateConfig multiplies by 1000 on the way back.
            textRouteUpdate.Text = (MCConfig.XMeshRouteUpdate / 1000).ToString();
            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Route Update: " +  MCConfig.XMeshRouteUpdate);
         } else {
            textRouteUpdate.Text = "N/A";
            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Route Update: N/A");
         }

         if (exe_symbols.ContainsKey("TOS_HEALTH_UPDATE")) {
            info = (SymbolInfo)exe_symbols["TOS_HEALTH_UPDATE"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);
            file_off = Convert.ToInt32(segment_off, 16) + addr - Convert.ToInt32(segment_vma, 16);

            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.XMeshHealthUpdate = BitConverter.ToUInt32(ReadData, 0);
            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Health Update: " +  MCConfig.XMeshHealthUpdate);
         } else {
            MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Health Update: N/A");
         }

         if (exe_symbols.ContainsKey("TOS_CC1K_CHANNEL")) {
            info = (SymbolInfo)exe_symbols["TOS_CC1K_CHANNEL"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.freq = ReadData[0];

            // Setting the band text raises textBoxRadioBand_TextChanged, which rebuilds the
            // channel and power lists for that band; this has to happen before comboBox4.Text is
            // set so the channel name can be found in the list. CC1K images pass 0 as the first
            // argument to theChannelSet, the CC2420 and RF230 branch below passes 1.
            textBoxRadioBand.Text = theChannelSet.Instance.getBandFromChannel(0, MCConfig.freq).ToString();
            comboBox4.Text = theChannelSet.Instance.getChannelNameFromChannel(0, MCConfig.freq);

            MoteUtilMessage.AppendText(Environment.NewLine + "Frequency: " + MCConfig.freq);
         } else if (exe_symbols.ContainsKey("TOS_CC2420_CHANNEL") || 
                    exe_symbols.ContainsKey("TOS_RF230_CHANNEL") ) {
            // When an image has both channel symbols, the CC2420 one is used.
            if (exe_symbols.ContainsKey("TOS_CC2420_CHANNEL")) {
               info = (SymbolInfo)exe_symbols["TOS_CC2420_CHANNEL"];
            } else {
               info = (SymbolInfo)exe_symbols["TOS_RF230_CHANNEL"];
            }
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);

            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.freq = ReadData[0];
            int ch = MCConfig.freq;
           
            textBoxRadioBand.Text = theChannelSet.Instance.getBandFromChannel(1, ch).ToString();
            comboBox4.Text = theChannelSet.Instance.getChannelNameFromChannel(1, ch);

            MoteUtilMessage.AppendText(Environment.NewLine + "Frequency: " + ch.ToString());
         } else {
            MoteUtilMessage.AppendText(Environment.NewLine + "Frequency: N/A");
         }

         // CC1K_Params lives in .text, so its offset uses the .text segment values, and the power
         // byte is read 11 bytes into it; updateSymbols writes at the same +11 position.
         if (exe_symbols.ContainsKey("CC1K_Params")) {
            info = (SymbolInfo)exe_symbols["CC1K_Params"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(text_segment_off, 16) + addr -  Convert.ToInt32(text_segment_vma, 16);
         
            fs.Seek(file_off + 11, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.power = ReadData[0];
            comboBoxRFPower.Text = MCConfig.power.ToString();
            MoteUtilMessage.AppendText(Environment.NewLine + "RF Power: " + MCConfig.power);
         } else if (exe_symbols.ContainsKey("TOS_CC2420_TXPOWER")) {
            info = (SymbolInfo)exe_symbols["TOS_CC2420_TXPOWER"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.power = ReadData[0];
            // The power list is rebuilt before the text is set, so the value read can match an
            // item of the list for the current band.
            UpdatePowerList();
            comboBoxRFPower.Text = MCConfig.power.ToString();
            MoteUtilMessage.AppendText(Environment.NewLine + "RF Power: " + MCConfig.power);
         } else if (exe_symbols.ContainsKey("TOS_RF230_TXPOWER")) {
            info = (SymbolInfo)exe_symbols["TOS_RF230_TXPOWER"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);
         
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            ReadData = new Byte[size];
            fs.Read(ReadData, 0, size);
            MCConfig.power = ReadData[0];
            UpdatePowerList();
            comboBoxRFPower.Text = MCConfig.power.ToString();
            MoteUtilMessage.AppendText(Environment.NewLine + "RF Power: " + MCConfig.power);
         } else {
            // Default power text when the image has none of the three power symbols.
            comboBoxRFPower.Text = "31";
            MoteUtilMessage.AppendText(Environment.NewLine + "RF Power: N/A");
         }

         fs.Close();

         ScrollOutput();

         // Unless loadScanSettings is set, the values just read are replaced by the per-band
         // values updateConfig saved on an earlier run; power and channel are restored by list
         // position, not by value. A band other than these four keeps the scanned values.
         if (MCConfig.loadScanSettings == false) {
            switch (textBoxRadioBand.Text) {
            case "315":
               numMoteID.Value = MCConfig.ID315;
               numGroupID.Value = MCConfig.Group315;
               comboBoxRFPower.SelectedIndex = MCConfig.RFPower315;
               comboBox4.SelectedIndex = MCConfig.RFChannel315;
               break;
            case "433":
               numMoteID.Value = MCConfig.ID433;
               numGroupID.Value = MCConfig.Group433;
               comboBoxRFPower.SelectedIndex = MCConfig.RFPower433;
               comboBox4.SelectedIndex = MCConfig.RFChannel433;
               break;
            case "916":
               numMoteID.Value = MCConfig.ID900;
               numGroupID.Value = MCConfig.Group900;
               comboBoxRFPower.SelectedIndex = MCConfig.RFPower900;
               comboBox4.SelectedIndex = MCConfig.RFChannel900;
               break;
            case "2420":
               numMoteID.Value = MCConfig.ID2420;
               numGroupID.Value = MCConfig.Group2420;
               comboBoxRFPower.SelectedIndex = MCConfig.RFPower2420;
               comboBox4.SelectedIndex = MCConfig.RFChannel2420;
               break;
            }
         }

         // Programming is allowed only once a scan has finished; buttonFileSelect_Click disabled
         // the button when the scan began.
         buttonUISPProg.Enabled = true;
      }

      /// <summary>
      /// Copies oldFile to newFile, overwriting it, then patches the copy with the IDs, channel and
      /// power from MCConfig and the controls at the offsets in exe_symbols. Those offsets must
      /// come from scanning oldFile, which is why the golden image is scanned again before its own
      /// patch. A symbol the image lacks is skipped without a message, and only the copy is
      /// changed.
      /// </summary>
      private void updateSymbols(string oldFile, string newFile) {
         File.Copy(oldFile, newFile, true);
         
         // The copy is made for every file type, so later steps find newFile either way.
         if (!oldFile.EndsWith(".exe")) {
            MoteUtilMessage.AppendText(Environment.NewLine + "No symbols in .srec file, skipping ...");
            return;
         }

         FileStream fs = new FileStream(newFile, FileMode.Open, System.IO.FileAccess.Write);

         int addr;
         int size;
         int file_off;
         Byte[] ReadData;
         SymbolInfo info;

         if (exe_symbols.ContainsKey("TOS_LOCAL_ADDRESS")) {
            info = (SymbolInfo)exe_symbols["TOS_LOCAL_ADDRESS"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);            
            // GetBytes of the ushort NodeID yields 2 bytes; the symbol's size decides how many of
            // them are written.
            ReadData = System.BitConverter.GetBytes(MCConfig.NodeID);

            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            fs.Write(ReadData, 0, size);

            MoteUtilMessage.AppendText(Environment.NewLine + "Node ID set as " 
                                                           + MCConfig.NodeID );
         }

         if (exe_symbols.ContainsKey("TOS_AM_GROUP")) {
            info = (SymbolInfo)exe_symbols["TOS_AM_GROUP"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);            
            // The group byte is widened to short so two bytes are there to write.
            ReadData = System.BitConverter.GetBytes((short)MCConfig.GroupID);

            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            fs.Write(ReadData, 0, size);

            MoteUtilMessage.AppendText(Environment.NewLine + "Group ID set as " 
                                                           + MCConfig.GroupID);
         }
      
         if (exe_symbols.ContainsKey("TOS_CC1K_CHANNEL")) {
            info = (SymbolInfo)exe_symbols["TOS_CC1K_CHANNEL"];

            if (info != null) {
               addr = Convert.ToInt32(info.Addr, 16);
               size = Convert.ToInt32(info.Size, 16);                    
               file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);            

               // The channel number is looked up from the band text and the selected channel name,
               // then written as the low bytes of a 4-byte int in host order; for a 1-byte symbol
               // only the lowest byte goes out, so channel 5 writes 05.
               int ch = theChannelSet.Instance.getChannelNum(Convert.ToInt32(textBoxRadioBand.Text), comboBox4.Text);

               ReadData = System.BitConverter.GetBytes(ch);
               fs.Seek(file_off, System.IO.SeekOrigin.Begin);
               fs.Write(ReadData, 0, size);
               
               MoteUtilMessage.AppendText(Environment.NewLine + "CC1000 Channel set as " 
                                                              + textBoxRadioBand.Text + "MHz band " 
                                                              + comboBox4.Text + " channel");
            }
         }

         // The CC1K power byte is written at +11 in .text once for each CC1K channel entry that
         // theChannelSet reports, moving forward after each write.
         if (exe_symbols.ContainsKey("CC1K_Params")) {
            info = (SymbolInfo)exe_symbols["CC1K_Params"];

            if (info != null) {
               addr = Convert.ToInt32(info.Addr, 16);
               size = Convert.ToInt32(info.Size, 16);                    
               file_off = Convert.ToInt32(text_segment_off, 16) + addr -  Convert.ToInt32(text_segment_vma, 16);

               // Empty power text skips the write; text that is not a number from 0 to 255 makes
               // Convert.ToByte throw.
               if (comboBoxRFPower.Text != "") {
                  byte power = Convert.ToByte(comboBoxRFPower.Text);
                  ReadData = System.BitConverter.GetBytes((Int16)power);
            
                  fs.Seek(file_off + 11, System.IO.SeekOrigin.Begin);

                  for (int i = 0; i < theChannelSet.Instance.getCC1KChannelLength(); i++) {
                     fs.Write(ReadData, 0, 1);
                     fs.Seek(30, System.IO.SeekOrigin.Current); // Struct Size = 30 Bytes
                  }

                  MoteUtilMessage.AppendText(Environment.NewLine + "CC1000 TX Power set as " 
                                                                 + power.ToString());
               }
            }
         }         

         if (exe_symbols.ContainsKey("TOS_CC2420_CHANNEL")) {
            info = (SymbolInfo)exe_symbols["TOS_CC2420_CHANNEL"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);            

            int ch = theChannelSet.Instance.getChannelNum(Convert.ToInt32(textBoxRadioBand.Text), comboBox4.Text);

            ReadData = System.BitConverter.GetBytes(ch);
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            fs.Write(ReadData, 0, size);
               
            MoteUtilMessage.AppendText(Environment.NewLine + "CC2420 Channel set as " 
                                                           + textBoxRadioBand.Text + "MHz band " 
                                                           + comboBox4.Text + " channel");
         }

         if (exe_symbols.ContainsKey("TOS_RF230_CHANNEL")) {
            info = (SymbolInfo)exe_symbols["TOS_RF230_CHANNEL"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);            

            int ch = theChannelSet.Instance.getChannelNum(Convert.ToInt32(textBoxRadioBand.Text), comboBox4.Text);

            ReadData = System.BitConverter.GetBytes(ch);
            fs.Seek(file_off, System.IO.SeekOrigin.Begin);
            fs.Write(ReadData, 0, size);
               
            MoteUtilMessage.AppendText(Environment.NewLine + "RF230 Channel set as " 
                                                           + textBoxRadioBand.Text + "MHz band " 
                                                           + comboBox4.Text + " channel");
         }

         // CC2420 and RF230 power are written in the same Int16 form as CC1K power, but at the
         // plain .data offset with no +11 shift.
         if (exe_symbols.ContainsKey("TOS_CC2420_TXPOWER")) {
            info = (SymbolInfo)exe_symbols["TOS_CC2420_TXPOWER"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);

            if (comboBoxRFPower.Text != "") {
               byte power = Convert.ToByte(comboBoxRFPower.Text);
               ReadData = System.BitConverter.GetBytes((Int16)power);
            
               fs.Seek(file_off, System.IO.SeekOrigin.Begin);
               fs.Write(ReadData, 0, size);

               MoteUtilMessage.AppendText(Environment.NewLine + "CC2420 TX Power set as " 
                                                              + power.ToString());
            }
         }
      
         if (exe_symbols.ContainsKey("TOS_RF230_TXPOWER")) {
            info = (SymbolInfo)exe_symbols["TOS_RF230_TXPOWER"];
            addr = Convert.ToInt32(info.Addr, 16);
            size = Convert.ToInt32(info.Size, 16);                    
            file_off = Convert.ToInt32(segment_off, 16) + addr -  Convert.ToInt32(segment_vma, 16);

            if (comboBoxRFPower.Text != "") {
               byte power = Convert.ToByte(comboBoxRFPower.Text);
               ReadData = System.BitConverter.GetBytes((Int16)power);
            
               fs.Seek(file_off, System.IO.SeekOrigin.Begin);
               fs.Write(ReadData, 0, size);

               MoteUtilMessage.AppendText(Environment.NewLine + "RF230 TX Power set as " 
                                                              + power.ToString());
            }
         }

         fs.Close();
      }

      /// <summary>
      /// Pulls the edited control values into MCConfig before patching. The per-band fields keep
      /// the combo boxes' selected positions so readAllSymbols can restore them for the next image
      /// on that band; band "916" is stored in the ...900 fields.
      /// </summary>
      private void updateConfig() {
         MCConfig.NodeID  = (ushort)numMoteID.Value;
         MCConfig.GroupID = (byte)numGroupID.Value;

         switch (textBoxRadioBand.Text) {
         case "315":
            MCConfig.ID315 = MCConfig.NodeID;
            MCConfig.Group315 = MCConfig.GroupID;
            MCConfig.RFPower315 = comboBoxRFPower.SelectedIndex;
            MCConfig.RFChannel315 = comboBox4.SelectedIndex;
            break;
         case "433":
            MCConfig.ID433 = MCConfig.NodeID;
            MCConfig.Group433 = MCConfig.GroupID;
            MCConfig.RFPower433 = comboBoxRFPower.SelectedIndex;
            MCConfig.RFChannel433 = comboBox4.SelectedIndex;
            break;
         case "916":
            MCConfig.ID900 = MCConfig.NodeID;
            MCConfig.Group900 = MCConfig.GroupID;
            MCConfig.RFPower900 = comboBoxRFPower.SelectedIndex;
            MCConfig.RFChannel900 = comboBox4.SelectedIndex;
            break;
         case "2420":
            MCConfig.ID2420 = MCConfig.NodeID;
            MCConfig.Group2420 = MCConfig.GroupID;
            MCConfig.RFPower2420 = comboBoxRFPower.SelectedIndex;
            MCConfig.RFChannel2420 = comboBox4.SelectedIndex;
            break;
         }
         
         // An empty power text keeps the previous power value.
         if (comboBoxRFPower.Text != null && comboBoxRFPower.Text != "")
            MCConfig.power = Convert.ToByte(comboBoxRFPower.Text);

         if (textRouteUpdate.Text != "N/A" && textRouteUpdate.Text != "") {
            // Seconds become stored units: "36" gives 36000 and "1.5" gives 1500; "N/A" or an
            // empty field keeps the old value.
            MCConfig.XMeshRouteUpdate = (uint)(Convert.ToSingle(textRouteUpdate.Text) * 1000.0f);
         }
         
         // Only 0 or 2 is ever stored here; other values readAllSymbols may have read are not
         // kept.
         MCConfig.XMeshFlags = 0;
         if (checkWatch.Checked)
            MCConfig.XMeshFlags += 2;
      }

      /// <summary>
      /// Computes fuse_high and fuse_low for the next uisp fuse write. processCompleted has already
      /// advanced currentOperation when this runs, so each case names the step after the fuse
      /// write: ERASE_FOR_GOLD for the golden-image write, ERASE_FOR_APPLICATION for the
      /// application write, UPLOAD_BOOTLOADER for the bootloader write and CHECK_FINISH for the
      /// final user write.
      /// </summary>
      private void setFuse() {
         int fuseHigh = 0xd9;
         int fuseLow  = 0xff;

         // IndexOf matches both "Mica2" and "Mica2Dot", and "LP" matches every type text holding
         // those letters (LP, ELP, VLP, LPL), so all of these start from the other low fuse value.
         if (textBoxPlatform.Text.IndexOf("Mica2") >= 0 && textXMeshType.Text.IndexOf("LP") >= 0) {
            fuseLow  = 0xc4;
         }

         // The per-step bit changes apply only with OTAP enabled and a non-zero node ID; otherwise
         // every fuse write uses the starting values.
         if (MCConfig.DelugeMode != "DISABLE" && 
             MCConfig.NodeID != 0) {
            // Traced from 0xd9: clearing bits 3 and 0 gives 0xd0, setting both leaves 0xd9, bit 3
            // cleared with bit 0 set gives 0xd1, and bit 3 set with bit 0 cleared gives 0xd8.
            switch (currentOperation) {
            case LocalProgramState.SET_FUSE_FOR_USER:
            default:
               break;
            case LocalProgramState.UPLOAD_BOOTLOADER:
               fuseHigh = setBit(fuseHigh, 3, false);
               fuseHigh = setBit(fuseHigh, 0, false);
               break;
            case LocalProgramState.ERASE_FOR_GOLD:
               fuseHigh = setBit(fuseHigh, 3, true);
               fuseHigh = setBit(fuseHigh, 0, true);
               break;
            case LocalProgramState.ERASE_FOR_APPLICATION:
               fuseHigh = setBit(fuseHigh, 3, false);
               fuseHigh = setBit(fuseHigh, 0, true);
               break;
            case LocalProgramState.CHECK_FINISH:
               fuseHigh = setBit(fuseHigh, 3, true);
               fuseHigh = setBit(fuseHigh, 0, false);

               if (textBoxPlatform.Text.IndexOf("Mica2") >= 0 && textXMeshType.Text.IndexOf("LP") >= 0) {
                  fuseLow  = 0xc4;
               } else {
                  fuseLow = 0xff;
               }
               break;
            }
         }

         // OverrideFuse is applied last and wins over the per-step bits: bits 6 and 7 are cleared
         // or set together, the low fuse becomes 0xff when ExternalOn is set, and bit 0 follows
         // DisableBootSector.
         if (MCConfig.OverrideFuse) {
            if (MCConfig.JTAGFuseOn) {
               fuseHigh = setBit(fuseHigh, 6, false);
               fuseHigh = setBit(fuseHigh, 7, false);
            } else {
               fuseHigh = setBit(fuseHigh, 6, true);
               fuseHigh = setBit(fuseHigh, 7, true);
            }

            if (MCConfig.ExternalOn) {
               fuseLow = 0xff;
            } 

            if (MCConfig.DisableBootSector) {
               fuseHigh = setBit(fuseHigh, 0, true);
            } else {
               fuseHigh = setBit(fuseHigh, 0, false);
            }
         }
         
         // Formatted as lowercase hex with a prefix: 208 becomes "0xd0".
         fuse_high = "0x" + fuseHigh.ToString("x");
         fuse_low  = "0x" + fuseLow.ToString("x");     
      }

      /// <summary>
      /// Returns para with bit numBit set or cleared. Clearing masks with 0xff minus the bit, so it
      /// also drops anything above bit 7: setBit(0xd9, 3, false) is 0xd9 &amp; 0xf7 = 0xd1, and
      /// setBit(0xd0, 0, true) is 0xd1.
      /// </summary>
      private int setBit(int para, int numBit, bool setHigh) {
         int bitmask = 1;
         bitmask = bitmask << numBit;
         
         if (setHigh) {
            para = para | bitmask;
         } else {
            para = para & (0xff - bitmask);
         }

         return para;
      }

      /// <summary>
      /// Maps the selected power step to a dBm text for the listed platforms; a step missing from
      /// the tables leaves textBoxDBM as it was, other platforms are not touched, and
      /// Convert.ToByte throws on empty or non-numeric text.
      /// </summary>
      private void updatePower() {
         MCConfig.power = Convert.ToByte(comboBoxRFPower.Text);

         if (textBoxPlatform.Text == "MicaZ" || textBoxPlatform.Text == "M2100") {
            switch (MCConfig.power) {
            case 3:
               textBoxDBM.Text = "-25";
               break;
            case 7:
               textBoxDBM.Text = "-15";
               break;
            case 11:
               textBoxDBM.Text = "-10";
               break;
            case 15:
               textBoxDBM.Text = "-7";
               break;
            case 19:
               textBoxDBM.Text = "-5";
               break;
            case 23:
               textBoxDBM.Text = "-3";
               break;
            case 27:
               textBoxDBM.Text = "-1";
               break;
            case 31:
               textBoxDBM.Text = "0";
               break;  
            }
         }

         if (textBoxPlatform.Text == "M2110") {
            switch (MCConfig.power) {
            case 0:
               textBoxDBM.Text = "3.2";
               break;
            case 1:
               textBoxDBM.Text = "2.8";
               break;
            case 2:
               textBoxDBM.Text = "2.3";
               break;
            case 3:
               textBoxDBM.Text = "1.8";
               break;
            case 4:
               textBoxDBM.Text = "1.3";
               break;
            case 5:
               textBoxDBM.Text = "0.7";
               break;
            case 6:
               textBoxDBM.Text = "0.0";
               break;
            case 7:
               textBoxDBM.Text = "-1";
               break;
            case 8:
               textBoxDBM.Text = "-2";
               break;
            case 9:
               textBoxDBM.Text = "-3";
               break;
            case 10:
               textBoxDBM.Text = "-4";
               break;
            case 11:
               textBoxDBM.Text = "-5";
               break;
            case 12:
               textBoxDBM.Text = "-7";
               break;
            case 13:
               textBoxDBM.Text = "-9";
               break;
            case 14:
               textBoxDBM.Text = "-12";
               break;
            case 15:
               textBoxDBM.Text = "-17";
               break;
            }
         }
      }

      /// <summary>
      /// Moves the caret to the end of the log and scrolls to it so the newest line is in view.
      /// </summary>
      private void ScrollOutput()
      {
         // scroll it automatically
         MoteUtilMessage.SelectionStart = MoteUtilMessage.TextLength;
         MoteUtilMessage.Focus();
         MoteUtilMessage.ScrollToCaret();

      }

      ///////////////////////////////////////////////////////////////////////////////////// 
      //
      //    Display Functions
      //
      /////////////////////////////////////////////////////////////////////////////////////

      private void MoteUtilCtl_Load(object sender, System.EventArgs e) {
      }

      /// <summary>
      /// A chosen .exe starts the two-pass scan in state SCAN_FIRMWARE, which processCompleted
      /// turns into the symbol scan and then readAllSymbols. bUISPSuccess is set so the completion
      /// gate lets the scan continue. Any other file is rejected and the path cleared.
      /// </summary>
      private void buttonFileSelect_Click(object sender, System.EventArgs e) {
         if (openFileDialog1.ShowDialog() == DialogResult.OK) {
            txtUploadFile.Text = openFileDialog1.FileName;
            bUISPSuccess = true;
            prgProgram.Value = 0;

            if (txtUploadFile.Text.EndsWith(".exe")) {
               currentOperation = LocalProgramState.SCAN_FIRMWARE;
               // readAllSymbols enables the button again when the scan completes.
               buttonUISPProg.Enabled = false;
               scanSegment(txtUploadFile.Text);   
            } else {
               Utilities.PrintColorMessage(MoteUtilMessage, "Wrong file type. Please select a correct firmware.", Color.Red);
               txtUploadFile.Text = "";
            }
         }
       
      }

      private void buttonUISPProg_Click(object sender, System.EventArgs e) {
         // An empty symbol table means no scan has produced symbols for a firmware file.
         if (exe_symbols.Count == 0) {
            Utilities.PrintColorMessage(MoteUtilMessage, "Wrong firmware file. Please select a correct firmware.", Color.Red);
            return;
         }

         SettingForProg(false);
         prgProgram.Value = 0;
         exeFileName = txtUploadFile.Text;
         // Cleared so only a part line printed by this fuse read can mark the mote as reached.
         AvrUpdated = false;
         // Programming starts with a fuse read; its completion handler, ReadFuseComplete,
         // validates the input and starts the scan, patch and flash chain.
         ReadFuses();
     }

      /// <summary>
      /// Enables or disables the three start buttons together and switches the wait cursor;
      /// enabling also resets the progress bar.
      /// </summary>
      private void SettingForProg(bool enable) {
         buttonFileSelect.Enabled = enable;
         buttonUISPProg.Enabled = enable;
         btFuseRead.Enabled = enable;
         Cursor = enable ? Cursors.Default : Cursors.WaitCursor;

         if (enable == true)
            prgProgram.Value = 0;
      }

      ///////////////////////////////////////////////////////////////////////////////////// 
      //
      //    UISP related functions
      //
      /////////////////////////////////////////////////////////////////////////////////////
      
      /**
       * Flash certian uisp process
       */
      private int Flash(ProcessCaller processUISP, IMIBDevice device, string srec_file, bool isBootLoader) {
         // Builds a uisp command that writes all three fuses and uploads srec_file, erasing first
         // unless isBootLoader, and starts it on the given ProcessCaller; the caller wires its
         // events. It returns 0 as soon as the process starts, not when it finishes.
         string exe = "uisp.exe";
         string args = "";

         if (device.prog != "") {
            args += " -dprog=";
            args += device.prog;
         }

         // The serial option is added for mib510 and mib520 and the host option for mib600; prog
         // and part are added only when set.
         if (MCConfig.IB == "mib510" || MCConfig.IB == "mib520") {
            args += " -dserial=";
            args += device.serial;
         }
         if (device.part != "") {
            args += " -dpart=";
            args += device.part;
         }
         if (MCConfig.IB == "mib600") {
            args += " -dhost=";
            args += device.host;
         }

         args = args + " --wr_fuse_h=" + fuse_high + " --wr_fuse_l=" + fuse_low + " --wr_fuse_e=0xff ";
         
         if (isBootLoader) {
            args += "--upload";
         } else {
            args += "--erase --upload";
         }

         args += " if=";
         args += "\"";
         args += srec_file;
         args += "\"";

         (processUISP).FileName =  exe;
         (processUISP).Arguments = args;
         MoteUtilMessage.AppendText(Environment.NewLine + "uisp " + args);

         (processUISP).Start();

         return 0;
      }            

      /**
       * Flash firmware through xotap
       */
      private int OTAP(string imgFileName, int slot) {
         // Sends an image over the air with xotap into the given slot for MCConfig.NodeID, after
         // blocking the calling thread for two seconds. It returns -1 before starting anything
         // when MCConfig.IB is none of the three known values, and 0 once the process has started.
         // stderr lines go to the main log and stdout to the advanced box.
         Thread.Sleep(2000);
         ProcessCaller processXOTAP = new ProcessCaller(this);
         processXOTAP.StdErrReceived  += new DataReceivedHandler(writeStreamInfo);
         processXOTAP.StdOutReceived  += new DataReceivedHandler(writeHideInfo);
         processXOTAP.Completed       += new EventHandler(processCompleted);      // Handle Completion
         processXOTAP.Cancelled       += new EventHandler(processCancled);

         string exe  = "xotap.exe";
         string args = "";
         string baud = "";

         // Mica2Dot uses 19200 baud, every other platform 57600.
         if (textBoxPlatform.Text == "Mica2Dot") {
            baud = "19200";
         } else {
            baud = "57600";
         }

         // mib520 maps COM n to /dev/ttyS n and mib510 to /dev/ttyS n-1, so COM3 gives ttyS3 or
         // ttyS2. mib600 connects to localhost; processCompleted starts the xserve process before
         // the first OTAP step when mib600 is used.
         if (MCConfig.IB == "mib520") {
            args     = "-s " + baud;
            args    += " -c ";
            args    += "/dev/ttyS" + MCConfig.COMPort;
         } else if (MCConfig.IB == "mib510") {
            args     = "-s " + baud;
            args    += " -c ";
            args    += "/dev/ttyS" + (MCConfig.COMPort - 1);
         } else if (MCConfig.IB == "mib600") {
            args     = "-sf localhost:9001";
         } else {
            return -1;
         }
         // For slot 1 and node 5 the tail reads -i 1 -f "file.ihex" 5.
         args = args + " -i " + slot;
         args = args + " -f \"" + imgFileName + "\"";
         args = args + " " + MCConfig.NodeID ;

         processXOTAP.FileName =  exe;
         processXOTAP.Arguments = args;
         MoteUtilMessage.AppendText(Environment.NewLine + Environment.NewLine + "xotap " + args);

         curProcessCaller = processXOTAP;
         
         processXOTAP.Start();       

         return 0;
      }

      /**
       * Synchronized function to process UISP.exe for flashing firmware
       * This function allows the main MoteConifg to receive information from StreamReader
       */
      private void processUisp(string fileName) { 
         // Uploads fileName with uisp --upload, with no fuse write or erase, through the device
         // MCConfig.IB selects, after a two-second pause. Completion returns to processCompleted,
         // which runs the step already stored in currentOperation.
         Thread.Sleep(2000);

         // mib510 always maps COM n to /dev/ttyS n-1 here, and that serial value is also used when
         // IB is mib520; for mib600 the host and Port1 are added instead.
         mib510.serial = "/dev/ttyS" + (MCConfig.COMPort - 1);
         progDevice = mib510;
         progDevice.prog = theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB;
         if ( MCConfig.IB == "mib600") {
            mib600.host = MCConfig.HOST;
            mib600.port = MCConfig.Port1;
            progDevice =mib600;
         }

         MoteUtilMessage.AppendText(Environment.NewLine + Environment.NewLine + "installing binary using " + MCConfig.IB);
         ProcessCaller processUISP = new ProcessCaller(this);
         processUISP.StdErrReceived  += new DataReceivedHandler(writeHideInfo);
         processUISP.StdOutReceived  += new DataReceivedHandler(writeHideInfo);
         processUISP.Completed       += new EventHandler(processCompleted);      // Handle Completion
         processUISP.Cancelled       += new EventHandler(processCancled);

         string exe = "uisp.exe";
         string args = "";

         if (progDevice.prog != "") {
            args += " -dprog=";
            args += progDevice.prog;
         }

         if (MCConfig.IB == "mib510" || MCConfig.IB == "mib520") {
            args += " -dserial=";
            args += progDevice.serial;
         }
         if (progDevice.part != "") {
            args += " -dpart=";
            args += progDevice.part;
         }
         if (MCConfig.IB == "mib600") {
            args += " -dhost=";
            args += progDevice.host;
            args += " -dport=";
            args += progDevice.port;
         }

         args = args + " --upload if=\"" + fileName + "\""; 

         processUISP.FileName =  exe;
         processUISP.Arguments = args;
         MoteUtilMessage.AppendText(Environment.NewLine + "uisp " + args);

         curProcessCaller = processUISP;

         processUISP.Start();
      }

      /**
       * Synchronized function to process UISP.exe for flashing fuses
       * This function allows the main MoteConifg to receive information from StreamReader
       */
      private void processFuse() { 
         // Writes fuses only. setFuse runs first to compute fuse_high for the current step, while
         // the low fuse follows its own rule below, so the fuse_low that setFuse computes is not
         // what gets sent.
         Thread.Sleep(2000);

         setFuse();

         mib510.serial = "/dev/ttyS" + (MCConfig.COMPort - 1);
         progDevice = mib510;
         progDevice.prog = theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB;
         if ( MCConfig.IB == "mib600") {
            mib600.host = MCConfig.HOST;
            mib600.port = MCConfig.Port1;
             progDevice = mib600;
            }

         MoteUtilMessage.AppendText(Environment.NewLine + Environment.NewLine + "Setting fuse using " + MCConfig.IB);
         ProcessCaller processUISP = new ProcessCaller(this);
         processUISP.StdErrReceived  += new DataReceivedHandler(writeHideInfo);
         processUISP.StdOutReceived  += new DataReceivedHandler(writeHideInfo);
         processUISP.Completed       += new EventHandler(processCompleted);      // Handle Completion
         processUISP.Cancelled       += new EventHandler(processCancled);

         string exe = "uisp.exe";
         string args = "";

         if (progDevice.prog != "") {
            args += " -dprog=";
            args += progDevice.prog;
         }

         if (MCConfig.IB == "mib510" || MCConfig.IB == "mib520") {
            args += " -dserial=";
            args += progDevice.serial;
         }
         if (progDevice.part != "") {
            args += " -dpart=";
            args += progDevice.part;
         }
         if (MCConfig.IB == "mib600") {
            args += " -dhost=";
            args += progDevice.host;
            args += " -dport=";
            args += progDevice.port;
         }

         // && binds tighter than ||, so this reads (OverrideFuse and ExternalOn) or a base image,
         // and either case writes low fuse 0xff. Otherwise Mica2 and Mica2Dot LP types write 0xc4,
         // and all other images write only the high fuse.
         if (MCConfig.OverrideFuse && MCConfig.ExternalOn || MCConfig.TosBase == 1) {
            args = args + " --wr_fuse_h=" + fuse_high + " --wr_fuse_l=0xff";
         } else if (textBoxPlatform.Text.IndexOf("Mica2") >= 0 && textXMeshType.Text.IndexOf("LP") >= 0) {
            args = args + " --wr_fuse_h=" + fuse_high + " --wr_fuse_l=0xc4";
         } else {
            args = args + " --wr_fuse_h=" + fuse_high;
         }
          
         processUISP.FileName =  exe;
         processUISP.Arguments = args;
         MoteUtilMessage.AppendText(Environment.NewLine + "uisp " + args);

         curProcessCaller = processUISP;

         processUISP.Start();
      }

      private void processErase() { 
         // Runs uisp --erase with the same device options as processUisp; the erase is its own
         // step between the fuse write and the upload.
         Thread.Sleep(2000);

         mib510.serial = "/dev/ttyS" + (MCConfig.COMPort - 1);
         progDevice = mib510;
         progDevice.prog = theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB;
         if ( MCConfig.IB == "mib600") {
            mib600.host = MCConfig.HOST;
            mib600.port = MCConfig.Port1;
            progDevice =mib600;
         }

         MoteUtilMessage.AppendText(Environment.NewLine + Environment.NewLine + "Erasing binary using " + MCConfig.IB);
         ProcessCaller processUISP = new ProcessCaller(this);
         processUISP.StdErrReceived  += new DataReceivedHandler(writeHideInfo);
         processUISP.StdOutReceived  += new DataReceivedHandler(writeHideInfo);
         processUISP.Completed       += new EventHandler(processCompleted);      // Handle Completion
         processUISP.Cancelled       += new EventHandler(processCancled);

         string exe = "uisp.exe";
         string args = "";

         if (progDevice.prog != "") {
            args += " -dprog=";
            args += progDevice.prog;
         }

         if (MCConfig.IB == "mib510" || MCConfig.IB == "mib520") {
            args += " -dserial=";
            args += progDevice.serial;
         }
         if (progDevice.part != "") {
            args += " -dpart=";
            args += progDevice.part;
         }
         if (MCConfig.IB == "mib600") {
            args += " -dhost=";
            args += progDevice.host;
            args += " -dport=";
            args += progDevice.port;
         }

         args += " --erase";

         processUISP.FileName =  exe;
         processUISP.Arguments = args;
         MoteUtilMessage.AppendText(Environment.NewLine + "uisp " + args);

         curProcessCaller = processUISP;

         processUISP.Start();       
      }

      /// <summary>
      /// Converts source into target in the given avr-objcopy format, "srec" or "ihex" in this
      /// file; tool output goes to the main log through writeStreamInfo, and completion continues
      /// the chain.
      /// </summary>
      private void processObjcopy(string source, string target, string format) {            
         MoteUtilMessage.AppendText(Environment.NewLine);
         MoteUtilMessage.AppendText(Environment.NewLine + "Converting " + source + " to " + target);
      
         ProcessCaller p = new ProcessCaller(this);
         p.FileName = "avr-objcopy";
         p.Arguments = "--output-target=" + format + " \"" + source + "\" \"" + target + "\"";
         p.StdErrReceived  += new DataReceivedHandler(writeStreamInfo);
         p.StdOutReceived  += new DataReceivedHandler(writeStreamInfo);
         p.Completed       += new EventHandler(processCompleted);      // Handle Completion
         p.Cancelled       += new EventHandler(processCancled);
         curProcessCaller = p;

         p.Start();       
      }

      /// <summary>
      /// Shared end handler for cancellation and for the stand-alone fuse read: returns the chain
      /// to idle, enables the buttons again and logs that the operation ended.
      /// </summary>
      private void processCancled(object sender, EventArgs e) {
         currentOperation = (LocalProgramState)0;
         SettingForProg(true);
         MoteUtilMessage.AppendText(Environment.NewLine + "Operation exits.\n");
         ScrollOutput();
      }

      private void ReadFuseComplete(object sender, System.EventArgs e) {
         // Completion of the fuse read started by the Program button. Without a part line from
         // ParseUispProcess the mote counts as unreachable and the chain does not start.
         if (AvrUpdated == false)
         {
            Utilities.PrintColorMessage(MoteUtilMessage, "Can not connect to Mote correctly. Please check your Mote.", Color.Red);
            return;
         }
         AvrUpdated = true;

         // On a validation failure the buttons come back and nothing else runs; Validity decides
         // the rules and reports them.
         if (Validity.ValidateBeforeProg(MCConfig, (int)numMoteID.Value, (int)numGroupID.Value, exeFileName) == false ) {
            SettingForProg(true);
            return;
         }

         // The platform text is checked against the AVR part just read from the mote.
         if (Validity.ValidataPlatform(textBoxPlatform.Text, avr) == false) {
            SettingForProg(true);
            return;
         }
         
         // After this, it's OTAP Program
         prgProgram.PerformStep();
         // Golden image by platform and band: Mica2 and Mica2Dot use the 916 image for any band
         // other than 315 and 433, and an unknown platform gets the Mica2 916 image.
         switch (textBoxPlatform.Text) {
            case "Mica2":
            if (textBoxRadioBand.Text == "315") {
               goldenimgName = "\\GoldenImage\\OtapGold_mica2_315.exe";
            } else if (textBoxRadioBand.Text == "433") {
               goldenimgName = "\\GoldenImage\\OtapGold_mica2_433.exe";
            } else {
               goldenimgName = "\\GoldenImage\\OtapGold_mica2_916.exe";
            }
            break;

            case "Mica2Dot":
            if (textBoxRadioBand.Text == "315") {
               goldenimgName = "\\GoldenImage\\OtapGold_mica2dot_315.exe";
            } else if (textBoxRadioBand.Text == "433") {
               goldenimgName = "\\GoldenImage\\OtapGold_mica2dot_433.exe";
            } else {
               goldenimgName = "\\GoldenImage\\OtapGold_mica2dot_916.exe";
            }
            break;

            case "M9100":
            goldenimgName = "\\GoldenImage\\OtapGold_m9100_916.exe";
            break;

         case "MicaZ":
            goldenimgName = "\\GoldenImage\\OtapGold_micaz.exe";
            break;

            case "M2110":
            goldenimgName = "\\GoldenImage\\OtapGold_m2110.exe";
            break;
         case "M2100":
            goldenimgName = "\\GoldenImage\\OtapGold_m2100.exe";
            break;

         default:
            goldenimgName = "\\GoldenImage\\OtapGold_mica2_916.exe";
            break;
         }
         // avr-objdump and avr-objcopy are given this path too, so it takes the system's separator.
         goldenimgName = goldenimgName.Replace('\\', Path.DirectorySeparatorChar);

         // Output names are appended to the full input path, so they land next to the selected
         // .exe.
         outExeFileName = exeFileName + ".out";
         srecFileName = outExeFileName + ".srec";
         ihexFileName = outExeFileName + ".ihex";
         // The edited values have to reach MCConfig before the PATCH_APPLICATION step writes them
         // into the copy.
         updateConfig();

         prgProgram.PerformStep();         
         bUISPSuccess = true;
         
         // The application is scanned again because the last scan may have been of another file;
         // processCompleted continues from SCAN_APPLICATION.
         currentOperation = LocalProgramState.SCAN_APPLICATION;
         scanSegment(exeFileName);
      }

      /// <summary>
      /// Single completion handler for every tool in the chain, each call adding one step to the
      /// progress bar. The switch runs the step the previous handler stored, stores the one after
      /// it and starts the tool for this step, so each case's assignment names what happens when
      /// the tool it launches exits.
      /// </summary>
      private void processCompleted(object sender, EventArgs e) {
         prgProgram.PerformStep();
         String text;

         if (bUISPSuccess == false) {
            text = "UISP proccess Failed. Please Check Your Cable and Gateway.";
            Utilities.PrintColorMessage(MoteUtilMessage, text, Color.Red);
            // A failed step leaves the chain idle, so no further tool is started.
            currentOperation = 0;
            SettingForProg(true);
            return;
         }

         switch (currentOperation) {
         // End of the file-selection scan: the chain stops here with the progress bar full and
         // currentOperation left unchanged.
         case LocalProgramState.READ_FIRMWARE_SYMBOL: {
               if (exe_symbols.Count == 0) {
                  Utilities.PrintColorMessage(MoteUtilMessage, "Wrong firmware file. Please select a correct firmware.", Color.Red);
               } else {
                  readAllSymbols();
               }
               prgProgram.Value = 20;
               break;
            }

         case LocalProgramState.SCAN_FIRMWARE: {
               currentOperation = LocalProgramState.READ_FIRMWARE_SYMBOL;
               scanOffset(txtUploadFile.Text);
               break;
            }
         case LocalProgramState.SCAN_APPLICATION: {
               currentOperation = LocalProgramState.PATCH_APPLICATION;
               scanOffset(exeFileName);
               break;
            }

         case LocalProgramState.PATCH_APPLICATION: {
               // A base-station image is forced to node 0 and skips the ihex conversion and every
               // golden-image and OTAP step: after the srec conversion it goes straight to the
               // application fuse write.
               if ( MCConfig.TosBase==1 ) {
                  if ( MCConfig.NodeID!=0 ) {
                     MessageBox.Show("MoteConfig has set the Mote ID to 0. This is a requirement for the xmeshbase firmware.");
                  }
                  MCConfig.NodeID = 0;
                  numMoteID.Value = 0;
                  currentOperation = LocalProgramState.SET_FUSE_FOR_APPLICATION;
                  MoteUtilMessage.AppendText(Environment.NewLine + "XMesh Base Detected." );                 
                  updateSymbols( exeFileName, outExeFileName );                  
                  processObjcopy(outExeFileName, srecFileName, "srec");
               } else {
                  // A non-base image at node 0 asks the user, and answering No moves it to node 1;
                  // the choice is applied before updateSymbols writes the ID.
                  if ( MCConfig.NodeID==0 ) {
                     if (MessageBox.Show( "You are trying to burn a non-base firmware to a node ID of 0. \n"+
                        "Click YES to continue.\n"+
                        "Click NO to change the Node ID to 1.","Warning",MessageBoxButtons.YesNo) == DialogResult.No )
                     {
                        MCConfig.NodeID = 1;
                        numMoteID.Value = 1;
                     } else {
                        MCConfig.NodeID = 0;
                        numMoteID.Value = 0;
                     } // if msgbox
                  } // if nodeID
                  currentOperation = LocalProgramState.CONVERT_APPLICATION_IHEX;
                  updateSymbols( exeFileName, outExeFileName );                  
                  processObjcopy(outExeFileName, srecFileName, "srec");
               } // end if bsetter
               break;
            }
         case LocalProgramState.CONVERT_APPLICATION_IHEX: {

               // With OTAP enabled the chain goes on with the golden image: scan, patch, convert,
               // flash it by cable, then send both images over the air before flashing the
               // application again. With OTAP disabled the application goes straight to the fuse
               // write.
               if (MCConfig.DelugeMode != "DISABLE") {
                  currentOperation = LocalProgramState.SCAN_GOLD_SEGMENT;
               } else {
                  currentOperation = LocalProgramState.SET_FUSE_FOR_APPLICATION;
               }

               processObjcopy(outExeFileName, ihexFileName, "ihex");
               break;
            }
         // The golden image needs its own segment and symbol scans because updateSymbols maps
         // offsets through whatever was scanned last.
         case LocalProgramState.SCAN_GOLD_SEGMENT: {
               currentOperation = LocalProgramState.SCAN_GOLD_OFFSET;
               scanSegment(WorkingDir + goldenimgName);
               break;
            }
         case LocalProgramState.SCAN_GOLD_OFFSET: {
               currentOperation = LocalProgramState.CONVERT_GOLD_SREC;
               scanOffset(WorkingDir + goldenimgName);
               break;
            }
         case LocalProgramState.CONVERT_GOLD_SREC: {
               currentOperation = LocalProgramState.CONVERT_GOLD_IHEX;
               updateSymbols(WorkingDir + goldenimgName, WorkingDir + goldenimgName + ".out");
               processObjcopy(WorkingDir + goldenimgName + ".out", WorkingDir + goldenimgName + ".srec", "srec");
               break;
            }
         case LocalProgramState.CONVERT_GOLD_IHEX: {
               currentOperation = LocalProgramState.SET_FUSE_FOR_GOLD;
               processObjcopy(WorkingDir + goldenimgName + ".out", WorkingDir + goldenimgName + ".ihex", "ihex");
               break;
            }
         case LocalProgramState.SET_FUSE_FOR_GOLD: {
               currentOperation = LocalProgramState.ERASE_FOR_GOLD;
               processFuse();
               break;
            }
         case LocalProgramState.ERASE_FOR_GOLD: {
               currentOperation = LocalProgramState.UPLOAD_GOLD;
               processErase();
               break;
            }
         case LocalProgramState.UPLOAD_GOLD: {
               currentOperation = LocalProgramState.OTAP_SLOT0_GOLD;
               processUisp(WorkingDir + goldenimgName + ".srec");
               break;
            }
         // The golden image goes to slot 0 and the application to slot 1, both over the air.
         case LocalProgramState.OTAP_SLOT0_GOLD: {
               currentOperation = LocalProgramState.OTAP_SLOT1_APPLICATION;
               if (MCConfig.IB == "mib600") {
                  startXServe2();
               }
               OTAP(WorkingDir + goldenimgName + ".ihex", 0);
               break;
            }

         case LocalProgramState.OTAP_SLOT1_APPLICATION: {
               currentOperation = LocalProgramState.SET_FUSE_FOR_APPLICATION;
               OTAP(ihexFileName, 1);
               break;
            }
         // For mib600 the xserve process started before OTAP is shut down here; any exception from
         // that is swallowed so the fuse write still runs.
         case LocalProgramState.SET_FUSE_FOR_APPLICATION: {
               currentOperation = LocalProgramState.ERASE_FOR_APPLICATION;
               if (MCConfig.IB == "mib600") {
                  try{
                     closeXServe2();
                  }catch(Exception){}
               }
               processFuse();
               break;
            }
         case LocalProgramState.ERASE_FOR_APPLICATION: {
               currentOperation = LocalProgramState.UPLOAD_APPLICATION;
               processErase();
               break;
            }
         case LocalProgramState.UPLOAD_APPLICATION: {
               // The bootloader steps run only with OTAP enabled on a non-base image; otherwise
               // the application upload is the last tool before CHECK_FINISH.
               if (MCConfig.DelugeMode != "DISABLE" && MCConfig.TosBase != 1)  {
                  currentOperation = LocalProgramState.SET_FUSE_FOR_BOOTLOADER;
               } else {
                  currentOperation = LocalProgramState.CHECK_FINISH;
               }
               processUisp(srecFileName);
               break;
            }
         case LocalProgramState.SET_FUSE_FOR_BOOTLOADER: {
               currentOperation = LocalProgramState.UPLOAD_BOOTLOADER;
               processFuse();
               break;
            }
         case LocalProgramState.UPLOAD_BOOTLOADER: {
               currentOperation = LocalProgramState.SET_FUSE_FOR_USER;
               
               MoteUtilMessage.AppendText(Environment.NewLine + "installing  bootloader using " + MCConfig.IB);
               
               // Bootloader file by platform under WorkingDir, the Mica2 file for an unknown
               // platform.
               switch ( textBoxPlatform.Text ){
               case "Mica2":
                  text =  "\\TOSBootLoader\\bl_mica2.srec";
                  break;
               case "M9100":
                  text = "\\TOSBootLoader\\bl_m9100.srec";
                  break;
               case "Mica2Dot":
                  text = "\\TOSBootLoader\\bl_mica2dot.srec";
                  break;
               case "MicaZ":
                  text = "\\TOSBootLoader\\bl_micaz.srec";
                  break;
               case "M2100":
                  text = "\\TOSBootLoader\\bl_m2100.srec";
                  break;
               case "M2110":
                  text = "\\TOSBootLoader\\bl_m2110.srec";
                  break;
               default:
                  text = "\\TOSBootLoader\\bl_mica2.srec";
                  break;
               }
               
               processUisp(WorkingDir +text);
               break;
            }
         case LocalProgramState.SET_FUSE_FOR_USER: {
               currentOperation = LocalProgramState.CHECK_FINISH;
               processFuse();
               break;
            }
         // With Auto Inc checked the next mote gets the next node ID, wrapping at the top: 100
         // becomes 101 and 65534 becomes 0.
         case LocalProgramState.CHECK_FINISH: {
               prgProgram.Value = 20;
               
               if (checkBox2.Checked) {
                  if (MCConfig.NodeID >= 65534) {
                     MCConfig.NodeID = 0;
                  } else {
                     MCConfig.NodeID++;
                  }
                  numMoteID.Value = MCConfig.NodeID;
               }
               
               if (bUISPSuccess) {
                  MoteUtilMessage.AppendText(Environment.NewLine + "Uploading SUCCESSFUL!");
               } else {

                  MoteUtilMessage.AppendText(Environment.NewLine + "Uploading FAILED!");
               }
               SettingForProg(true);
               // Back to idle, so a later completion event matches no case.
               currentOperation = 0;
               break;
            }
         }

         ScrollOutput();
      }

      /// <summary>
      /// Output handler for tools whose lines should show in the main log; two warning prefixes go
      /// to the advanced box instead, and empty lines are dropped.
      /// </summary>
      private void writeStreamInfo(Object sender, DataReceivedEventArgs e) {
         string text;
         text = e.Text;
         if (text.StartsWith("WARNING: Minimum throttle ") || text.StartsWith("*ERR*:Serial-Port")) {
            theMainForm.Instance.advBox.richTextBox1.AppendText(Environment.NewLine + text);
         } else {
            if (text != "") { 
               MoteUtilMessage.AppendText(Environment.NewLine + text);
            }
         }

         // Success text counts only in the CHECK_FINISH step: a fuse line, or an upload line when
         // that upload is the final tool (OTAP disabled or a base image).
         if ((text.StartsWith("Fuse Extended Byte set to") && currentOperation == LocalProgramState.CHECK_FINISH) ||
            (text.StartsWith("Uploading: flash") &&
            (MCConfig.DelugeMode == "DISABLE" || MCConfig.TosBase == 1) && currentOperation == LocalProgramState.CHECK_FINISH)) {
            bUISPSuccess = true;
         }

         // Known failure text clears bUISPSuccess so the next processCompleted reports failure and
         // stops. currentOperation is also raised by one, which for the negative states gives the
         // value of the step before it, e.g. ERASE_FOR_GOLD (-9) becomes SET_FUSE_FOR_GOLD (-8).
         if (text.StartsWith("Failed to enter programming mode") ||
             text.StartsWith("An error has occurred") ||
             text.StartsWith("Programmer is not responding")) {
            currentOperation++;
            bUISPSuccess = false;
         }
      }

      /// <summary>
      /// Watches fuse-read output for the part line: a line starting "Atmel AVR ATmega" that holds
      /// "1281" sets avr to "1281", any other such line "128"; it also sets the programmer's part
      /// name and marks the mote as reached.
      /// </summary>
      private void ParseUispProcess(Object sender, DataReceivedEventArgs e) {
         string text;
         text = e.Text;
         if (text.StartsWith("Atmel AVR ATmega")) {
            if (text.IndexOf("1281") > 0) {
               avr = "1281";
               progDevice.part = "ATMega1281";
            } else {
               avr = "128";
               progDevice.part = "ATMega128";
            }
            AvrUpdated = true;
         }
      }

      private void findDataSection(Object sender, DataReceivedEventArgs e) {
         string text;

         text = e.Text;
         string regExp;

         // For the header line shown in scanSegment the pattern skips index, name and size and
         // captures vma 00800100, lma 00000d7e and off 00002062. Lines for other sections match
         // neither pattern and are ignored.
         regExp = @"^\s*\d+\s+\.data\s+\S+\s+(?<vma>\S+)\s+(?<lma>\S+)\s+(?<off>\S+)";
         Match m = Regex.Match( text, regExp, RegexOptions.Compiled | RegexOptions.IgnoreCase );
         if ( m.Success ) {
            segment_vma = m.Result( "${vma}" );
            segment_lma = m.Result( "${lma}" );
            segment_off = m.Result( "${off}" );
         }

         // Same columns for .text, whose values are used only for CC1K_Params.
         regExp = @"^\s*\d+\s+\.text\s+\S+\s+(?<vma>\S+)\s+(?<lma>\S+)\s+(?<off>\S+)";
         m = Regex.Match( text, regExp, RegexOptions.Compiled | RegexOptions.IgnoreCase );
         if ( m.Success ) {
            text_segment_vma = m.Result( "${vma}" );
            text_segment_lma = m.Result( "${lma}" );
            text_segment_off = m.Result( "${off}" );
         }
      }

      /// <summary>
      /// Parses avr-objdump -t lines into exe_symbols for .data and .text symbols. A line such as
      /// "00800104 g O .data 00000002 TOS_LOCAL_ADDRESS" gives key TOS_LOCAL_ADDRESS, address
      /// 00800104 and size 00000002; a line with a different number of columns before the section
      /// name does not match.
      /// </summary>
      private void buidDataHashTbl (Object sender, DataReceivedEventArgs e) {
         string text;
         text = e.Text;
         string regExp;

         regExp = @"^(?<addr>\S+)\s+\S+\s+\S+\s+\.data\s+(?<size>\S+)\s+(?<var>\S+)\s*$";
         Match m = Regex.Match(text, regExp, RegexOptions.Compiled | RegexOptions.IgnoreCase);
         if (m.Success) {
            // A name seen again replaces the earlier entry rather than making Hashtable.Add throw
            // on the duplicate key.
            if (exe_symbols.ContainsKey(m.Result("${var}"))) {
               exe_symbols.Remove(m.Result("${var}"));
            }
            exe_symbols.Add(m.Result("${var}"), new SymbolInfo(m.Result("${addr}"), m.Result("${size}")));
         }

         regExp = @"^(?<addr>\S+)\s+\S+\s+\S+\s+\.text\s+(?<size>\S+)\s+(?<var>\S+)\s*$";
         m = Regex.Match(text, regExp, RegexOptions.Compiled | RegexOptions.IgnoreCase);
         if (m.Success) {
            if (exe_symbols.ContainsKey(m.Result("${var}"))) {
               exe_symbols.Remove(m.Result("${var}"));
            }
            exe_symbols.Add(m.Result("${var}"), new SymbolInfo(m.Result("${addr}"), m.Result("${size}")));
         }
      }

      /**
       * Receive stream from UISP.exe 
       */
      private void writeHideInfo(Object sender, DataReceivedEventArgs e) {
         // Like writeStreamInfo, but every non-empty line goes to the advanced box only, keeping
         // uisp and xotap detail out of the main log; it also treats lines starting with "Error"
         // or "Probably the AVR MCU is not" as failures.
         string text;
         text = e.Text;

         if (text.StartsWith("WARNING: Minimum throttle ") || text.StartsWith("*ERR*:Serial-Port")) {
            theMainForm.Instance.advBox.richTextBox1.AppendText(Environment.NewLine + text);
         } else {
            if (text != "") { 
               theMainForm.Instance.advBox.richTextBox1.AppendText(Environment.NewLine + text);
            }
         }

         if ((text.StartsWith("Fuse Extended Byte set to") && currentOperation == LocalProgramState.CHECK_FINISH) ||
            (text.StartsWith("Uploading: flash") &&
            (MCConfig.DelugeMode == "DISABLE" || MCConfig.TosBase == 1) && currentOperation == LocalProgramState.CHECK_FINISH)) {
            bUISPSuccess = true;
         }

         if (text.StartsWith("Failed to enter programming mode") ||
             text.StartsWith("An error has occurred") ||
             text.StartsWith("Programmer is not responding") ||
             text.StartsWith("Error") || 
             text.StartsWith("Probably the AVR MCU is not")) {
            currentOperation++;
            bUISPSuccess = false;
         }
      }

      private void numMoteID_Leave(object sender, System.EventArgs e)
      {
         // A base-station image keeps node ID 0 whatever the user entered.
         if (MCConfig.TosBase == 1)
         {
            numMoteID.Value = 0;
         }
      }

      /// <summary>
      /// Platform codes held in the image's TOS_PLATFORM byte, numbered from 1; readAllSymbols
      /// matches them and also relies on their order in the test against PLATFORM_M9100.
      /// </summary>
      private enum PLATFORM {
         PLATFORM_MICA2 = 1,
         PLATFORM_MICA2DOT,
         PLATFORM_MICAZ,
         PLATFORM_MICA3,
         PLATFORM_M9100,
         PLATFORM_M2100,
         PLATFORM_M2110,
      };

      ///////////////////////////////////////////////////////////////////////////////////// 
      //
      //    XServe Functions
      //
      ///////////////////////////////////////////////////////////////////////////////////// 

      private void closeXServe2() {
         // Connects to the local xserve on port 9003, sends a 4-byte packet followed by an XML-RPC
         // shutdown call as raw bytes, then waits one second. An exception from connecting is
         // swallowed, and SendData still runs after it.
         XSocketOld xsOld = new XSocketOld();
         byte[] pkt1 = new byte[4] { 0x74, 0x00, 0x00, 0x00 };
         string xmlrpc = 
"<?xml version=\"1.0\" encoding=\"UTF-8\"?> <methodCall> <methodName>xserve.shutdown</methodName> <params/> </methodCall>";
         byte[] pkt2 = new Byte[xmlrpc.Length];
         // Each character becomes one byte; the message is plain ASCII, so Convert.ToByte stays in
         // range.
         for (int i = 0; i < xmlrpc.Length; i++) {
            pkt2[i] = Convert.ToByte(xmlrpc[i]);
         }
         
         try {
            xsOld.Connect2Xserv("127.0.0.1", 9003);
         } catch (Exception) {

         }
         xsOld.SendData(pkt1);
         xsOld.SendData(pkt2);
         Thread.Sleep(1000);
      }

      private void startXServe2() {
         // Starts xserve from WorkingDir\xserve2\bin, linked to the mote over the network for
         // mib600 (HOST:Port2) or over a serial port otherwise, then blocks three seconds before
         // returning. The process is kept in xs, but it is stopped later through closeXServe2.
         xs = new ProcessCaller(this);
         xs.FileName = theMainForm.Instance.ctrlMoteConfig1.WorkingDir + "\\xserve2\\bin\\xserve.exe";
         if (theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB == "mib600") {
            xs.Arguments = "-i=" + theMainForm.Instance.ctrlMoteConfig1.MCConfig.HOST +
                           ":" + theMainForm.Instance.ctrlMoteConfig1.MCConfig.Port2;
         } else {
            // Serial mapping matches OTAP: mib520 uses COM n as ttyS n, every other interface ttyS
            // n-1, with MCConfig.mibBaud as the rate.
            xs.Arguments = "-s=/dev/ttyS";
            if (theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB == "mib520") {
               xs.Arguments += theMainForm.Instance.ctrlMoteConfig1.MCConfig.COMPort;
            } else {
               xs.Arguments += (theMainForm.Instance.ctrlMoteConfig1.MCConfig.COMPort - 1);
            }
            xs.Arguments += " -baud=" + theMainForm.Instance.ctrlMoteConfig1.MCConfig.mibBaud;
         }
         xs.Arguments += " -nomonitor";
         xs.WorkingDirectory = theMainForm.Instance.ctrlMoteConfig1.WorkingDir + "\\xserve2\\bin\\";
         xs.Start();

         Thread.Sleep(3000);
      }

      /// <summary>
      /// Handle of the xserve process started for mib600 OTAP.
      /// </summary>
      ProcessCaller xs;

      private void btnClear_Click(object sender, System.EventArgs e) {
         MoteUtilMessage.Clear();
      }

      private void btnOpenAdv_Click(object sender, System.EventArgs e) {
         // Opens the advanced box only when the main form reports it closed, and records it as
         // open.
         if (theMainForm.Instance.GetMenuStatus("AdvBox") == false) {
            theMainForm.Instance.advBox.Show();
            theMainForm.Instance.setMenuAdvBox(true);
         }
      }

      /// <summary>
      /// Rebuilds the channel list for the band in textBoxRadioBand, the same work as
      /// textBoxRadioBand_TextChanged but without refreshing the power list, and selects
      /// MCConfig.freq as a list position, falling back to the first entry when that position is
      /// past the end or the selection throws.
      /// </summary>
      private void comboBoxRadioBand_SelectedIndexChanged(object sender, System.EventArgs e) {
         comboBox4.Items.Clear();

         int band = System.Convert.ToInt32(textBoxRadioBand.Text);

         for (int i = 0; i < theChannelSet.Instance.getLength(); i++) {
            if (band == theChannelSet.Instance.getBand(i))
               comboBox4.Items.Add(theChannelSet.Instance.getChannelName(i));
         }

         try {
            if (MCConfig.freq >= comboBox4.Items.Count)
               comboBox4.SelectedIndex = 0;
            else
               comboBox4.SelectedIndex = MCConfig.freq;
         } catch (Exception) {
            comboBox4.SelectedIndex = 0;
         }

         // Shows the frequency for the band and the selected channel name.
         textUISPActualFreq.Text = theChannelSet.Instance.getFreq(Convert.ToInt32(textBoxRadioBand.Text), comboBox4.Text).ToString();
      }

      private void comboBox4_SelectedIndexChanged(object sender, System.EventArgs e) {
         // Stores the selected list position in MCConfig.freq; comboBox4 is sorted, so it is a
         // position in name order, and it replaces the channel number readAllSymbols read whenever
         // the selection changes.
         MCConfig.freq = comboBox4.SelectedIndex;
         textUISPActualFreq.Text = theChannelSet.Instance.getFreq(Convert.ToInt32(textBoxRadioBand.Text), comboBox4.Text).ToString();
      }

      private void comboUART1_SelectedIndexChanged(object sender, System.EventArgs e) {
      }

      private void checkBox3_CheckedChanged(object sender, System.EventArgs e) {
         try {
            // Parsing the value as a ushort checks its range before the display base changes; on
            // overflow a message is shown and Hexadecimal is left as it was.
            numMoteID.Value = ushort.Parse(numMoteID.Value.ToString());
         } catch (System.OverflowException) {
            MessageBox.Show("The mote ID is too large!", "Error");
            return;
         }

         if (checkBox3.Checked == true) {
            numMoteID.Hexadecimal = true;
         } else {
            numMoteID.Hexadecimal = false;
         }        
      }

      private void checkBox4_CheckedChanged(object sender, System.EventArgs e) {
         try {
            // Same check for the group ID against the byte range 0 to 255.
            numGroupID.Value = byte.Parse(numGroupID.Value.ToString());
         } catch (System.OverflowException) {
            MessageBox.Show("The Group ID is too large!", "Error");
            return;
         }

         if (checkBox4.Checked == true) {
            numGroupID.Hexadecimal = true;
         } else {
            numGroupID.Hexadecimal = false;
         }
      }

      private void UISPCancel_Click(object sender, System.EventArgs e) {
         try {
            // Stops the running tool and waits for it; when no process has been started
            // curProcessCaller is null and the exception is caught to log a message. Either way
            // the buttons come back and the chain goes idle.
            curProcessCaller.CancelAndWait();
         } catch (System.Exception) {
            MoteUtilMessage.AppendText(Environment.NewLine + "No UISP in progress.");
            ScrollOutput();
         }

         SettingForProg(true);
         currentOperation = 0;
      }

      private void label4_Click(object sender, System.EventArgs e) {
      }

      private void checkBoxOTAPEnable_CheckedChanged(object sender, System.EventArgs e) {
         // DelugeMode follows the box as "ENABLE" or "DISABLE"; processCompleted and setFuse only
         // ever compare it with "DISABLE".
         if (checkBoxOTAPEnable.Checked) {
            MCConfig.DelugeMode = "ENABLE";
         } else {
            MCConfig.DelugeMode = "DISABLE";
         }
      }

      private void comboBoxPlatform_SelectedIndexChanged(object sender, System.EventArgs e) {
         switch (textBoxPlatform.Text) {
         case "Mica2" :
         case "Mica2Dot":
         case "Mica3":
         case "MicaZ":
            break;
         default:
            break;
         }
      }

      /// <summary>
      /// Stand-alone fuse read shown in the main log. Both completion and cancellation go to
      /// processCancled, so nothing in the programming chain starts. It takes the part from
      /// MCConfig.PartName and, unlike processUisp, passes no port for mib600.
      /// </summary>
      private void btFuseRead_Click(object sender, System.EventArgs e) {
         mib510.part = MCConfig.PartName;
         mib510.serial = "/dev/ttyS" + (MCConfig.COMPort - 1);
         progDevice = mib510;
         progDevice.prog = theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB;
         if (MCConfig.IB == "mib600") {
            mib600.host = MCConfig.HOST;
            mib600.part = MCConfig.PartName;
            progDevice = mib600;
         }

         MoteUtilMessage.AppendText(Environment.NewLine + Environment.NewLine + "Setting fuse using " + MCConfig.IB);
         ProcessCaller processUISP = new ProcessCaller(this);
         processUISP.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
         processUISP.StdOutReceived += new DataReceivedHandler(writeStreamInfo);
         processUISP.Completed += new EventHandler(processCancled);      // Handle Completion
         processUISP.Cancelled += new EventHandler(processCancled);

         string exe = "uisp.exe";
         string args = "";

         if (progDevice.prog != "") {
            args += " -dprog=";
            args += progDevice.prog;
         }

         if (MCConfig.IB == "mib510" || MCConfig.IB == "mib520") {
            args += " -dserial=";
            args += progDevice.serial;
         }
         if (progDevice.part != "") {
            args += " -dpart=";
            args += progDevice.part;
         }
         if (MCConfig.IB == "mib600") {
            args += " -dhost=";
            args += progDevice.host;
         }

         args += " --rd_fuses";

         processUISP.FileName = exe;
         processUISP.Arguments = args;
         MoteUtilMessage.AppendText(Environment.NewLine + "uisp " + args);

         curProcessCaller = processUISP;

         processUISP.Start();
      }

      private void numericUpDown1_ValueChanged(object sender, System.EventArgs e) {
         // Recomputes the dBm text whenever the value changes.
         updatePower();
      }

      /// <summary>
      /// Runs whenever readAllSymbols sets the band: rebuilds the channel names for the band,
      /// reselects MCConfig.freq by position (first entry when out of range), shows the frequency
      /// and rebuilds the power list. Convert.ToInt32 needs the band text to be a number.
      /// </summary>
      private void textBoxRadioBand_TextChanged(object sender, System.EventArgs e) {
         comboBox4.Items.Clear();

         int band = System.Convert.ToInt32(textBoxRadioBand.Text);

         for (int i = 0; i < theChannelSet.Instance.getLength(); i++) {
            if (band == theChannelSet.Instance.getBand(i))
               comboBox4.Items.Add(theChannelSet.Instance.getChannelName(i));
         }

         try {
            if (MCConfig.freq >= comboBox4.Items.Count)
               comboBox4.SelectedIndex = 0;
            else
               comboBox4.SelectedIndex = MCConfig.freq;
         } catch (Exception) {
            comboBox4.SelectedIndex = 0;
         }

         textUISPActualFreq.Text = theChannelSet.Instance.getFreq(Convert.ToInt32(textBoxRadioBand.Text), comboBox4.Text).ToString();

         UpdatePowerList();
      }

      /// <summary>
      /// M2110 offers power steps 0 to 15; every other platform lists the power values dbmSet holds
      /// for the current band. Clearing the items also clears the selection, so callers set the
      /// text afterwards.
      /// </summary>
      private void UpdatePowerList() {
         comboBoxRFPower.Items.Clear();
         if (textBoxPlatform.Text != "M2110") {
            foreach (powerInfo info in dbmSet.dbmInfo) {
               if (info.band == Convert.ToInt32(textBoxRadioBand.Text)) {
                  comboBoxRFPower.Items.Add(info.power.ToString());
               }
            }
         } else {
            for (int i = 0; i < 16; i++)  // 0 ~ 15 available
            {
               comboBoxRFPower.Items.Add(i.ToString());
            }
         }
      }

      private void comboBoxRFPower_SelectedIndexChanged(object sender, System.EventArgs e) {
         if (textBoxPlatform.Text == "M2110") {
            // dBm text comes from theDbmSet: by step alone for M2110, by band and power value for
            // every other platform.
            textBoxDBM.Text = theDbmSet.Instance.getRF230dbm(Convert.ToInt32(comboBoxRFPower.Text)).ToString();
         } else {
            textBoxDBM.Text = theDbmSet.Instance.getDbm(Convert.ToInt32(textBoxRadioBand.Text),
                                                  Convert.ToInt32(comboBoxRFPower.Text)).ToString();
         }
      }

      /// <summary>
      /// First step of the Program button: a uisp --rd_fuses run whose output goes to
      /// ParseUispProcess and whose completion goes to ReadFuseComplete. Nothing is logged to the
      /// main box for this read.
      /// </summary>
      private void ReadFuses()
      {
         mib510.part = MCConfig.PartName;
         mib510.serial = "/dev/ttyS" + (MCConfig.COMPort - 1);
         progDevice = mib510;
         progDevice.prog = theMainForm.Instance.ctrlMoteConfig1.MCConfig.IB;
         if (MCConfig.IB == "mib600")
         {
            mib600.host = MCConfig.HOST;
            mib600.part = MCConfig.PartName;
            progDevice = mib600;
         }

         ProcessCaller processUISP = new ProcessCaller(this);
         processUISP.StdErrReceived += new DataReceivedHandler(ParseUispProcess);
         processUISP.StdOutReceived += new DataReceivedHandler(ParseUispProcess);
         processUISP.Completed += new EventHandler(ReadFuseComplete);

         string exe = "uisp.exe";
         string args = "";

         if (progDevice.prog != "")
         {
            args += " -dprog=";
            args += progDevice.prog;
         }

         if (MCConfig.IB == "mib510" || MCConfig.IB == "mib520")
         {
            args += " -dserial=";
            args += progDevice.serial;
         }
         if (progDevice.part != "")
         {
            args += " -dpart=";
            args += progDevice.part;
         }
         if (MCConfig.IB == "mib600")
         {
            args += " -dhost=";
            args += progDevice.host;
         }

         args += " --rd_fuses";

         processUISP.FileName = exe;
         processUISP.Arguments = args;

         curProcessCaller = processUISP;

         processUISP.Start();
      }

      /// <summary>
      /// Designer container; Dispose releases it when it is not null.
      /// </summary>
      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.Panel panel1;
      public System.Windows.Forms.TabControl tabControl1;
      private System.Windows.Forms.TextBox txtUploadFile;
      private System.Windows.Forms.OpenFileDialog openFileDialog1;
      private System.Windows.Forms.GroupBox groupBox2;
      /// <summary>
      /// Auto Inc: when checked, the CHECK_FINISH step moves to the next node ID.
      /// </summary>
      private System.Windows.Forms.CheckBox checkBox2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Button buttonUISPProg;
      private System.Windows.Forms.Button buttonFileSelect;
      /// <summary>
      /// Main log; tool output not sent to the advanced box is appended here.
      /// </summary>
      private System.Windows.Forms.RichTextBox MoteUtilMessage;
      private System.Windows.Forms.NumericUpDown numMoteID;
      private System.Windows.Forms.CheckBox checkBox3;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.CheckBox checkBox4;
      private System.Windows.Forms.NumericUpDown numGroupID;
      private System.Windows.Forms.Button UISPCancel;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.Label label17;
      /// <summary>
      /// Channel names for the current band in sorted order; positions stored in MCConfig refer to
      /// that order.
      /// </summary>
      private System.Windows.Forms.ComboBox comboBox4;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.TextBox textUISPActualFreq;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.TextBox textRouteUpdate;
      private System.Windows.Forms.TextBox textXMeshType;
      private System.Windows.Forms.CheckBox checkWatch;
      private System.Windows.Forms.Button btFuseRead;
      private System.Windows.Forms.CheckBox checkBoxOTAPEnable;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.Label label20;
      private System.Windows.Forms.TextBox textBoxPayloadSize;
      private System.Windows.Forms.TextBox textBoxPacketSize;
      private System.Windows.Forms.TextBox textBoxDBM;
      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.GroupBox groupBox4;
      private System.Windows.Forms.GroupBox groupBox5;
      private System.Windows.Forms.GroupBox groupBox6;
      /// <summary>
      /// Platform and band are read-only texts set from the scanned image, and many methods branch
      /// on their exact strings.
      /// </summary>
      private System.Windows.Forms.TextBox textBoxPlatform;
      private System.Windows.Forms.TextBox textBoxRadioBand;
      private System.Windows.Forms.Label label21;
      private System.Windows.Forms.Label label22;
      private System.Windows.Forms.ComboBox comboBoxRFPower;
      /// <summary>
      /// Maximum 20 with step 1: each processCompleted call adds one, and the end of a scan or of
      /// programming sets it to 20.
      /// </summary>
      private System.Windows.Forms.ProgressBar prgProgram;
      private System.Windows.Forms.Button btnClear;
      private System.Windows.Forms.Button btnOpenAdv;


      /// <summary>
      /// Designer-built layout. Besides placing controls it wires the event handlers used above,
      /// limits node ID to 0 to 65535 and group ID to 0 to 255, makes the channel and power boxes
      /// drop-down lists, and limits the file dialog to .exe files.
      /// </summary>
      private void InitializeComponent() {
         this.panel1 = new System.Windows.Forms.Panel();
         this.prgProgram = new System.Windows.Forms.ProgressBar();
         this.groupBox6 = new System.Windows.Forms.GroupBox();
         this.label22 = new System.Windows.Forms.Label();
         this.label21 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.textXMeshType = new System.Windows.Forms.TextBox();
         this.textRouteUpdate = new System.Windows.Forms.TextBox();
         this.label7 = new System.Windows.Forms.Label();
         this.label10 = new System.Windows.Forms.Label();
         this.textBoxPacketSize = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.textBoxPayloadSize = new System.Windows.Forms.TextBox();
         this.label19 = new System.Windows.Forms.Label();
         this.checkWatch = new System.Windows.Forms.CheckBox();
         this.groupBox5 = new System.Windows.Forms.GroupBox();
         this.label17 = new System.Windows.Forms.Label();
         this.textBoxDBM = new System.Windows.Forms.TextBox();
         this.label20 = new System.Windows.Forms.Label();
         this.label15 = new System.Windows.Forms.Label();
         this.comboBox4 = new System.Windows.Forms.ComboBox();
         this.textUISPActualFreq = new System.Windows.Forms.TextBox();
         this.comboBoxRFPower = new System.Windows.Forms.ComboBox();
         this.label18 = new System.Windows.Forms.Label();
         this.groupBox4 = new System.Windows.Forms.GroupBox();
         this.label1 = new System.Windows.Forms.Label();
         this.numMoteID = new System.Windows.Forms.NumericUpDown();
         this.checkBox3 = new System.Windows.Forms.CheckBox();
         this.checkBox2 = new System.Windows.Forms.CheckBox();
         this.label12 = new System.Windows.Forms.Label();
         this.numGroupID = new System.Windows.Forms.NumericUpDown();
         this.checkBox4 = new System.Windows.Forms.CheckBox();
         this.groupBox3 = new System.Windows.Forms.GroupBox();
         this.textBoxRadioBand = new System.Windows.Forms.TextBox();
         this.textBoxPlatform = new System.Windows.Forms.TextBox();
         this.label3 = new System.Windows.Forms.Label();
         this.label14 = new System.Windows.Forms.Label();
         this.label13 = new System.Windows.Forms.Label();
         this.btFuseRead = new System.Windows.Forms.Button();
         this.txtUploadFile = new System.Windows.Forms.TextBox();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this.buttonFileSelect = new System.Windows.Forms.Button();
         this.buttonUISPProg = new System.Windows.Forms.Button();
         this.UISPCancel = new System.Windows.Forms.Button();
         this.checkBoxOTAPEnable = new System.Windows.Forms.CheckBox();
         this.btnClear = new System.Windows.Forms.Button();
         this.btnOpenAdv = new System.Windows.Forms.Button();
         this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
         this.MoteUtilMessage = new System.Windows.Forms.RichTextBox();
         this.panel1.SuspendLayout();
         this.groupBox6.SuspendLayout();
         this.groupBox5.SuspendLayout();
         this.groupBox4.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numMoteID)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numGroupID)).BeginInit();
         this.groupBox3.SuspendLayout();
         this.groupBox2.SuspendLayout();
         this.SuspendLayout();
         // 
         // panel1
         // 
         this.panel1.Controls.Add(this.prgProgram);
         this.panel1.Controls.Add(this.groupBox6);
         this.panel1.Controls.Add(this.groupBox5);
         this.panel1.Controls.Add(this.groupBox4);
         this.panel1.Controls.Add(this.groupBox3);
         this.panel1.Controls.Add(this.btFuseRead);
         this.panel1.Controls.Add(this.txtUploadFile);
         this.panel1.Controls.Add(this.groupBox2);
         this.panel1.Controls.Add(this.buttonUISPProg);
         this.panel1.Controls.Add(this.UISPCancel);
         this.panel1.Controls.Add(this.checkBoxOTAPEnable);
         this.panel1.Controls.Add(this.btnClear);
         this.panel1.Controls.Add(this.btnOpenAdv);
         this.panel1.Location = new System.Drawing.Point(0, 0);
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size(672, 288);
         this.panel1.TabIndex = 0;
         // 
         // prgProgram
         // 
         this.prgProgram.Location = new System.Drawing.Point(8, 264);
         this.prgProgram.Maximum = 20;
         this.prgProgram.Name = "prgProgram";
         this.prgProgram.Size = new System.Drawing.Size(664, 18);
         this.prgProgram.Step = 1;
         this.prgProgram.TabIndex = 44;
         // 
         // groupBox6
         // 
         this.groupBox6.Controls.Add(this.label22);
         this.groupBox6.Controls.Add(this.label21);
         this.groupBox6.Controls.Add(this.label5);
         this.groupBox6.Controls.Add(this.textXMeshType);
         this.groupBox6.Controls.Add(this.textRouteUpdate);
         this.groupBox6.Controls.Add(this.label7);
         this.groupBox6.Controls.Add(this.label10);
         this.groupBox6.Controls.Add(this.textBoxPacketSize);
         this.groupBox6.Controls.Add(this.label4);
         this.groupBox6.Controls.Add(this.textBoxPayloadSize);
         this.groupBox6.Controls.Add(this.label19);
         this.groupBox6.Controls.Add(this.checkWatch);
         this.groupBox6.Location = new System.Drawing.Point(384, 56);
         this.groupBox6.Name = "groupBox6";
         this.groupBox6.Size = new System.Drawing.Size(288, 168);
         this.groupBox6.TabIndex = 17;
         this.groupBox6.TabStop = false;
         this.groupBox6.Text = "XMesh";
         // 
         // label22
         // 
         this.label22.Location = new System.Drawing.Point(184, 128);
         this.label22.Name = "label22";
         this.label22.Size = new System.Drawing.Size(32, 16);
         this.label22.TabIndex = 49;
         this.label22.Text = "Bytes";
         // 
         // label21
         // 
         this.label21.Location = new System.Drawing.Point(184, 96);
         this.label21.Name = "label21";
         this.label21.Size = new System.Drawing.Size(32, 16);
         this.label21.TabIndex = 48;
         this.label21.Text = "Bytes";
         // 
         // label5
         // 
         this.label5.Location = new System.Drawing.Point(32, 24);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(40, 16);
         this.label5.TabIndex = 29;
         this.label5.Text = "Type";
         // 
         // textXMeshType
         // 
         this.textXMeshType.Location = new System.Drawing.Point(88, 24);
         this.textXMeshType.Name = "textXMeshType";
         this.textXMeshType.ReadOnly = true;
         this.textXMeshType.Size = new System.Drawing.Size(96, 20);
         this.textXMeshType.TabIndex = 30;
         this.textXMeshType.Text = "";
         // 
         // textRouteUpdate
         // 
         this.textRouteUpdate.Location = new System.Drawing.Point(128, 56);
         this.textRouteUpdate.Name = "textRouteUpdate";
         this.textRouteUpdate.ReadOnly = true;
         this.textRouteUpdate.Size = new System.Drawing.Size(56, 20);
         this.textRouteUpdate.TabIndex = 36;
         this.textRouteUpdate.Text = "";
         // 
         // label7
         // 
         this.label7.Location = new System.Drawing.Point(32, 56);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(88, 16);
         this.label7.TabIndex = 35;
         this.label7.Text = "Route Update:";
         // 
         // label10
         // 
         this.label10.Location = new System.Drawing.Point(184, 56);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(24, 16);
         this.label10.TabIndex = 40;
         this.label10.Text = "Sec";
         // 
         // textBoxPacketSize
         // 
         this.textBoxPacketSize.Location = new System.Drawing.Point(128, 88);
         this.textBoxPacketSize.Name = "textBoxPacketSize";
         this.textBoxPacketSize.ReadOnly = true;
         this.textBoxPacketSize.Size = new System.Drawing.Size(56, 20);
         this.textBoxPacketSize.TabIndex = 45;
         this.textBoxPacketSize.Text = "";
         // 
         // label4
         // 
         this.label4.Location = new System.Drawing.Point(32, 96);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(64, 16);
         this.label4.TabIndex = 44;
         this.label4.Text = "Packet Size";
         // 
         // textBoxPayloadSize
         // 
         this.textBoxPayloadSize.Location = new System.Drawing.Point(128, 128);
         this.textBoxPayloadSize.Name = "textBoxPayloadSize";
         this.textBoxPayloadSize.ReadOnly = true;
         this.textBoxPayloadSize.Size = new System.Drawing.Size(56, 20);
         this.textBoxPayloadSize.TabIndex = 47;
         this.textBoxPayloadSize.Text = "";
         // 
         // label19
         // 
         this.label19.Location = new System.Drawing.Point(32, 128);
         this.label19.Name = "label19";
         this.label19.Size = new System.Drawing.Size(80, 13);
         this.label19.TabIndex = 46;
         this.label19.Text = "Payload Size";
         // 
         // checkWatch
         // 
         this.checkWatch.Location = new System.Drawing.Point(32, 152);
         this.checkWatch.Name = "checkWatch";
         this.checkWatch.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
         this.checkWatch.Size = new System.Drawing.Size(152, 16);
         this.checkWatch.TabIndex = 34;
         this.checkWatch.Text = "Enable Watch Dog-off";
         this.checkWatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.checkWatch.Visible = false;
         // 
         // groupBox5
         // 
         this.groupBox5.Controls.Add(this.label17);
         this.groupBox5.Controls.Add(this.textBoxDBM);
         this.groupBox5.Controls.Add(this.label20);
         this.groupBox5.Controls.Add(this.label15);
         this.groupBox5.Controls.Add(this.comboBox4);
         this.groupBox5.Controls.Add(this.textUISPActualFreq);
         this.groupBox5.Controls.Add(this.comboBoxRFPower);
         this.groupBox5.Controls.Add(this.label18);
         this.groupBox5.Location = new System.Drawing.Point(8, 160);
         this.groupBox5.Name = "groupBox5";
         this.groupBox5.Size = new System.Drawing.Size(368, 64);
         this.groupBox5.TabIndex = 16;
         this.groupBox5.TabStop = false;
         this.groupBox5.Text = "Radio";
         // 
         // label17
         // 
         this.label17.Location = new System.Drawing.Point(32, 16);
         this.label17.Name = "label17";
         this.label17.Size = new System.Drawing.Size(56, 16);
         this.label17.TabIndex = 12;
         this.label17.Text = "RF Power";
         // 
         // textBoxDBM
         // 
         this.textBoxDBM.Location = new System.Drawing.Point(256, 12);
         this.textBoxDBM.Name = "textBoxDBM";
         this.textBoxDBM.ReadOnly = true;
         this.textBoxDBM.Size = new System.Drawing.Size(48, 20);
         this.textBoxDBM.TabIndex = 48;
         this.textBoxDBM.Text = "";
         // 
         // label20
         // 
         this.label20.Location = new System.Drawing.Point(304, 16);
         this.label20.Name = "label20";
         this.label20.Size = new System.Drawing.Size(32, 16);
         this.label20.TabIndex = 49;
         this.label20.Text = "dBm";
         // 
         // label15
         // 
         this.label15.Location = new System.Drawing.Point(32, 40);
         this.label15.Name = "label15";
         this.label15.Size = new System.Drawing.Size(72, 16);
         this.label15.TabIndex = 7;
         this.label15.Text = "RF Channel";
         // 
         // comboBox4
         // 
         this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBox4.Location = new System.Drawing.Point(112, 38);
         this.comboBox4.Name = "comboBox4";
         this.comboBox4.Size = new System.Drawing.Size(112, 21);
         this.comboBox4.Sorted = true;
         this.comboBox4.TabIndex = 15;
         this.comboBox4.TabStop = false;
         this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox4_SelectedIndexChanged);
         // 
         // textUISPActualFreq
         // 
         this.textUISPActualFreq.Location = new System.Drawing.Point(256, 38);
         this.textUISPActualFreq.Name = "textUISPActualFreq";
         this.textUISPActualFreq.ReadOnly = true;
         this.textUISPActualFreq.Size = new System.Drawing.Size(48, 20);
         this.textUISPActualFreq.TabIndex = 11;
         this.textUISPActualFreq.Text = "";
         // 
         // comboBoxRFPower
         // 
         this.comboBoxRFPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxRFPower.Location = new System.Drawing.Point(112, 12);
         this.comboBoxRFPower.Name = "comboBoxRFPower";
         this.comboBoxRFPower.Size = new System.Drawing.Size(112, 21);
         this.comboBoxRFPower.TabIndex = 16;
         this.comboBoxRFPower.TabStop = false;
         this.comboBoxRFPower.SelectedIndexChanged += new System.EventHandler(this.comboBoxRFPower_SelectedIndexChanged);
         // 
         // label18
         // 
         this.label18.Location = new System.Drawing.Point(304, 43);
         this.label18.Name = "label18";
         this.label18.Size = new System.Drawing.Size(32, 16);
         this.label18.TabIndex = 18;
         this.label18.Text = "MHz";
         // 
         // groupBox4
         // 
         this.groupBox4.Controls.Add(this.label1);
         this.groupBox4.Controls.Add(this.numMoteID);
         this.groupBox4.Controls.Add(this.checkBox3);
         this.groupBox4.Controls.Add(this.checkBox2);
         this.groupBox4.Controls.Add(this.label12);
         this.groupBox4.Controls.Add(this.numGroupID);
         this.groupBox4.Controls.Add(this.checkBox4);
         this.groupBox4.Location = new System.Drawing.Point(8, 96);
         this.groupBox4.Name = "groupBox4";
         this.groupBox4.Size = new System.Drawing.Size(368, 64);
         this.groupBox4.TabIndex = 15;
         this.groupBox4.TabStop = false;
         this.groupBox4.Text = "Addresses";
         // 
         // label1
         // 
         this.label1.Location = new System.Drawing.Point(32, 17);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(56, 16);
         this.label1.TabIndex = 1;
         this.label1.Text = "NODE ID";
         // 
         // numMoteID
         // 
         this.numMoteID.Location = new System.Drawing.Point(112, 13);
         this.numMoteID.Maximum = new decimal(new int[] {
																								65535,
																								0,
																								0,
																								0});
         this.numMoteID.Name = "numMoteID";
         this.numMoteID.Size = new System.Drawing.Size(48, 20);
         this.numMoteID.TabIndex = 2;
         this.numMoteID.Leave += new System.EventHandler(this.numMoteID_Leave);
         // 
         // checkBox3
         // 
         this.checkBox3.Location = new System.Drawing.Point(208, 12);
         this.checkBox3.Name = "checkBox3";
         this.checkBox3.Size = new System.Drawing.Size(48, 24);
         this.checkBox3.TabIndex = 2;
         this.checkBox3.Text = "Hex";
         this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
         // 
         // checkBox2
         // 
         this.checkBox2.Location = new System.Drawing.Point(288, 16);
         this.checkBox2.Name = "checkBox2";
         this.checkBox2.Size = new System.Drawing.Size(72, 16);
         this.checkBox2.TabIndex = 0;
         this.checkBox2.Text = "Auto Inc";
         // 
         // label12
         // 
         this.label12.Location = new System.Drawing.Point(32, 42);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(64, 13);
         this.label12.TabIndex = 3;
         this.label12.Text = "GROUP ID";
         // 
         // numGroupID
         // 
         this.numGroupID.Location = new System.Drawing.Point(112, 39);
         this.numGroupID.Maximum = new decimal(new int[] {
																										 255,
																										 0,
																										 0,
																										 0});
         this.numGroupID.Name = "numGroupID";
         this.numGroupID.Size = new System.Drawing.Size(48, 20);
         this.numGroupID.TabIndex = 4;
         // 
         // checkBox4
         // 
         this.checkBox4.Location = new System.Drawing.Point(208, 40);
         this.checkBox4.Name = "checkBox4";
         this.checkBox4.Size = new System.Drawing.Size(48, 16);
         this.checkBox4.TabIndex = 5;
         this.checkBox4.Text = "Hex";
         this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox4_CheckedChanged);
         // 
         // groupBox3
         // 
         this.groupBox3.Controls.Add(this.textBoxRadioBand);
         this.groupBox3.Controls.Add(this.textBoxPlatform);
         this.groupBox3.Controls.Add(this.label3);
         this.groupBox3.Controls.Add(this.label14);
         this.groupBox3.Controls.Add(this.label13);
         this.groupBox3.Location = new System.Drawing.Point(8, 56);
         this.groupBox3.Name = "groupBox3";
         this.groupBox3.Size = new System.Drawing.Size(368, 40);
         this.groupBox3.TabIndex = 14;
         this.groupBox3.TabStop = false;
         this.groupBox3.Text = "Platform";
         // 
         // textBoxRadioBand
         // 
         this.textBoxRadioBand.Location = new System.Drawing.Point(256, 14);
         this.textBoxRadioBand.Name = "textBoxRadioBand";
         this.textBoxRadioBand.ReadOnly = true;
         this.textBoxRadioBand.Size = new System.Drawing.Size(48, 20);
         this.textBoxRadioBand.TabIndex = 32;
         this.textBoxRadioBand.Text = "";
         this.textBoxRadioBand.TextChanged += new System.EventHandler(this.textBoxRadioBand_TextChanged);
         // 
         // textBoxPlatform
         // 
         this.textBoxPlatform.Location = new System.Drawing.Point(88, 14);
         this.textBoxPlatform.Name = "textBoxPlatform";
         this.textBoxPlatform.ReadOnly = true;
         this.textBoxPlatform.Size = new System.Drawing.Size(72, 20);
         this.textBoxPlatform.TabIndex = 31;
         this.textBoxPlatform.Text = "";
         // 
         // label3
         // 
         this.label3.Location = new System.Drawing.Point(32, 16);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(32, 16);
         this.label3.TabIndex = 27;
         this.label3.Text = "Type";
         // 
         // label14
         // 
         this.label14.Location = new System.Drawing.Point(184, 16);
         this.label14.Name = "label14";
         this.label14.Size = new System.Drawing.Size(72, 16);
         this.label14.TabIndex = 6;
         this.label14.Text = "Radio Band";
         // 
         // label13
         // 
         this.label13.Location = new System.Drawing.Point(304, 16);
         this.label13.Name = "label13";
         this.label13.Size = new System.Drawing.Size(32, 16);
         this.label13.TabIndex = 17;
         this.label13.Text = "MHz";
         // 
         // btFuseRead
         // 
         this.btFuseRead.Location = new System.Drawing.Point(8, 229);
         this.btFuseRead.Name = "btFuseRead";
         this.btFuseRead.Size = new System.Drawing.Size(88, 32);
         this.btFuseRead.TabIndex = 13;
         this.btFuseRead.Text = "Read Fuses";
         this.btFuseRead.Click += new System.EventHandler(this.btFuseRead_Click);
         // 
         // txtUploadFile
         // 
         this.txtUploadFile.Location = new System.Drawing.Point(24, 25);
         this.txtUploadFile.Name = "txtUploadFile";
         this.txtUploadFile.Size = new System.Drawing.Size(528, 20);
         this.txtUploadFile.TabIndex = 0;
         this.txtUploadFile.Text = "";
         // 
         // groupBox2
         // 
         this.groupBox2.Controls.Add(this.buttonFileSelect);
         this.groupBox2.Location = new System.Drawing.Point(8, 8);
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.Size = new System.Drawing.Size(664, 48);
         this.groupBox2.TabIndex = 11;
         this.groupBox2.TabStop = false;
         this.groupBox2.Text = "Select File to be Uploaded:";
         // 
         // buttonFileSelect
         // 
         this.buttonFileSelect.Location = new System.Drawing.Point(560, 12);
         this.buttonFileSelect.Name = "buttonFileSelect";
         this.buttonFileSelect.Size = new System.Drawing.Size(88, 30);
         this.buttonFileSelect.TabIndex = 1;
         this.buttonFileSelect.Text = "Select..";
         this.buttonFileSelect.Click += new System.EventHandler(this.buttonFileSelect_Click);
         // 
         // buttonUISPProg
         // 
         this.buttonUISPProg.Location = new System.Drawing.Point(384, 229);
         this.buttonUISPProg.Name = "buttonUISPProg";
         this.buttonUISPProg.Size = new System.Drawing.Size(88, 32);
         this.buttonUISPProg.TabIndex = 4;
         this.buttonUISPProg.Text = "Program";
         this.buttonUISPProg.Click += new System.EventHandler(this.buttonUISPProg_Click);
         // 
         // UISPCancel
         // 
         this.UISPCancel.Location = new System.Drawing.Point(575, 229);
         this.UISPCancel.Name = "UISPCancel";
         this.UISPCancel.Size = new System.Drawing.Size(88, 32);
         this.UISPCancel.TabIndex = 12;
         this.UISPCancel.Text = "Stop";
         this.UISPCancel.Click += new System.EventHandler(this.UISPCancel_Click);
         // 
         // checkBoxOTAPEnable
         // 
         this.checkBoxOTAPEnable.Location = new System.Drawing.Point(480, 237);
         this.checkBoxOTAPEnable.Name = "checkBoxOTAPEnable";
         this.checkBoxOTAPEnable.Size = new System.Drawing.Size(96, 16);
         this.checkBoxOTAPEnable.TabIndex = 43;
         this.checkBoxOTAPEnable.Text = "OTAP Enable";
         this.checkBoxOTAPEnable.CheckedChanged += new System.EventHandler(this.checkBoxOTAPEnable_CheckedChanged);
         // 
         // btnClear
         // 
         this.btnClear.Location = new System.Drawing.Point(104, 229);
         this.btnClear.Name = "btnClear";
         this.btnClear.Size = new System.Drawing.Size(88, 32);
         this.btnClear.TabIndex = 13;
         this.btnClear.Text = "Clear Text";
         this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
         // 
         // btnOpenAdv
         // 
         this.btnOpenAdv.Location = new System.Drawing.Point(200, 229);
         this.btnOpenAdv.Name = "btnOpenAdv";
         this.btnOpenAdv.Size = new System.Drawing.Size(88, 32);
         this.btnOpenAdv.TabIndex = 13;
         this.btnOpenAdv.Text = "View Details";
         this.btnOpenAdv.Click += new System.EventHandler(this.btnOpenAdv_Click);
         // 
         // openFileDialog1
         // 
         this.openFileDialog1.Filter = ".exe File(*.exe)|*.exe";
         // 
         // MoteUtilMessage
         // 
         this.MoteUtilMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.MoteUtilMessage.Location = new System.Drawing.Point(8, 288);
         this.MoteUtilMessage.Name = "MoteUtilMessage";
         this.MoteUtilMessage.ReadOnly = true;
         this.MoteUtilMessage.Size = new System.Drawing.Size(664, 152);
         this.MoteUtilMessage.TabIndex = 0;
         this.MoteUtilMessage.Text = "";
         // 
         // CtrlMoteConfig
         // 
         this.Controls.Add(this.panel1);
         this.Controls.Add(this.MoteUtilMessage);
         this.Name = "CtrlMoteConfig";
         this.Size = new System.Drawing.Size(672, 440);
         this.Load += new System.EventHandler(this.MoteUtilCtl_Load);
         this.panel1.ResumeLayout(false);
         this.groupBox6.ResumeLayout(false);
         this.groupBox5.ResumeLayout(false);
         this.groupBox4.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.numMoteID)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numGroupID)).EndInit();
         this.groupBox3.ResumeLayout(false);
         this.groupBox2.ResumeLayout(false);
         this.ResumeLayout(false);

      }
   }

}
