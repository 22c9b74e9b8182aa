/*
 * Wraps a COM list control as a Windows Forms control: AxctList derives from AxHost, forwards its
 * properties and methods to the control through the typed interface held in ocx, and converts
 * colors, fonts and pictures between OLE and System.Drawing types. AxHost binds ocx in
 * AttachInterfaces, and CreateSink then advises an AxctListEventMulticaster on the control's event
 * interface; DetachSink disconnects that advise. Control events travel from the multicaster's On*
 * methods to the RaiseOn* methods here, which invoke subscribers with the wrapper as sender.
 * Members called while ocx is null fall back to the base Control value or throw
 * InvalidActiveXStateException.
 */
namespace AxCTLISTLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	/// <summary>
	/// Hosts the list control by its CLSID. DefaultEvent makes CtrlError the handler the designer
	/// creates when the control is double-clicked on a form.
	/// </summary>
	[
		DefaultEvent("CtrlError"),
		DesignTimeVisible(true),
		AxHost.Clsid("{d8d562c6-878c-11d2-943f-444553540000}")
	]
	public partial class AxctList
	 : AxHost
	{
		/// <summary>
		/// Typed dispatch interface of the hosted control. It stays null until AttachInterfaces
		/// sets it, and every member below checks it before use. The four stock properties fall
		/// back to the base Control value while it is null; all other members throw
		/// InvalidActiveXStateException.
		/// </summary>
		private CTLISTLib._DctList ocx = null;
		/// <summary>
		/// Sink object that receives the control's COM events and re-raises them through this
		/// wrapper. It is created in CreateSink.
		/// </summary>
		private AxctListEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Connection-point advise that links the control to eventMulticaster. It is made in
		/// CreateSink and disconnected in DetachSink.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie = null;

		#region Source Interface (.ocx -> .cs) Event Delegate Declarations

		/// <summary>
		/// These events are raised only through the RaiseOn* methods below. The multicaster calls
		/// those methods with this wrapper, not the COM object, as sender.
		/// </summary>
		public event System.EventHandler FirstDraw;
		/// <summary>
		/// Subscribers get the wrapper as sender and the _DctListEvents_AfterLabelEditEvent object
		/// exactly as OnAfterLabelEdit received it, with no copy and no conversion to a Windows
		/// Forms argument type.
		/// </summary>
		public event _DctListEvents_AfterLabelEditEventHandler AfterLabelEdit;
		/// <summary>
		/// RaiseOnBeforeLabelEdit hands each subscribed delegate the same argument object in the
		/// order the handlers were added, so a field one handler changes is what the next handler
		/// reads.
		/// </summary>
		public event _DctListEvents_BeforeLabelEditEventHandler BeforeLabelEdit;
		/// <summary>
		/// The wrapper never raises ColumnResize itself; set_ColumnWidth only writes to the
		/// control, and this event reaches handlers only if the control reports it through its
		/// sink.
		/// </summary>
		public event _DctListEvents_ColumnResizeEventHandler ColumnResize;
		/// <summary>
		/// Relayed from OnPreSort; SortList, SortNewColumn and CancelSort call the control
		/// directly, and the wrapper raises nothing of its own before or after those calls.
		/// </summary>
		public event _DctListEvents_PreSortEventHandler PreSort;
		/// <summary>
		/// DropList and DragList are the control's own drag events with their own argument types;
		/// they are separate from the DragDrop and DragOver events inherited from Control.
		/// </summary>
		public event _DctListEvents_DropListEventHandler DropList;
		/// <summary>
		/// Relayed from OnDragList with the wrapper as sender and the argument object untouched.
		/// </summary>
		public event _DctListEvents_DragListEventHandler DragList;
		/// <summary>
		/// Only the control's sink raises Change; writing ListIndex or Selected from .NET goes
		/// straight to the control and the wrapper calls no RaiseOnChange for it.
		/// </summary>
		public event _DctListEvents_ChangeEventHandler Change;
		/// <summary>
		/// Declared as a plain EventHandler, so handlers receive EventArgs and get no
		/// event-specific fields from the control.
		/// </summary>
		public event System.EventHandler StartDragOut;
		/// <summary>
		/// Carries the control's own argument type rather than MouseEventArgs; the wrapper maps no
		/// coordinates or buttons into Windows Forms types.
		/// </summary>
		public event _DctListEvents_RightClickEventHandler RightClick;
		/// <summary>
		/// Relayed from OnHeaderDblClick; the wrapper does not relate it to HeaderClick, each
		/// having its own sink method.
		/// </summary>
		public event _DctListEvents_HeaderDblClickEventHandler HeaderDblClick;
		/// <summary>
		/// ItemDblClick carries its own argument object, while DblClick below carries plain
		/// EventArgs; each is raised from a different sink method.
		/// </summary>
		public event _DctListEvents_ItemDblClickEventHandler ItemDblClick;
		/// <summary>
		/// Relayed from OnHeaderClick with the wrapper as sender.
		/// </summary>
		public event _DctListEvents_HeaderClickEventHandler HeaderClick;
		/// <summary>
		/// Relayed from OnCheckClick; the wrapper keeps no check state of its own, so anything a
		/// handler needs beyond the argument must be read back from the control.
		/// </summary>
		public event _DctListEvents_CheckClickEventHandler CheckClick;
		/// <summary>
		/// Relayed from OnSetTips; the Tips* properties are plain pass-throughs and the wrapper
		/// does not connect them to this event.
		/// </summary>
		public event _DctListEvents_SetTipsEventHandler SetTips;
		/// <summary>
		/// Relayed from OnItemClick; distinct from ClickEvent, which carries plain EventArgs.
		/// </summary>
		public event _DctListEvents_ItemClickEventHandler ItemClick;
		/// <summary>
		/// Relayed from OnCtrlError; nothing else in the wrapper raises it, so a handler sees only
		/// what the control reports through its sink.
		/// </summary>
		public event _DctListEvents_CtrlErrorEventHandler CtrlError;
		/// <summary>
		/// These names carry an Event suffix because Control already declares MouseUp, MouseMove,
		/// MouseDown, KeyUp, KeyPress, KeyDown and Click. An event of the same name here would hide
		/// the inherited one and its Windows Forms arguments.
		/// </summary>
		public event _DctListEvents_MouseUpEventHandler MouseUpEvent;
		/// <summary>
		/// Same naming rule as MouseUpEvent; the inherited MouseMove with its Windows Forms
		/// arguments is not hidden.
		/// </summary>
		public event _DctListEvents_MouseMoveEventHandler MouseMoveEvent;
		/// <summary>
		/// Carries the control's own argument type; no conversion to MouseEventArgs is made.
		/// </summary>
		public event _DctListEvents_MouseDownEventHandler MouseDownEvent;
		/// <summary>
		/// Relayed from OnKeyUpEvent; the inherited KeyUp is not raised by this path.
		/// </summary>
		public event _DctListEvents_KeyUpEventHandler KeyUpEvent;
		/// <summary>
		/// Carries the control's own key-press argument, not KeyPressEventArgs, so setting Handled
		/// on a Windows Forms argument has no counterpart here.
		/// </summary>
		public event _DctListEvents_KeyPressEventHandler KeyPressEvent;
		/// <summary>
		/// Relayed from OnKeyDownEvent with the wrapper as sender.
		/// </summary>
		public event _DctListEvents_KeyDownEventHandler KeyDownEvent;
		/// <summary>
		/// This is separate from Control.DoubleClick and is raised only from the control's own
		/// event sink.
		/// </summary>
		public event System.EventHandler DblClick;
		/// <summary>
		/// Declared with plain EventArgs like DblClick; raised only from OnClickEvent in the
		/// multicaster.
		/// </summary>
		public event System.EventHandler ClickEvent;
		#endregion
 
 		/// <summary>
 		/// This GUID string must match the Clsid attribute on the class, because AxHost creates the
 		/// control from it.
 		/// </summary>
 		public AxctList() : base("d8d562c6-878c-11d2-943f-444553540000")
		{
			// Registers AboutBox with AxHost so the control's about box can be opened from the
			// designer.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
			AttachStandIn();
		}
		#region Property Hashtable

		/// <summary>
		/// A negative DispId marks an OLE stock property. The control's BackColor, ForeColor, Font
		/// and Enabled therefore override the Control members of the same name instead of adding
		/// new ones.
		/// </summary>
		[
			DispId(-501),
			Browsable(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public override System.Drawing.Color BackColor
		{
			// Reads go to the control only when ocx is bound and PropsValid is true; either
			// condition alone falls through to base.BackColor.
			get
			{
				// PropsValid is false until AxHost may read the control's properties. Until then
				// the base value is returned, so reads during construction or design-time loading
				// do not throw.
				if (ocx != null && PropsValid()) 
				{
					// GetColorFromOleColor reverses the OLE_COLOR packing: 0x000000FF comes back
					// as R 255, G 0, B 0, and a system-color reference such as 0x80000005 comes
					// back as SystemColors.Window.
					return GetColorFromOleColor(ocx.BackColor);
				}
				// Also reached when ocx is bound but PropsValid is false, so a read in that window
				// returns what the setter last stored on the base.
				return base.BackColor;
			}
			set
			{
				// The base is set first so the value is kept on the Control side even while ocx is
				// still null. In that case only the base changes.
				base.BackColor = value;
				// With ocx null the setter stops after the base assignment; this code does not
				// resend the value to the control once ocx is bound.
				if (ocx != null)
				{
					// OLE_COLOR stores the channels as 0x00BBGGRR. For example, Color.Red (R 255,
					// G 0, B 0) is sent as 0x000000FF, and a system color is sent as a
					// system-color reference rather than its RGB value.
					ocx.BackColor = GetOleColorFromColor(value);
				}
			}
		}

		/// <summary>
		/// DispId -514 is the stock Enabled property, so once properties are valid the getter
		/// reports the control's own enabled state rather than the Control value.
		/// </summary>
		[
			DispId(-514),
			Browsable(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override bool Enabled
		{
			// Follows the same ocx-and-PropsValid guard as BackColor.
			get
			{
				// Same rule as BackColor: the control is read only once PropsValid allows it, and
				// the base value is returned otherwise.
				if (ocx != null && PropsValid()) 
				{
					// Once properties are valid, base.Enabled is not consulted for reads, so the
					// two can differ if the control's state changes on its own.
					return ocx.Enabled;
				}
				return base.Enabled;
			}
			// The setter is not gated on PropsValid; it writes to the control whenever ocx is
			// bound.
			set
			{
				// The base is set first so the Control-side enabled state and the control's own
				// state change together. Without ocx, only the base changes.
				base.Enabled = value;
				if (ocx != null)
				{
					ocx.Enabled = value;
				}
			}
		}

		/// <summary>
		/// DispId -512 is the stock Font; the ComAliasName records that the control's side of this
		/// property is a StdFont while .NET callers see a Font.
		/// </summary>
		[
			DispId(-512),
			Browsable(true),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdFont")]
		public override System.Drawing.Font Font
		{
			// A new Font is produced by GetFontFromIFont on each read once properties are valid.
			get
			{
				// Same guard as BackColor. Until properties are valid, the base Font is returned.
				if (ocx != null && PropsValid()) 
				{
					// Converts the control's IFont into a System.Drawing.Font.
					return GetFontFromIFont(ocx.Font);
				}
				// Also returned when ocx is bound but PropsValid is false.
				return base.Font;
			}
			// As with BackColor, the write to the control is not gated on PropsValid.
			set
			{
				// The base keeps the font even while ocx is null.
				base.Font = value;
				if (ocx != null)
				{
					// GetIFontFromFont yields an IFont, which is cast to StdFont because that is
					// the type the control's interface declares.
					ocx.Font = (stdole.StdFont)GetIFontFromFont(value);
				}
			}
		}

		/// <summary>
		/// DispId -513 is the stock ForeColor and follows the same base-then-control rules as
		/// BackColor.
		/// </summary>
		[
			DispId(-513),
			Browsable(true),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public override System.Drawing.Color ForeColor
		{
			// Reads use the same guard as the other stock properties.
			get
			{
				// Same guard as BackColor. Before PropsValid, the base ForeColor is returned.
				if (ocx != null && PropsValid()) 
				{
					return GetColorFromOleColor(ocx.ForeColor);
				}
				return base.ForeColor;
			}
			set
			{
				// Set on the base first, as in BackColor, so the base holds the value even when
				// ocx is null.
				base.ForeColor = value;
				if (ocx != null)
				{
					// Same OLE_COLOR conversion as BackColor: Color.Blue (B 255) is sent as
					// 0x00FF0000.
					ocx.ForeColor = GetOleColorFromColor(value);
				}
			}
		}

		/// <summary>
		/// Browsable(false) hides this from the property grid. Unlike the stock properties there is
		/// no base fallback, so both get and set throw while ocx is null.
		/// </summary>
		[
			DispId(-515),
			BrowsableAttribute(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.Int32")]
		public virtual int hWnd
		{
			get
			{
				// hWnd has no base fallback, unlike the four stock properties above, even though
				// its DispId is also negative.
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("hWnd"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				// Returns the control's stock hWnd value (DispId -515) as a 32-bit int with no
				// conversion.
				return ocx.hWnd;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("hWnd"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.hWnd = value;
			}
		}

		/// <summary>
		/// From here on, every property reads and writes the control directly. Each throws
		/// InvalidActiveXStateException while ocx is null, including before the control is created
		/// at design time. Hidden keeps the designer from writing the value into generated code.
		/// </summary>
		[
			DispId(1),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color BorderColor
		{
			get
			{
				// Unlike the four stock properties, this and the members after it check only ocx
				// and not PropsValid, so once ocx is bound a read goes to the control even while
				// AxHost is still loading properties.
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BorderColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				// Converts back from OLE_COLOR, so 0x000000FF comes back as a color with R 255, G
				// 0, B 0.
				return GetColorFromOleColor(ocx.BorderColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BorderColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Converts with the same rule as BackColor: Color.Red is sent as 0x000000FF.
				ocx.BorderColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// The enum type comes from the control's type library. The wrapper passes any value
		/// through without checking it.
		/// </summary>
		[
			DispId(2),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumBorder BorderType
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BorderType"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				// The getter returns the control's value as enumBorder, so a number the enum does
				// not name still comes back; Enum.IsDefined can tell such a value apart.
				return ocx.BorderType;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BorderType"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.BorderType = value;
			}
		}

		/// <summary>
		/// DispId 3 names this property on the control's dispatch interface; the bool goes to and
		/// from the control with no base fallback.
		/// </summary>
		[
			DispId(3),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool ShowTitle
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ShowTitle"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ShowTitle;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ShowTitle"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ShowTitle = value;
			}
		}

		/// <summary>
		/// Converts through OLE_COLOR like BorderColor, with no base fallback.
		/// </summary>
		[
			DispId(4),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color TitleBackColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleBackColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.TitleBackColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleBackColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Alpha is dropped on the way out: Color.FromArgb(128, 255, 0, 0) is sent as
				// 0x000000FF, so reading the property back yields an opaque red.
				ocx.TitleBackColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Uses the same conversion as TitleBackColor; a system color such as
		/// SystemColors.WindowText is sent as the reference 0x80000008, not as its current RGB.
		/// </summary>
		[
			DispId(5),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color TitleForeColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleForeColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.TitleForeColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleForeColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TitleForeColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Converts the font the same way as Font. Unlike Font, there is no base value to return
		/// while ocx is null.
		/// </summary>
		[
			DispId(6),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdFont")]
		public virtual System.Drawing.Font TitleFont
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleFont"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetFontFromIFont(ocx.TitleFont);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleFont"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// The cast to StdFont ties this to the control's declared type; if
				// GetIFontFromFont returned an object that is not a StdFont, the cast would throw
				// InvalidCastException before the control is called.
				ocx.TitleFont = (stdole.StdFont)GetIFontFromFont(value);
			}
		}

		/// <summary>
		/// The string is passed to the control unchanged.
		/// </summary>
		[
			DispId(7),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.String TitleText
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleText"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TitleText;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleText"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// A null string is marshalled as a null BSTR; the wrapper does not replace it with
				// an empty string first.
				ocx.TitleText = value;
			}
		}

		/// <summary>
		/// Images go through GetPictureFromIPicture when read. On write, the IPicture from
		/// GetIPictureFromPicture is cast to StdPicture, the type the control's interface declares.
		/// </summary>
		[
			DispId(8),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdPicture")]
		public virtual System.Drawing.Image TitleBackImage
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleBackImage"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				// GetPictureFromIPicture builds a System.Drawing.Image from the control's picture
				// on each read, so the result need not be the same Image instance that was
				// assigned.
				return GetPictureFromIPicture(ocx.TitleBackImage);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleBackImage"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TitleBackImage = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// DispId 9; the bool goes straight to the control, and the header properties below are
		/// separate pass-throughs the wrapper does not coordinate with it.
		/// </summary>
		[
			DispId(9),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool ShowHeader
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ShowHeader"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ShowHeader;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ShowHeader"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ShowHeader = value;
			}
		}

		/// <summary>
		/// Converts the font the same way as Font, with no base fallback.
		/// </summary>
		[
			DispId(10),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdFont")]
		public virtual System.Drawing.Font HeaderFont
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderFont"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				// A new Font is built from the control's header IFont on each read; to change the
				// header font, assign a Font through the setter, which converts it back.
				return GetFontFromIFont(ocx.HeaderFont);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderFont"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderFont = (stdole.StdFont)GetIFontFromFont(value);
			}
		}

		/// <summary>
		/// Converts through OLE_COLOR like BorderColor.
		/// </summary>
		[
			DispId(11),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color ShadowColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ShadowColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.ShadowColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ShadowColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Color.Yellow (R 255, G 255, B 0) is sent as 0x0000FFFF; the red and blue bytes
				// trade places compared with a 0xRRGGBB value.
				ocx.ShadowColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// DispId 12; uses enumAlign like TitleAlign, ListAlign, PicAlign and CheckAlign, each
		/// passed to the control without a range check.
		/// </summary>
		[
			DispId(12),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumAlign HeaderAlign
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderAlign"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeaderAlign;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderAlign"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderAlign = value;
			}
		}

		/// <summary>
		/// Converted like BackColor; SystemColors.Window is sent as the system-color reference
		/// 0x80000005 rather than its RGB and reads back as SystemColors.Window.
		/// </summary>
		[
			DispId(13),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color HeaderBackColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderBackColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.HeaderBackColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderBackColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderBackColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Same conversion as HeaderBackColor; Color.Black goes out as 0x00000000.
		/// </summary>
		[
			DispId(14),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color HeaderForeColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderForeColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.HeaderForeColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderForeColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderForeColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// enumBorders (plural) is a separate type from the enumBorder used by BorderType; a value
		/// of one needs a cast to be assigned to the other.
		/// </summary>
		[
			DispId(15),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumBorders HeaderBorder
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderBorder"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeaderBorder;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderBorder"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderBorder = value;
			}
		}

		/// <summary>
		/// Int16 limits the value to -32768..32767. An int of 40000 cast to short arrives as -25536
		/// (40000 - 65536).
		/// </summary>
		[
			DispId(16),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 HeaderOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeaderOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// The value is already a short when it reaches here, so any narrowing happened in
				// the caller's cast before this setter ran.
				ocx.HeaderOffset = value;
			}
		}

		/// <summary>
		/// Same Int16 range as HeaderOffset.
		/// </summary>
		[
			DispId(17),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 TitleOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TitleOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Passed unchanged; for example, (short)50000 arrives at the control as -15536.
				ocx.TitleOffset = value;
			}
		}

		/// <summary>
		/// Int16 like HeaderOffset; (short)70000 arrives as 4464 (70000 - 65536).
		/// </summary>
		[
			DispId(18),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 HeaderXOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderXOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeaderXOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderXOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderXOffset = value;
			}
		}

		/// <summary>
		/// Declared as short, the same type as the System.Int16 used by HeaderXOffset; the two
		/// spellings make no difference to how the value is passed.
		/// </summary>
		[
			DispId(19),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual short HeaderYOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderYOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeaderYOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderYOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderYOffset = value;
			}
		}

		/// <summary>
		/// Same enumAlign type as HeaderAlign, so a value read from one can be assigned to the
		/// other without a cast.
		/// </summary>
		[
			DispId(20),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumAlign TitleAlign
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleAlign"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TitleAlign;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleAlign"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TitleAlign = value;
			}
		}

		/// <summary>
		/// Uses enumBorders like HeaderBorder, not the enumBorder of BorderType.
		/// </summary>
		[
			DispId(21),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumBorders TitleBorder
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleBorder"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TitleBorder;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleBorder"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TitleBorder = value;
			}
		}

		/// <summary>
		/// Int16 offset paired with TitleYOffset; both pass through with no range check in the
		/// wrapper.
		/// </summary>
		[
			DispId(22),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 TitleXOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleXOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TitleXOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleXOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TitleXOffset = value;
			}
		}

		/// <summary>
		/// Same Int16 pass-through as TitleXOffset; 32767 is the largest value that fits.
		/// </summary>
		[
			DispId(23),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 TitleYOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleYOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TitleYOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleYOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TitleYOffset = value;
			}
		}

		/// <summary>
		/// Converts through OLE_COLOR.
		/// </summary>
		[
			DispId(24),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color BackColorOdd
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BackColorOdd"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				// A color stored earlier as Color.FromArgb(18, 52, 86) was sent as 0x00563412 and
				// comes back here as R 18, G 52, B 86 with alpha 255.
				return GetColorFromOleColor(ocx.BackColorOdd);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BackColorOdd"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.BackColorOdd = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Same OLE_COLOR conversion as BackColorOdd; the wrapper does not consult AlternateColor
		/// before reading or writing either color.
		/// </summary>
		[
			DispId(25),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color BackColorEven
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BackColorEven"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.BackColorEven);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BackColorEven"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.BackColorEven = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// The bool is passed through unchanged.
		/// </summary>
		[
			DispId(26),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool AlternateColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("AlternateColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.AlternateColor;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("AlternateColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Setting this does not touch BackColorOdd or BackColorEven in the wrapper; any
				// link between them is up to the control.
				ocx.AlternateColor = value;
			}
		}

		/// <summary>
		/// DispId 27; pairs by name with MaskColor, but the wrapper forwards each one
		/// independently.
		/// </summary>
		[
			DispId(27),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool MaskBitmap
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MaskBitmap"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.MaskBitmap;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MaskBitmap"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.MaskBitmap = value;
			}
		}

		/// <summary>
		/// Converts through OLE_COLOR like BorderColor.
		/// </summary>
		[
			DispId(28),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color MaskColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MaskColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.MaskColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MaskColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Color.White is sent as 0x00FFFFFF, and Color.Transparent, which is white with
				// alpha 0, is sent as the same value because the alpha byte is dropped.
				ocx.MaskColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Uses the same picture conversion as TitleBackImage.
		/// </summary>
		[
			DispId(29),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdPicture")]
		public virtual System.Drawing.Image HeaderPicture
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderPicture"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetPictureFromIPicture(ocx.HeaderPicture);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderPicture"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Reading right after writing returns an Image built from the control's IPicture,
				// which may not be the same instance that was assigned here.
				ocx.HeaderPicture = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// This is an Int16 count, so it is limited to -32768..32767 like the other Int16
		/// properties.
		/// </summary>
		[
			DispId(30),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 HeaderPicRows
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderPicRows"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeaderPicRows;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderPicRows"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Paired with HeaderPicCols; the wrapper forwards both without checking them
				// against HeaderPicture.
				ocx.HeaderPicRows = value;
			}
		}

		/// <summary>
		/// Int16 like HeaderPicRows; zero and negative values reach the control unchanged.
		/// </summary>
		[
			DispId(31),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 HeaderPicCols
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderPicCols"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeaderPicCols;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeaderPicCols"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeaderPicCols = value;
			}
		}

		/// <summary>
		/// DispId 32; an Int16 forwarded unchanged, so -1 reaches the control as -1 rather than
		/// being clamped.
		/// </summary>
		[
			DispId(32),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 HeightOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeightOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HeightOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HeightOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HeightOffset = value;
			}
		}

		/// <summary>
		/// DispId 33; relates to HorzRange and HorzAutoSize by name only, since the wrapper
		/// forwards each one on its own.
		/// </summary>
		[
			DispId(33),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool HorzScroll
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzScroll"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HorzScroll;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzScroll"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HorzScroll = value;
			}
		}

		/// <summary>
		/// Converted like BackColor; Color.Green (R 0, G 128, B 0) is sent as 0x00008000.
		/// </summary>
		[
			DispId(34),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color SelectedBackColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectedBackColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.SelectedBackColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectedBackColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SelectedBackColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Same conversion as SelectedBackColor; this pair is forwarded independently of
		/// NoFocusBackColor and NoFocusForeColor.
		/// </summary>
		[
			DispId(35),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color SelectedForeColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectedForeColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.SelectedForeColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectedForeColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SelectedForeColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Int16, so at most 32767; a range computed as an int must be cast, and (short)33000
		/// arrives as -32536.
		/// </summary>
		[
			DispId(36),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 HorzRange
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzRange"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HorzRange;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzRange"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HorzRange = value;
			}
		}

		/// <summary>
		/// DispId 37; the wrapper does not recompute or reread HorzRange when this changes.
		/// </summary>
		[
			DispId(37),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool HorzAutoSize
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzAutoSize"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HorzAutoSize;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzAutoSize"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HorzAutoSize = value;
			}
		}

		/// <summary>
		/// enumPreColumn value forwarded without a range check, like the other enum properties.
		/// </summary>
		[
			DispId(38),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumPreColumn PreColumnType
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PreColumnType"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.PreColumnType;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PreColumnType"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.PreColumnType = value;
			}
		}

		/// <summary>
		/// Int16 width; unlike get_ColumnWidth it is a plain property with no column position.
		/// </summary>
		[
			DispId(39),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 PreColumnWidth
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PreColumnWidth"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.PreColumnWidth;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PreColumnWidth"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.PreColumnWidth = value;
			}
		}

		/// <summary>
		/// DispId 40; per-item selection is reached through get_ListSelect and set_ListSelect, and
		/// the wrapper keeps no selection state of its own.
		/// </summary>
		[
			DispId(40),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool MultiSelect
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MultiSelect"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.MultiSelect;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MultiSelect"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.MultiSelect = value;
			}
		}

		/// <summary>
		/// enumAlign like HeaderAlign; forwarded without a range check.
		/// </summary>
		[
			DispId(41),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumAlign ListAlign
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ListAlign"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ListAlign;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ListAlign"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ListAlign = value;
			}
		}

		/// <summary>
		/// Item positions use int here, while column positions elsewhere use Int16. Both values are
		/// passed to the control unchanged.
		/// </summary>
		[
			DispId(42),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual int Selected
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("Selected"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.Selected;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("Selected"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// An int, so values above 32767 pass through without the wrap an Int16 property
				// would cause.
				ocx.Selected = value;
			}
		}

		/// <summary>
		/// This is an int like Selected, so item positions can exceed the Int16 range that column
		/// positions use.
		/// </summary>
		[
			DispId(43),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual int ListIndex
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ListIndex"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ListIndex;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ListIndex"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Setting this from .NET goes to the control directly; whether the control then
				// raises Change is up to the control, not the wrapper.
				ocx.ListIndex = value;
			}
		}

		/// <summary>
		/// DispId 44; the line color is the separate HorzGridColor property.
		/// </summary>
		[
			DispId(44),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool HorzGridLines
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzGridLines"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.HorzGridLines;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzGridLines"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.HorzGridLines = value;
			}
		}

		/// <summary>
		/// Converts through OLE_COLOR.
		/// </summary>
		[
			DispId(45),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color HorzGridColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzGridColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.HorzGridColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("HorzGridColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Color.FromArgb(200, 200, 200) is sent as 0x00C8C8C8.
				ocx.HorzGridColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Vertical counterpart of HorzGridLines, with its color in VertGridColor.
		/// </summary>
		[
			DispId(46),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool VertGridLines
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("VertGridLines"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.VertGridLines;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("VertGridLines"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.VertGridLines = value;
			}
		}

		/// <summary>
		/// Same OLE_COLOR conversion as HorzGridColor.
		/// </summary>
		[
			DispId(47),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color VertGridColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("VertGridColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.VertGridColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("VertGridColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.VertGridColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// enumTitles value forwarded without a check; the wrapper does not relate it to TitleText.
		/// </summary>
		[
			DispId(48),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumTitles TitleTextStyle
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleTextStyle"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TitleTextStyle;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TitleTextStyle"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TitleTextStyle = value;
			}
		}

		/// <summary>
		/// DispId 49; enumFocus value forwarded without a check.
		/// </summary>
		[
			DispId(49),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumFocus FocusType
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("FocusType"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.FocusType;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("FocusType"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.FocusType = value;
			}
		}

		/// <summary>
		/// Converted through OLE_COLOR; relates by name to SubTextFont and SubTextIndent, which the
		/// wrapper forwards separately.
		/// </summary>
		[
			DispId(50),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color SubTextColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubTextColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.SubTextColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubTextColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SubTextColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Converts the font the same way as Font, with no base fallback.
		/// </summary>
		[
			DispId(51),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdFont")]
		public virtual System.Drawing.Font SubTextFont
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubTextFont"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetFontFromIFont(ocx.SubTextFont);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubTextFont"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// The wrapper caches no font or height, so SubTextHeight and CalcSubTextHeight are
				// answered entirely by the control.
				ocx.SubTextFont = (stdole.StdFont)GetIFontFromFont(value);
			}
		}

		/// <summary>
		/// Int16 forwarded unchanged; (short)-10 reaches the control as -10.
		/// </summary>
		[
			DispId(52),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 SubTextIndent
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubTextIndent"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SubTextIndent;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubTextIndent"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SubTextIndent = value;
			}
		}

		/// <summary>
		/// DispId 53; vertical counterpart of ScrollOnHThumb, forwarded as a bool.
		/// </summary>
		[
			DispId(53),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool ScrollOnVThumb
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ScrollOnVThumb"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ScrollOnVThumb;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ScrollOnVThumb"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ScrollOnVThumb = value;
			}
		}

		/// <summary>
		/// Horizontal counterpart of ScrollOnVThumb, forwarded as a bool.
		/// </summary>
		[
			DispId(54),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool ScrollOnHThumb
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ScrollOnHThumb"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ScrollOnHThumb;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ScrollOnHThumb"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ScrollOnHThumb = value;
			}
		}

		/// <summary>
		/// DispId 55; the Tips* properties after it are separate pass-throughs, and SetTips is
		/// raised only from the control's sink.
		/// </summary>
		[
			DispId(55),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool TipsDisplay
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsDisplay"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TipsDisplay;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsDisplay"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TipsDisplay = value;
			}
		}

		/// <summary>
		/// Converts through OLE_COLOR like BorderColor.
		/// </summary>
		[
			DispId(56),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color TipsBackColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsBackColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.TipsBackColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsBackColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Color.Cyan (R 0, G 255, B 255) is sent as 0x00FFFF00.
				ocx.TipsBackColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// The exception text uses the same literal name as the property, so renaming the property
		/// means changing the string in both accessors too.
		/// </summary>
		[
			DispId(57),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color TipsForeFolor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsForeFolor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.TipsForeFolor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsForeFolor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TipsForeFolor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Int16 forwarded unchanged, with no range check in the wrapper.
		/// </summary>
		[
			DispId(58),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 TipsDistance
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsDistance"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TipsDistance;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsDistance"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TipsDistance = value;
			}
		}

		/// <summary>
		/// enumTipsPosn value forwarded without a check.
		/// </summary>
		[
			DispId(59),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumTipsPosn TipsPosition
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsPosition"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TipsPosition;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsPosition"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TipsPosition = value;
			}
		}

		/// <summary>
		/// Null is marshalled as a null BSTR, as with TitleText.
		/// </summary>
		[
			DispId(60),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.String TipsText
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsText"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.TipsText;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsText"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TipsText = value;
			}
		}

		/// <summary>
		/// Converted through IFont and cast to StdFont like Font, but with no base fallback while
		/// ocx is null.
		/// </summary>
		[
			DispId(61),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdFont")]
		public virtual System.Drawing.Font TipsFont
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsFont"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetFontFromIFont(ocx.TipsFont);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("TipsFont"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.TipsFont = (stdole.StdFont)GetIFontFromFont(value);
			}
		}

		/// <summary>
		/// Uses the same picture conversion as TitleBackImage.
		/// </summary>
		[
			DispId(62),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdPicture")]
		public virtual System.Drawing.Image Picture
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("Picture"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetPictureFromIPicture(ocx.Picture);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("Picture"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Separate from BackImage and TitleBackImage; each picture property maps to its
				// own DispId on the control.
				ocx.Picture = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// enumAlign forwarded without a check; the Pic* properties below are each forwarded on
		/// their own.
		/// </summary>
		[
			DispId(63),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumAlign PicAlign
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicAlign"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.PicAlign;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicAlign"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.PicAlign = value;
			}
		}

		/// <summary>
		/// Int16 count; (short)33000 arrives as -32536, so a count computed as an int needs its
		/// range checked before the cast.
		/// </summary>
		[
			DispId(64),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 PicCols
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicCols"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.PicCols;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicCols"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.PicCols = value;
			}
		}

		/// <summary>
		/// Paired by name with PicCols; the wrapper does not relate either one to Picture.
		/// </summary>
		[
			DispId(65),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 PicRows
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicRows"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.PicRows;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicRows"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.PicRows = value;
			}
		}

		/// <summary>
		/// Int16 offset forwarded unchanged.
		/// </summary>
		[
			DispId(66),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 PicXOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicXOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.PicXOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicXOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.PicXOffset = value;
			}
		}

		/// <summary>
		/// Y counterpart of PicXOffset, also forwarded unchanged.
		/// </summary>
		[
			DispId(67),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 PicYOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicYOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.PicYOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("PicYOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.PicYOffset = value;
			}
		}

		/// <summary>
		/// Whole-control enumAlign setting; per-column alignment goes through set_ColumnCheckAlign,
		/// which takes a short instead.
		/// </summary>
		[
			DispId(68),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumAlign CheckAlign
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckAlign"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.CheckAlign;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckAlign"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.CheckAlign = value;
			}
		}

		/// <summary>
		/// Int16 forwarded unchanged; paired with CheckYOffset.
		/// </summary>
		[
			DispId(69),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 CheckXOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckXOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.CheckXOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckXOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.CheckXOffset = value;
			}
		}

		/// <summary>
		/// Y counterpart of CheckXOffset, forwarded unchanged.
		/// </summary>
		[
			DispId(70),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 CheckYOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckYOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.CheckYOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckYOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.CheckYOffset = value;
			}
		}

		/// <summary>
		/// DispId 71; bool forwarded unchanged.
		/// </summary>
		[
			DispId(71),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool MultiLine
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MultiLine"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.MultiLine;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("MultiLine"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.MultiLine = value;
			}
		}

		/// <summary>
		/// DispId 72; bool forwarded unchanged.
		/// </summary>
		[
			DispId(72),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool SelectOnScroll
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectOnScroll"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SelectOnScroll;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectOnScroll"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SelectOnScroll = value;
			}
		}

		/// <summary>
		/// Column positions are Int16, matching the column-indexed methods below.
		/// </summary>
		[
			DispId(73),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 SortColumn
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortColumn"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SortColumn;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortColumn"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// The setter makes no call to SortList or SortNewColumn; those are separate
				// methods a caller invokes itself.
				ocx.SortColumn = value;
			}
		}

		/// <summary>
		/// enumSortDir value forwarded without a check.
		/// </summary>
		[
			DispId(74),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumSortDir SortDirection
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortDirection"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SortDirection;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortDirection"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SortDirection = value;
			}
		}

		/// <summary>
		/// DispId 75; bool forwarded unchanged.
		/// </summary>
		[
			DispId(75),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool SortOnCase
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortOnCase"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SortOnCase;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortOnCase"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SortOnCase = value;
			}
		}

		/// <summary>
		/// DispId 76; ArrowAlign and the arrow offsets below are separate properties.
		/// </summary>
		[
			DispId(76),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool SortArrows
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortArrows"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SortArrows;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SortArrows"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SortArrows = value;
			}
		}

		/// <summary>
		/// Uses the same picture conversion as TitleBackImage.
		/// </summary>
		[
			DispId(77),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdPicture")]
		public virtual System.Drawing.Image CheckPicDown
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckPicDown"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetPictureFromIPicture(ocx.CheckPicDown);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckPicDown"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Down, up and disabled check pictures are three separate properties, each
				// converted on its own.
				ocx.CheckPicDown = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// Same picture conversion as CheckPicDown, under DispId 78.
		/// </summary>
		[
			DispId(78),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdPicture")]
		public virtual System.Drawing.Image CheckPicUp
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckPicUp"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetPictureFromIPicture(ocx.CheckPicUp);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckPicUp"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.CheckPicUp = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// This is passed as a string, not a char, so the wrapper does not limit its length.
		/// </summary>
		[
			DispId(79),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.String BreakChar
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BreakChar"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.BreakChar;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BreakChar"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// An empty or multi-character string reaches the control exactly as given.
				ocx.BreakChar = value;
			}
		}

		/// <summary>
		/// Int16 column position, paired with SubColumnEnd; the wrapper does not compare the two.
		/// </summary>
		[
			DispId(80),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 SubColumnStart
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubColumnStart"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SubColumnStart;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubColumnStart"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SubColumnStart = value;
			}
		}

		/// <summary>
		/// Column positions use Int16 here, as in SortColumn.
		/// </summary>
		[
			DispId(81),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 SubColumnEnd
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubColumnEnd"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SubColumnEnd;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SubColumnEnd"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SubColumnEnd = value;
			}
		}

		/// <summary>
		/// Bool forwarded unchanged; relates to ScrollSpeed by name only.
		/// </summary>
		[
			DispId(82),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool SmoothScroll
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SmoothScroll"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SmoothScroll;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SmoothScroll"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SmoothScroll = value;
			}
		}

		/// <summary>
		/// Int16 forwarded unchanged.
		/// </summary>
		[
			DispId(83),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 ScrollSpeed
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ScrollSpeed"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ScrollSpeed;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ScrollSpeed"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ScrollSpeed = value;
			}
		}

		/// <summary>
		/// DispId 84; AddImage and RemoveImage change the image list through method calls, separate
		/// from this flag.
		/// </summary>
		[
			DispId(84),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool UseImageList
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("UseImageList"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.UseImageList;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("UseImageList"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.UseImageList = value;
			}
		}

		/// <summary>
		/// This is an Int16 count, so it is limited to -32768..32767.
		/// </summary>
		[
			DispId(85),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 ImageListCount
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ImageListCount"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ImageListCount;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ImageListCount"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Being settable, this is a plain write to the control; AddImage and RemoveImage
				// are separate calls and the wrapper does not adjust this count for them.
				ocx.ImageListCount = value;
			}
		}

		/// <summary>
		/// DispId 86; bool forwarded unchanged.
		/// </summary>
		[
			DispId(86),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool SmallIcons
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SmallIcons"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SmallIcons;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SmallIcons"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SmallIcons = value;
			}
		}

		/// <summary>
		/// Uses the same picture conversion as TitleBackImage.
		/// </summary>
		[
			DispId(87),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdPicture")]
		public virtual System.Drawing.Image BackImage
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BackImage"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetPictureFromIPicture(ocx.BackImage);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("BackImage"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Unlike BackColor, this has no base fallback and throws while ocx is null.
				ocx.BackImage = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}

		/// <summary>
		/// OLE_COLOR conversion as in BackColor; Color.FromArgb(0, 0, 128) is sent as 0x00800000.
		/// </summary>
		[
			DispId(88),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color NoFocusBackColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("NoFocusBackColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.NoFocusBackColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("NoFocusBackColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.NoFocusBackColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// Same conversion as NoFocusBackColor.
		/// </summary>
		[
			DispId(89),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("System.UInt32")]
		public virtual System.Drawing.Color NoFocusForeColor
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("NoFocusForeColor"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetColorFromOleColor(ocx.NoFocusForeColor);

			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("NoFocusForeColor"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.NoFocusForeColor = GetOleColorFromColor(value);
			}
		}

		/// <summary>
		/// DispId 90; the editing flow runs through StartLabelEdit, CancelEdit and the
		/// BeforeLabelEdit and AfterLabelEdit events.
		/// </summary>
		[
			DispId(90),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual bool LabelEdit
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("LabelEdit"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.LabelEdit;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("LabelEdit"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.LabelEdit = value;
			}
		}

		/// <summary>
		/// enumSelectStyle value forwarded without a check.
		/// </summary>
		[
			DispId(91),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumSelectStyle SelectedStyle
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectedStyle"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.SelectedStyle;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("SelectedStyle"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.SelectedStyle = value;
			}
		}

		/// <summary>
		/// enumArrowAlign is its own type, not enumAlign, so a value read from HeaderAlign needs a
		/// cast to be used here.
		/// </summary>
		[
			DispId(92),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual CTLISTLib.enumArrowAlign ArrowAlign
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ArrowAlign"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ArrowAlign;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ArrowAlign"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ArrowAlign = value;
			}
		}

		/// <summary>
		/// Int16 forwarded unchanged.
		/// </summary>
		[
			DispId(93),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 ArrowXOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ArrowXOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ArrowXOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ArrowXOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ArrowXOffset = value;
			}
		}

		/// <summary>
		/// Y counterpart of ArrowXOffset, forwarded unchanged.
		/// </summary>
		[
			DispId(94),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public virtual System.Int16 ArrowYOffset
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ArrowYOffset"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return ocx.ArrowYOffset;
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("ArrowYOffset"
							, AxHost.ActiveXInvokeKind.PropertySet);

				ocx.ArrowYOffset = value;
			}
		}

		/// <summary>
		/// Uses the same picture conversion as TitleBackImage.
		/// </summary>
		[
			DispId(95),
			 DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		[ComAliasName("stdole.StdPicture")]
		public virtual System.Drawing.Image CheckPicDisabled
		{
			get
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckPicDisabled"
							, AxHost.ActiveXInvokeKind.PropertyGet);

				return GetPictureFromIPicture(ocx.CheckPicDisabled);
			}
			set
			{
				if (ocx == null)
				  throw new AxHost.InvalidActiveXStateException("CheckPicDisabled"
							, AxHost.ActiveXInvokeKind.PropertySet);

				// Third of the check pictures with CheckPicDown and CheckPicUp, converted
				// independently of them.
				ocx.CheckPicDisabled = (stdole.StdPicture)GetIPictureFromPicture(value);
			}
		}


		#endregion
 
 
		#region Method Hashtable


		/// <summary>
		/// The constructor also registers this method as the AxHost about-box delegate, so it runs
		/// when the about box is chosen in the designer.
		/// </summary>
		public virtual void AboutBox()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("AboutBox"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// With ocx null this throws, so choosing the about box before the control exists
			// raises InvalidActiveXStateException.
			ocx.AboutBox();
		}

		/// <summary>
		/// C# has no named indexed properties, so the control's indexed properties appear as
		/// get_/set_ method pairs. Here nIndex is Int16, unlike the int item positions used
		/// elsewhere.
		/// </summary>
		public virtual System.Drawing.Image get_ListImage(System.Int16 nIndex)
		{
			// Indexed accessors report MethodInvoke, not PropertyGet or PropertySet, as the
			// exception kind, because they are methods on this wrapper.
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListImage"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Returns the image converted from the control's IPicture.
			return GetPictureFromIPicture(ocx.get_ListImage(nIndex));
		}

		/// <summary>
		/// param0 is a raw StdPicture, whereas get_ListImage returns a converted Image. The caller
		/// must supply the COM picture.
		/// </summary>
		public virtual void set_ListImage(System.Int16 nIndex
						, stdole.StdPicture param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListImage"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Unlike the Image properties, no conversion happens here; the StdPicture reaches the
			// control as given.
			ocx.set_ListImage(nIndex
					, param0
					);
		}


		/// <summary>
		/// Item position is int. The short result is returned unchanged.
		/// </summary>
		public virtual short get_ListFontBold(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListFontBold"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// The short is not turned into a bool; it is the control's value unchanged.
			return ocx.get_ListFontBold(nIndex);
		}

		/// <summary>
		/// The short value is passed to the control unchanged.
		/// </summary>
		public virtual void set_ListFontBold(int nIndex
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListFontBold"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// The item position is int and the value is short; swapping the arguments would not
			// compile, since an int does not convert implicitly to short.
			ocx.set_ListFontBold(nIndex
					, param0
					);
		}


		/// <summary>
		/// Item-indexed getter: int position in, short result out, both unchanged.
		/// </summary>
		public virtual short get_ListIndent(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListIndent"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListIndent(nIndex);
		}

		/// <summary>
		/// A computed int indent needs a cast; (short)36000 would reach the control as -29536.
		/// </summary>
		public virtual void set_ListIndent(int nIndex
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListIndent"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListIndent(nIndex
					, param0
					);
		}


		/// <summary>
		/// Per-item selection flag as a bool; the wrapper keeps no selection list, so each call
		/// goes to the control.
		/// </summary>
		public virtual bool get_ListSelect(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListSelect"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListSelect(nIndex);
		}

		/// <summary>
		/// Selecting one item here does not clear others in the wrapper; any such rule belongs to
		/// the control.
		/// </summary>
		public virtual void set_ListSelect(int nIndex
						, bool param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListSelect"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListSelect(nIndex
					, param0
					);
		}


		/// <summary>
		/// The int stored against the item is passed through without interpretation.
		/// </summary>
		public virtual int get_ListData(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListData"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// This int is unrelated to ListCargo, which keeps a string per item; the two are
			// separate accessors.
			return ocx.get_ListData(nIndex);
		}

		/// <summary>
		/// Any int, including 0 and negative values, is forwarded unchanged.
		/// </summary>
		public virtual void set_ListData(int nIndex
						, int param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListData"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListData(nIndex
					, param0
					);
		}


		/// <summary>
		/// This takes two positions: the item as int and the column as Int16.
		/// </summary>
		public virtual short get_ListColumnPicSelect(int nIndex
						, short nColumn
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListColumnPicSelect"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// The pair is forwarded as given: nIndex stays an int and nColumn a short.
			return ocx.get_ListColumnPicSelect(nIndex
						, nColumn);
		}

		/// <summary>
		/// The value comes last, after the item and column positions, matching the order the
		/// control's method takes.
		/// </summary>
		public virtual void set_ListColumnPicSelect(int nIndex
						, short nColumn
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListColumnPicSelect"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListColumnPicSelect(nIndex
						, nColumn
						, param0
						);
		}


		/// <summary>
		/// Returns a short, not a bool, so more than two states can be represented if the control
		/// uses them.
		/// </summary>
		public virtual short get_ListColumnCheck(int nIndex
						, short nColumn
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListColumnCheck"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListColumnCheck(nIndex
						, nColumn);
		}

		/// <summary>
		/// Setting the state from code goes straight to the control; the wrapper raises no
		/// CheckClick for it.
		/// </summary>
		public virtual void set_ListColumnCheck(int nIndex
						, short nColumn
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListColumnCheck"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListColumnCheck(nIndex
						, nColumn
						, param0
						);
		}


		/// <summary>
		/// Column-indexed accessors take an Int16 position.
		/// </summary>
		public virtual short get_ColumnCheckAlign(short nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnCheckAlign"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Returns a short rather than enumAlign, unlike the CheckAlign property.
			return ocx.get_ColumnCheckAlign(nIndex);
		}

		/// <summary>
		/// Takes a short; an enumAlign value needs an explicit (short) cast.
		/// </summary>
		public virtual void set_ColumnCheckAlign(short nIndex
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnCheckAlign"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnCheckAlign(nIndex
					, param0
					);
		}


		/// <summary>
		/// Column-level picture alignment as a short; PicAlign is the enumAlign property.
		/// </summary>
		public virtual short get_ColumnPictureAlign(short nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnPictureAlign"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ColumnPictureAlign(nIndex);
		}

		/// <summary>
		/// Int16 column and short value, both forwarded unchanged.
		/// </summary>
		public virtual void set_ColumnPictureAlign(short nIndex
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnPictureAlign"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnPictureAlign(nIndex
					, param0
					);
		}


		/// <summary>
		/// Returns a short, not an Image; unlike get_ListImage, no picture conversion happens.
		/// </summary>
		public virtual short get_ListColumnPicture(int nIndex
						, short nColumn
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListColumnPicture"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListColumnPicture(nIndex
						, nColumn);
		}

		/// <summary>
		/// The short is forwarded as is; the wrapper does not compare it with ImageListCount.
		/// </summary>
		public virtual void set_ListColumnPicture(int nIndex
						, short nColumn
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListColumnPicture"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListColumnPicture(nIndex
						, nColumn
						, param0
						);
		}


		/// <summary>
		/// Takes the same int item and Int16 column pair as get_ListColumnPicSelect.
		/// </summary>
		public virtual System.String get_ListColumnText(int nIndex
						, short nColumn
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListColumnText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Returns the control's string; a null BSTR from the control arrives as null, not as
			// an empty string.
			return ocx.get_ListColumnText(nIndex
						, nColumn);
		}

		/// <summary>
		/// Separate from set_ListText, which takes only an item position; this one also needs the
		/// column.
		/// </summary>
		public virtual void set_ListColumnText(int nIndex
						, short nColumn
						, System.String param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListColumnText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListColumnText(nIndex
						, nColumn
						, param0
						);
		}


		/// <summary>
		/// Per-item value; CalcSubTextHeight and SubTextHeight are separate methods answered by the
		/// control.
		/// </summary>
		public virtual short get_ListSubHeight(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListSubHeight"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListSubHeight(nIndex);
		}

		/// <summary>
		/// Short value forwarded unchanged for the given int item position.
		/// </summary>
		public virtual void set_ListSubHeight(int nIndex
						, short param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListSubHeight"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListSubHeight(nIndex
					, param0
					);
		}


		/// <summary>
		/// String kept per item, separate from the int of get_ListData.
		/// </summary>
		public virtual System.String get_ListCargo(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListCargo"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListCargo(nIndex);
		}

		/// <summary>
		/// Null is marshalled as a null BSTR.
		/// </summary>
		public virtual void set_ListCargo(int nIndex
						, System.String param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListCargo"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListCargo(nIndex
					, param0
					);
		}


		/// <summary>
		/// Per-item string, separate from get_ListText.
		/// </summary>
		public virtual System.String get_ListSubText(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListSubText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListSubText(nIndex);
		}

		/// <summary>
		/// Forwarded unchanged; SubTextFont, SubTextColor and SubTextIndent are the matching
		/// appearance properties.
		/// </summary>
		public virtual void set_ListSubText(int nIndex
						, System.String param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListSubText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListSubText(nIndex
					, param0
					);
		}


		/// <summary>
		/// Returns a Color converted from the control's OLE_COLOR.
		/// </summary>
		public virtual System.Drawing.Color get_ColumnForeColor(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnForeColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// A value of 0x000000FF from the control comes back as R 255, G 0, B 0; a system-color
			// reference comes back as the matching SystemColors entry.
			return GetColorFromOleColor(ocx.get_ColumnForeColor(nIndex));
		}

		/// <summary>
		/// param0 is a raw OLE_COLOR, not a Color. To get red, pass
		/// (uint)ColorTranslator.ToOle(Color.Red), which is 0x000000FF.
		/// </summary>
		public virtual void set_ColumnForeColor(System.Int16 nIndex, System.UInt32 param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnForeColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// No conversion is applied, so unchecked((uint)Color.Red.ToArgb()) would send
			// 0xFFFF0000, which uses ARGB byte order rather than OLE_COLOR.
			ocx.set_ColumnForeColor(nIndex, param0);
		}


		/// <summary>
		/// Per-column bool; reading it does not call SortNewColumn or SortList.
		/// </summary>
		public virtual bool get_ColumnSortable(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnSortable"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ColumnSortable(nIndex);
		}

		/// <summary>
		/// Int16 column and bool forwarded unchanged.
		/// </summary>
		public virtual void set_ColumnSortable(System.Int16 nIndex, bool param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnSortable"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnSortable(nIndex, param0);
		}


		/// <summary>
		/// Returns a Color, while set_ColumnBackColor takes a raw OLE_COLOR.
		/// </summary>
		public virtual System.Drawing.Color get_ColumnBackColor(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnBackColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Converted with GetColorFromOleColor, the same path as BackColor.
			return GetColorFromOleColor(ocx.get_ColumnBackColor(nIndex));
		}

		/// <summary>
		/// param0 is a raw OLE_COLOR: Color.Blue is passed as 0x00FF0000.
		/// </summary>
		public virtual void set_ColumnBackColor(System.Int16 nIndex, System.UInt32 param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnBackColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// A .NET Color becomes this argument through (uint)ColorTranslator.ToOle(color);
			// SystemColors.Window becomes 0x80000005.
			ocx.set_ColumnBackColor(nIndex, param0);
		}


		/// <summary>
		/// Item-level color: an int position that returns a converted Color.
		/// </summary>
		public virtual System.Drawing.Color get_ListForeColor(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListForeColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Round trip: set_ListForeColor(i, 0x00008000) followed by this getter returns R 0, G
			// 128, B 0.
			return GetColorFromOleColor(ocx.get_ListForeColor(nIndex));
		}

		/// <summary>
		/// param0 is a raw OLE_COLOR like set_ColumnForeColor, so Color.Red must be passed as
		/// 0x000000FF.
		/// </summary>
		public virtual void set_ListForeColor(int nIndex, uint param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListForeColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// The uint is forwarded as is, high byte included, so 0x80000008 is passed as a
			// system-color reference.
			ocx.set_ListForeColor(nIndex, param0);
		}


		/// <summary>
		/// Item-level background, read and converted like get_ListForeColor.
		/// </summary>
		public virtual System.Drawing.Color get_ListBackColor(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListBackColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return GetColorFromOleColor(ocx.get_ListBackColor(nIndex));
		}

		/// <summary>
		/// param0 is a raw OLE_COLOR like set_ListForeColor.
		/// </summary>
		public virtual void set_ListBackColor(int nIndex, uint param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListBackColor"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// 0x00FFFFFF sets white; the uint is forwarded unchanged.
			ocx.set_ListBackColor(nIndex, param0);
		}


		/// <summary>
		/// Main item text, separate from get_ListSubText and from the per-column text of
		/// get_ListColumnText.
		/// </summary>
		public virtual System.String get_ListText(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ListText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ListText(nIndex);
		}

		/// <summary>
		/// Null is marshalled as a null BSTR.
		/// </summary>
		public virtual void set_ListText(int nIndex
						, System.String param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ListText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ListText(nIndex
					, param0
					);
		}


		/// <summary>
		/// Returns a short, not a bool, for the given Int16 column.
		/// </summary>
		public virtual short get_ColumnCheckBox(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnCheckBox"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ColumnCheckBox(nIndex);
		}

		/// <summary>
		/// Forwarded unchanged; the check images themselves come from CheckPicDown, CheckPicUp and
		/// CheckPicDisabled.
		/// </summary>
		public virtual void set_ColumnCheckBox(System.Int16 nIndex, short param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnCheckBox"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnCheckBox(nIndex, param0);
		}


		/// <summary>
		/// Per-column bool read straight from the control.
		/// </summary>
		public virtual bool get_ColumnLock(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnLock"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ColumnLock(nIndex);
		}

		/// <summary>
		/// Forwarded unchanged; the wrapper does not consult it before column calls such as
		/// RemoveColumn.
		/// </summary>
		public virtual void set_ColumnLock(System.Int16 nIndex, bool param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnLock"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnLock(nIndex, param0);
		}


		/// <summary>
		/// Column-level string for an Int16 position; AddColumn and InsertColumn also take a
		/// caption string when creating a column.
		/// </summary>
		public virtual System.String get_ColumnText(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ColumnText(nIndex);
		}

		/// <summary>
		/// Null is marshalled as a null BSTR.
		/// </summary>
		public virtual void set_ColumnText(System.Int16 nIndex
						, System.String param0
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnText"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnText(nIndex
					, param0
					);
		}


		/// <summary>
		/// Returns a short like get_ListColumnPicture, not an Image.
		/// </summary>
		public virtual short get_ColumnPicture(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnPicture"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ColumnPicture(nIndex);
		}

		/// <summary>
		/// Int16 column and short value forwarded unchanged.
		/// </summary>
		public virtual void set_ColumnPicture(System.Int16 nIndex, short param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnPicture"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnPicture(nIndex, param0);
		}


		/// <summary>
		/// Returns a short rather than enumAlign.
		/// </summary>
		public virtual short get_ColumnTextAlign(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnTextAlign"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.get_ColumnTextAlign(nIndex);
		}

		/// <summary>
		/// Takes a short; an enumAlign value needs an explicit cast.
		/// </summary>
		public virtual void set_ColumnTextAlign(System.Int16 nIndex, short param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnTextAlign"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnTextAlign(nIndex, param0);
		}


		/// <summary>
		/// The width is Int16, matching the nWidth arguments of AddColumn and InsertColumn.
		/// </summary>
		public virtual short get_ColumnWidth(System.Int16 nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("get_ColumnWidth"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Adding two widths in C# yields an int, so storing the sum through set_ColumnWidth
			// needs a cast; 30000 + 5000 cast to short is -30536.
			return ocx.get_ColumnWidth(nIndex);
		}

		/// <summary>
		/// Forwarded unchanged; ColumnResize is relayed only from the control's sink, never from
		/// this setter.
		/// </summary>
		public virtual void set_ColumnWidth(System.Int16 nIndex, short param0)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("set_ColumnWidth"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.set_ColumnWidth(nIndex, param0);
		}


		/// <summary>
		/// Returns the control's bool result unchanged.
		/// </summary>
		public virtual bool StartLabelEdit()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("StartLabelEdit"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Works with LabelEdit and CancelEdit; BeforeLabelEdit and AfterLabelEdit, if the
			// control fires them, arrive through the multicaster.
			return ocx.StartLabelEdit();
		}


		/// <summary>
		/// No return value; the wrapper raises nothing of its own when an edit is cancelled.
		/// </summary>
		public virtual void CancelEdit()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("CancelEdit"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.CancelEdit();
		}


		/// <summary>
		/// Returns the control's int result unchanged.
		/// </summary>
		public virtual int RemoveSelected()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("RemoveSelected"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// After removal, item positions held by the caller may refer to different items;
			// ListCount reflects the new total from the control.
			return ocx.RemoveSelected();
		}


		/// <summary>
		/// Int16 image position; the bool result is returned unchanged, and ImageListCount is not
		/// adjusted by the wrapper.
		/// </summary>
		public virtual bool RemoveImage(short nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("RemoveImage"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.RemoveImage(nIndex);
		}


		/// <summary>
		/// The picture is passed as a raw StdPicture. The Int16 result is returned unchanged.
		/// </summary>
		public virtual short AddImage(stdole.StdPicture picImage)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("AddImage"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// An Image must already be a StdPicture when passed; this method does no
			// GetIPictureFromPicture conversion.
			return ocx.AddImage(picImage);
		}


		/// <summary>
		/// ctDragOver and CtlDragOver call two different control methods, ctDragOver and DragOver,
		/// with the same arguments.
		/// </summary>
		public virtual int ctDragOver(short nxPosn
						, short nyPosn
						, short nState
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ctDragOver"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Positions and state are Int16 and the int result is returned unchanged.
			return ocx.ctDragOver( nxPosn
					, nyPosn
					, nState
					);
		}


        /// <summary>
        /// The control's DragOver method is exposed under this name because a member called
        /// DragOver would hide the DragOver event inherited from Control.
        /// </summary>
        public virtual int CtlDragOver(short nxPosn
						, short nyPosn
						, short nState
						)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("CtlDragOver"
                          , AxHost.ActiveXInvokeKind.MethodInvoke);

            // The exception names CtlDragOver, the wrapper's name, not the control's DragOver.
            return ocx.DragOver(nxPosn
                    , nyPosn
                    , nState
                    );
        }

		/// <summary>
		/// Calls the control's ctDragDrop, which is a different method from the DragDrop call in
		/// CtlDragDrop.
		/// </summary>
		public virtual int ctDragDrop(short nxPosn, short nyPosn)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ctDragDrop"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Two Int16 positions forwarded; the int result is returned unchanged.
			return ocx.ctDragDrop(nxPosn, nyPosn);
		}


        /// <summary>
        /// The control's DragDrop method is exposed under this name because a member called
        /// DragDrop would hide the DragDrop event inherited from Control.
        /// </summary>
        public virtual int CtlDragDrop(short nxPosn, short nyPosn)
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("CtlDragDrop"
                          , AxHost.ActiveXInvokeKind.MethodInvoke);

            // Same shape as ctDragDrop; the exception carries the name CtlDragDrop.
            return ocx.DragDrop(nxPosn, nyPosn);
        }

		/// <summary>
		/// Takes an int item position and returns a short height computed by the control.
		/// </summary>
		public virtual short CalcSubTextHeight(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("CalcSubTextHeight"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.CalcSubTextHeight(nIndex);
		}


		/// <summary>
		/// No arguments; the short comes from the control unchanged.
		/// </summary>
		public virtual short SubTextHeight()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("SubTextHeight"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.SubTextHeight();
		}


		/// <summary>
		/// Takes an Int16 column like SortColumn; PreSort, if the control fires it, arrives through
		/// the multicaster.
		/// </summary>
		public virtual bool SortNewColumn(short nColumn)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("SortNewColumn"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.SortNewColumn(nColumn);
		}


		/// <summary>
		/// No return value; it does not reset SortColumn or SortDirection in the wrapper, which
		/// holds no copies of them.
		/// </summary>
		public virtual void CancelSort()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("CancelSort"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.CancelSort();
		}


		/// <summary>
		/// Takes no arguments; the bool result is returned unchanged.
		/// </summary>
		public virtual bool SortList()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("SortList"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.SortList();
		}


		/// <summary>
		/// The bool argument is passed to the control unchanged.
		/// </summary>
		public virtual void ReDraw(bool nType)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ReDraw"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Despite the name nType, the argument is a bool.
			ocx.ReDraw(nType);
		}


        /// <summary>
        /// A method, not a property, so it is called as ItemHeight(); the short is returned
        /// unchanged.
        /// </summary>
        public virtual short ItemHeight()
        {
            if (ocx == null)
                throw new AxHost.InvalidActiveXStateException("ItemHeight"
                          , AxHost.ActiveXInvokeKind.MethodInvoke);

            return ocx.ItemHeight();
        }

		/// <summary>
		/// The font is passed as a raw StdFont, without the Font conversion the properties use.
		/// </summary>
		public virtual void ListFont(stdole.StdFont fntFont, int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ListFont"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Argument order is font first, then item; ClearFont takes only the item position.
			ocx.ListFont(fntFont, nIndex);
		}


		/// <summary>
		/// Int item position forwarded unchanged.
		/// </summary>
		public virtual void ClearFont(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ClearFont"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			ocx.ClearFont(nIndex);
		}


		/// <summary>
		/// Int item position; the bool result comes from the control unchanged.
		/// </summary>
		public virtual bool RemoveItem(int nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("RemoveItem"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.RemoveItem(nIndex);
		}


		/// <summary>
		/// Int16 column position, unlike the int item position of RemoveItem.
		/// </summary>
		public virtual bool RemoveColumn(short nIndex)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("RemoveColumn"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.RemoveColumn(nIndex);
		}


		/// <summary>
		/// Clears through the control; the wrapper holds no item cache to reset.
		/// </summary>
		public virtual bool ClearList()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ClearList"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.ClearList();
		}


		/// <summary>
		/// The item position is int and the result is returned unchanged.
		/// </summary>
		public virtual int InsertItem(System.String strCaption
						, int nIndex
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("InsertItem"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Caption comes first and position second, the reverse of the item-indexed accessors
			// where nIndex leads.
			return ocx.InsertItem( strCaption
					, nIndex
					);
		}


		/// <summary>
		/// Column width and position are both Int16.
		/// </summary>
		public virtual short InsertColumn(System.String strCaption
						, short nWidth
						, short nIndex
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("InsertColumn"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Caption, width and position in that order; AddColumn omits the position.
			return ocx.InsertColumn( strCaption
					, nWidth
					, nIndex
					);
		}


		/// <summary>
		/// The item count is int while ColumnCount is Int16, so an item loop needs an int counter.
		/// </summary>
		public virtual int ListCount()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ListCount"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			// Each call queries the control; the wrapper keeps no count of its own.
			return ocx.ListCount();
		}


		/// <summary>
		/// Takes only text, unlike InsertItem; the int result is returned unchanged.
		/// </summary>
		public virtual int AddItem(System.String strText)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("AddItem"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.AddItem(strText);
		}


		/// <summary>
		/// Separate from ClearList; the bool result is returned unchanged.
		/// </summary>
		public virtual bool ClearColumns()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ClearColumns"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.ClearColumns();
		}


		/// <summary>
		/// Caption and Int16 width; the short result is returned unchanged.
		/// </summary>
		public virtual short AddColumn(System.String strCaption
						, short nWidth
						)
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("AddColumn"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.AddColumn( strCaption
					, nWidth
					);
		}


		/// <summary>
		/// Returns Int16, so a column loop can use a short counter, unlike ListCount.
		/// </summary>
		public virtual short ColumnCount()
		{
			if (ocx == null)
			  throw new AxHost.InvalidActiveXStateException("ColumnCount"
						, AxHost.ActiveXInvokeKind.MethodInvoke);

			return ocx.ColumnCount();
		}

		#endregion
 		#region Events

		/// <summary>
		/// The cookie is built on ocx, so it depends on AttachInterfaces having set it.
		/// </summary>
		protected override void CreateSink()
		{
			// Create the Event Binding
			try
			{
				// The sink is created before the cookie, because advising needs the object that
				// will receive the calls.
				eventMulticaster = new AxctListEventMulticaster(this);
				// Advises eventMulticaster on the control's _DctListEvents connection point. From
				// then on, the control's events arrive in the multicaster's On* methods.
				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster,typeof(CTLISTLib._DctListEvents));
			}
			catch(Exception ex)
			{
			}
		} 

		/// <summary>
		/// Pairs with CreateSink: CreateSink advises through cookie, and this disconnects that
		/// advise.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				// Unadvises the sink so the control stops calling into the multicaster.
				cookie.Disconnect();
			}
			catch(Exception ex)
			{
			}
		}

		/// <summary>
		/// Binds ocx once the control object exists. Every property and method above reads it.
		/// </summary>
		protected override void AttachInterfaces()
		{
			// If GetOcx returns an object that does not implement _DctList, the cast throws, the
			// exception is caught here, and ocx keeps its earlier value, so the guarded members
			// keep throwing.
			try 
			{
				// Casts to the dispatch interface this wrapper is built against.
				this.ocx = (CTLISTLib._DctList) GetOcx();
			} 
			catch (Exception ex) 
			{
			}
		}

		/// <summary>
		/// Called only by the multicaster. With no subscribers, the event is dropped.
		/// </summary>
		internal void RaiseOnFirstDraw(object sender, System.EventArgs e)
		{
			// Invokes each subscribed handler in the order they were added; an exception from one
			// handler stops the handlers after it.
			if (FirstDraw != null)
				FirstDraw(sender, e);
		}

		/// <summary>
		/// Internal visibility keeps code outside the assembly from raising AfterLabelEdit
		/// directly.
		/// </summary>
		internal void RaiseOnAfterLabelEdit(object sender, _DctListEvents_AfterLabelEditEvent e)
		{
			if (AfterLabelEdit != null)
				AfterLabelEdit(sender, e);
		}
 
		/// <summary>
		/// The same event object is passed on to handlers, not a copy made here.
		/// </summary>
		internal void RaiseOnBeforeLabelEdit(object sender, _DctListEvents_BeforeLabelEditEvent e)
		{
			if (BeforeLabelEdit != null)
				BeforeLabelEdit(sender, e);
		}
 
		/// <summary>
		/// sender is the wrapper, as passed by OnColumnResize.
		/// </summary>
		internal void RaiseOnColumnResize(object sender, _DctListEvents_ColumnResizeEvent e)
		{
			if (ColumnResize != null)
				ColumnResize(sender, e);
		}
 
		/// <summary>
		/// The argument object reaches PreSort handlers as OnPreSort received it.
		/// </summary>
		internal void RaiseOnPreSort(object sender, _DctListEvents_PreSortEvent e)
		{
			if (PreSort != null)
				PreSort(sender, e);
		}
 
		internal void RaiseOnDropList(object sender, _DctListEvents_DropListEvent e)
		{
			if (DropList != null)
				DropList(sender, e);
		}
 
		internal void RaiseOnDragList(object sender, _DctListEvents_DragListEvent e)
		{
			if (DragList != null)
				DragList(sender, e);
		}
 
		/// <summary>
		/// Raised only from this method, never from the ListIndex or Selected setters.
		/// </summary>
		internal void RaiseOnChange(object sender, _DctListEvents_ChangeEvent e)
		{
			if (Change != null)
				Change(sender, e);
		}
 
		/// <summary>
		/// The EventArgs object is forwarded as received, not replaced with EventArgs.Empty.
		/// </summary>
		internal void RaiseOnStartDragOut(object sender, System.EventArgs e)
		{
			if (StartDragOut != null)
				StartDragOut(sender, e);
		}
 
		internal void RaiseOnRightClick(object sender, _DctListEvents_RightClickEvent e)
		{
			if (RightClick != null)
				RightClick(sender, e);
		}
 
		internal void RaiseOnHeaderDblClick(object sender, _DctListEvents_HeaderDblClickEvent e)
		{
			if (HeaderDblClick != null)
				HeaderDblClick(sender, e);
		}
 
		internal void RaiseOnItemDblClick(object sender, _DctListEvents_ItemDblClickEvent e)
		{
			if (ItemDblClick != null)
				ItemDblClick(sender, e);
		}
 
		internal void RaiseOnHeaderClick(object sender, _DctListEvents_HeaderClickEvent e)
		{
			if (HeaderClick != null)
				HeaderClick(sender, e);
		}
 
		internal void RaiseOnCheckClick(object sender, _DctListEvents_CheckClickEvent e)
		{
			if (CheckClick != null)
				CheckClick(sender, e);
		}
 
		internal void RaiseOnSetTips(object sender, _DctListEvents_SetTipsEvent e)
		{
			if (SetTips != null)
				SetTips(sender, e);
		}
 
		internal void RaiseOnItemClick(object sender, _DctListEvents_ItemClickEvent e)
		{
			if (ItemClick != null)
				ItemClick(sender, e);
		}
 
		/// <summary>
		/// CtrlError is the class's DefaultEvent and is raised through this method.
		/// </summary>
		internal void RaiseOnCtrlError(object sender, _DctListEvents_CtrlErrorEvent e)
		{
			if (CtrlError != null)
				CtrlError(sender, e);
		}
 
		/// <summary>
		/// Raises MouseUpEvent; the inherited MouseUp is not raised here.
		/// </summary>
		internal void RaiseOnMouseUpEvent(object sender, _DctListEvents_MouseUpEvent e)
		{
			if (MouseUpEvent != null)
				MouseUpEvent(sender, e);
		}
 
		internal void RaiseOnMouseMoveEvent(object sender, _DctListEvents_MouseMoveEvent e)
		{
			if (MouseMoveEvent != null)
				MouseMoveEvent(sender, e);
		}
 
		internal void RaiseOnMouseDownEvent(object sender, _DctListEvents_MouseDownEvent e)
		{
			if (MouseDownEvent != null)
				MouseDownEvent(sender, e);
		}
 
		internal void RaiseOnKeyUpEvent(object sender, _DctListEvents_KeyUpEvent e)
		{
			if (KeyUpEvent != null)
				KeyUpEvent(sender, e);
		}
 
		/// <summary>
		/// Raises KeyPressEvent with the control's own argument type.
		/// </summary>
		internal void RaiseOnKeyPressEvent(object sender, _DctListEvents_KeyPressEvent e)
		{
			if (KeyPressEvent != null)
				KeyPressEvent(sender, e);
		}
 
		internal void RaiseOnKeyDownEvent(object sender, _DctListEvents_KeyDownEvent e)
		{
			if (KeyDownEvent != null)
				KeyDownEvent(sender, e);
		}
 
		/// <summary>
		/// Raises DblClick, not the inherited DoubleClick.
		/// </summary>
		internal void RaiseOnDblClick(object sender, System.EventArgs e)
		{
			if (DblClick != null)
				DblClick(sender, e);
		}
 
		/// <summary>
		/// Raises ClickEvent, not the inherited Click.
		/// </summary>
		internal void RaiseOnClickEvent(object sender, System.EventArgs e)
		{
			if (ClickEvent != null)
				ClickEvent(sender, e);
		}
 
		#endregion
	}
}
