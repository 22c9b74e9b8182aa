namespace AxCTLISTLib
{
	using System;
	using System.Drawing;
	using System.Reflection;
	using System.Reflection.Emit;
	using System.Windows.Forms;

	/// <summary>
	/// Mono has no COM: AxHost never creates the control, never calls AttachInterfaces or CreateSink,
	/// and throws from its window creation. What those would give on Windows comes from here: the
	/// managed stand-in of the control (stubs/ctList) becomes ocx, the event multicaster is advised on
	/// it, and it is hosted as this control's child. The AxHost members that throw on Mono reach
	/// Control's own code instead.
	/// </summary>
	public partial class AxctList
	{
		private void AttachStandIn()
		{
			CTLISTLib.ctListControl list = new CTLISTLib.ctListControl();
			list.Dock = DockStyle.Fill;
			this.ocx = list;
			this.eventMulticaster = new AxctListEventMulticaster(this);
			list.Advise(this.eventMulticaster);
			this.Controls.Add(list);
		}

		private delegate void MessageCall(Control control, ref Message m);
		private delegate bool MessageTest(Control control, ref Message m);

		private static readonly Action<Control> createHandle = ControlMethod<Action<Control>>("CreateHandle");
		private static readonly Action<Control, EventArgs> onHandleCreated = ControlMethod<Action<Control, EventArgs>>("OnHandleCreated");
		private static readonly Action<Control, EventArgs> onLostFocus = ControlMethod<Action<Control, EventArgs>>("OnLostFocus");
		private static readonly Action<Control, bool> setVisibleCore = ControlMethod<Action<Control, bool>>("SetVisibleCore");
		private static readonly Func<Control, char, bool> processMnemonic = ControlMethod<Func<Control, char, bool>>("ProcessMnemonic");
		private static readonly Func<Control, char, bool> isInputChar = ControlMethod<Func<Control, char, bool>>("IsInputChar");
		private static readonly MessageTest preProcessMessage = ControlMethod<MessageTest>("PreProcessMessage");
		private static readonly MessageCall wndProc = ControlMethod<MessageCall>("WndProc");
		private static readonly Func<Control, Rectangle, SizeF, BoundsSpecified, Rectangle> getScaledBounds =
			ControlMethod<Func<Control, Rectangle, SizeF, BoundsSpecified, Rectangle>>("GetScaledBounds");

		/// <summary>
		/// Control's own implementation of a method AxHost overrides, called without virtual dispatch
		/// (what base.base would be). The delegate's first parameter is the control.
		/// </summary>
		private static T ControlMethod<T>(string name) where T : Delegate
		{
			MethodInfo invoke = typeof(T).GetMethod("Invoke");
			Type[] types = Array.ConvertAll(invoke.GetParameters(), p => p.ParameterType);
			Type[] arguments = new Type[types.Length - 1];
			Array.Copy(types, 1, arguments, 0, arguments.Length);
			MethodInfo method = typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, arguments, null);
			DynamicMethod call = new DynamicMethod("Control." + name, invoke.ReturnType, types, typeof(AxctList), true);
			ILGenerator il = call.GetILGenerator();
			for (short i = 0; i < types.Length; i++)
				il.Emit(OpCodes.Ldarg, i);
			il.Emit(OpCodes.Call, method);
			il.Emit(OpCodes.Ret);
			return (T)call.CreateDelegate(typeof(T));
		}

		protected override void CreateHandle() => createHandle(this);
		protected override void OnHandleCreated(EventArgs e) => onHandleCreated(this, e);
		protected override void OnLostFocus(EventArgs e) => onLostFocus(this, e);
		protected override void SetVisibleCore(bool value) => setVisibleCore(this, value);
		protected override bool ProcessMnemonic(char charCode) => processMnemonic(this, charCode);
		protected override bool IsInputChar(char charCode) => isInputChar(this, charCode);
		public override bool PreProcessMessage(ref Message msg) => preProcessMessage(this, ref msg);
		protected override void WndProc(ref Message m) => wndProc(this, ref m);
		protected override Rectangle GetScaledBounds(Rectangle bounds, SizeF factor, BoundsSpecified specified) => getScaledBounds(this, bounds, factor, specified);

		/// <summary>The stand-in's properties are always valid.</summary>
		protected new bool PropsValid() => true;

		protected static new Color GetColorFromOleColor(uint color) => ColorTranslator.FromOle((int)color);
		protected static new uint GetOleColorFromColor(Color color) => (uint)ColorTranslator.ToOle(color);
		protected static new Font GetFontFromIFont(object font) => (font as stdole.StdFont)?.ToFont();
		protected static new object GetIFontFromFont(Font font) => stdole.StdFont.FromFont(font);
		protected static new Image GetPictureFromIPicture(object picture) => (picture as stdole.StdPicture)?.Image;
		protected static new object GetIPictureFromPicture(Image image) => image == null ? null : new stdole.StdPicture { Image = image };
	}
}
