/*
 * Gives ctListClass the control's properties, column-width accessors and events. Each is declared
 * extern with no C# body, so every get, set, call or subscription goes to the COM object the class
 * wraps. The DispIds repeat those of _DctList one for one, and each id should stay equal to its
 * _DctList twin because both describe the same control member. The members are public and virtual,
 * and ctList's CoClass attribute makes new ctList() produce this class.
 */
namespace CTLISTLib {
    using System.Runtime.InteropServices;

    /// <summary>
    /// The members of _DctList.Properties.cs and _DctListEvents_Event, implemented by the control itself.
    /// </summary>
    public partial class ctListClass {
        /// <summary>
        /// Colours here are plain uint without the OLE_COLOR alias, but they hold the same
        /// 0x00BBGGRR values as through _DctList: 0x000000FF is pure red and 0x00FF0000 is pure
        /// blue.
        /// </summary>
        [DispId(-501)] public virtual extern uint BackColor { get; set; }
        [DispId(-514)] public virtual extern bool Enabled { get; set; }
        /// <summary>
        /// Font setters take a StdFont object. A font obtained from TitleFont, HeaderFont,
        /// SubTextFont or TipsFont has the same type, so it can be passed to any of the other font
        /// properties.
        /// </summary>
        [DispId(-512)] public virtual extern stdole.StdFont Font { get; set; }
        [DispId(-513)] public virtual extern uint ForeColor { get; set; }
        [DispId(-515)] public virtual extern int hWnd { get; set; }
        [DispId(1)] public virtual extern uint BorderColor { get; set; }
        /// <summary>
        /// BorderType, HeaderBorder and the other enum-typed properties take values of CTLISTLib's
        /// enums; an int cast to one of these enums is not range-checked on the .NET side.
        /// </summary>
        [DispId(2)] public virtual extern enumBorder BorderType { get; set; }
        [DispId(3)] public virtual extern bool ShowTitle { get; set; }
        [DispId(4)] public virtual extern uint TitleBackColor { get; set; }
        [DispId(5)] public virtual extern uint TitleForeColor { get; set; }
        [DispId(6)] public virtual extern stdole.StdFont TitleFont { get; set; }
        /// <summary>
        /// Strings such as TitleText, TipsText and BreakChar are plain .NET strings here, and these
        /// declarations put no limit on their length.
        /// </summary>
        [DispId(7)] public virtual extern string TitleText { get; set; }
        /// <summary>
        /// Picture properties take a StdPicture, and assigning one object to both Picture and
        /// BackImage passes the same reference to each.
        /// </summary>
        [DispId(8)] public virtual extern stdole.StdPicture TitleBackImage { get; set; }
        [DispId(9)] public virtual extern bool ShowHeader { get; set; }
        [DispId(10)] public virtual extern stdole.StdFont HeaderFont { get; set; }
        [DispId(11)] public virtual extern uint ShadowColor { get; set; }
        /// <summary>
        /// HeaderAlign, TitleAlign, ListAlign, PicAlign and CheckAlign all share the enumAlign
        /// type, so a value read from one can be assigned to another.
        /// </summary>
        [DispId(12)] public virtual extern enumAlign HeaderAlign { get; set; }
        [DispId(13)] public virtual extern uint HeaderBackColor { get; set; }
        [DispId(14)] public virtual extern uint HeaderForeColor { get; set; }
        [DispId(15)] public virtual extern enumBorders HeaderBorder { get; set; }
        /// <summary>
        /// The offset properties are 16-bit signed shorts, so 40000 does not fit: it has to be
        /// cast, and the cast wraps it to -25536.
        /// </summary>
        [DispId(16)] public virtual extern short HeaderOffset { get; set; }
        [DispId(17)] public virtual extern short TitleOffset { get; set; }
        [DispId(18)] public virtual extern short HeaderXOffset { get; set; }
        [DispId(19)] public virtual extern short HeaderYOffset { get; set; }
        [DispId(20)] public virtual extern enumAlign TitleAlign { get; set; }
        [DispId(21)] public virtual extern enumBorders TitleBorder { get; set; }
        [DispId(22)] public virtual extern short TitleXOffset { get; set; }
        [DispId(23)] public virtual extern short TitleYOffset { get; set; }
        [DispId(24)] public virtual extern uint BackColorOdd { get; set; }
        [DispId(25)] public virtual extern uint BackColorEven { get; set; }
        [DispId(26)] public virtual extern bool AlternateColor { get; set; }
        [DispId(27)] public virtual extern bool MaskBitmap { get; set; }
        [DispId(28)] public virtual extern uint MaskColor { get; set; }
        [DispId(29)] public virtual extern stdole.StdPicture HeaderPicture { get; set; }
        [DispId(30)] public virtual extern short HeaderPicRows { get; set; }
        [DispId(31)] public virtual extern short HeaderPicCols { get; set; }
        [DispId(32)] public virtual extern short HeightOffset { get; set; }
        [DispId(33)] public virtual extern bool HorzScroll { get; set; }
        [DispId(34)] public virtual extern uint SelectedBackColor { get; set; }
        [DispId(35)] public virtual extern uint SelectedForeColor { get; set; }
        [DispId(36)] public virtual extern short HorzRange { get; set; }
        [DispId(37)] public virtual extern bool HorzAutoSize { get; set; }
        [DispId(38)] public virtual extern enumPreColumn PreColumnType { get; set; }
        [DispId(39)] public virtual extern short PreColumnWidth { get; set; }
        [DispId(40)] public virtual extern bool MultiSelect { get; set; }
        [DispId(41)] public virtual extern enumAlign ListAlign { get; set; }
        /// <summary>
        /// Selected and ListIndex are int item positions, while SortColumn, SubColumnStart and
        /// SubColumnEnd are short column numbers. This matches the split between the events' nIndex
        /// and nColumn.
        /// </summary>
        [DispId(42)] public virtual extern int Selected { get; set; }
        [DispId(43)] public virtual extern int ListIndex { get; set; }
        [DispId(44)] public virtual extern bool HorzGridLines { get; set; }
        [DispId(45)] public virtual extern uint HorzGridColor { get; set; }
        [DispId(46)] public virtual extern bool VertGridLines { get; set; }
        [DispId(47)] public virtual extern uint VertGridColor { get; set; }
        [DispId(48)] public virtual extern enumTitles TitleTextStyle { get; set; }
        [DispId(49)] public virtual extern enumFocus FocusType { get; set; }
        [DispId(50)] public virtual extern uint SubTextColor { get; set; }
        [DispId(51)] public virtual extern stdole.StdFont SubTextFont { get; set; }
        [DispId(52)] public virtual extern short SubTextIndent { get; set; }
        [DispId(53)] public virtual extern bool ScrollOnVThumb { get; set; }
        [DispId(54)] public virtual extern bool ScrollOnHThumb { get; set; }
        [DispId(55)] public virtual extern bool TipsDisplay { get; set; }
        [DispId(56)] public virtual extern uint TipsBackColor { get; set; }
        [DispId(57)] public virtual extern uint TipsForeFolor { get; set; }
        [DispId(58)] public virtual extern short TipsDistance { get; set; }
        [DispId(59)] public virtual extern enumTipsPosn TipsPosition { get; set; }
        [DispId(60)] public virtual extern string TipsText { get; set; }
        [DispId(61)] public virtual extern stdole.StdFont TipsFont { get; set; }
        [DispId(62)] public virtual extern stdole.StdPicture Picture { get; set; }
        [DispId(63)] public virtual extern enumAlign PicAlign { get; set; }
        [DispId(64)] public virtual extern short PicCols { get; set; }
        [DispId(65)] public virtual extern short PicRows { get; set; }
        [DispId(66)] public virtual extern short PicXOffset { get; set; }
        [DispId(67)] public virtual extern short PicYOffset { get; set; }
        [DispId(68)] public virtual extern enumAlign CheckAlign { get; set; }
        [DispId(69)] public virtual extern short CheckXOffset { get; set; }
        [DispId(70)] public virtual extern short CheckYOffset { get; set; }
        [DispId(71)] public virtual extern bool MultiLine { get; set; }
        [DispId(72)] public virtual extern bool SelectOnScroll { get; set; }
        [DispId(73)] public virtual extern short SortColumn { get; set; }
        [DispId(74)] public virtual extern enumSortDir SortDirection { get; set; }
        [DispId(75)] public virtual extern bool SortOnCase { get; set; }
        [DispId(76)] public virtual extern bool SortArrows { get; set; }
        [DispId(77)] public virtual extern stdole.StdPicture CheckPicDown { get; set; }
        [DispId(78)] public virtual extern stdole.StdPicture CheckPicUp { get; set; }
        [DispId(79)] public virtual extern string BreakChar { get; set; }
        [DispId(80)] public virtual extern short SubColumnStart { get; set; }
        [DispId(81)] public virtual extern short SubColumnEnd { get; set; }
        [DispId(82)] public virtual extern bool SmoothScroll { get; set; }
        [DispId(83)] public virtual extern short ScrollSpeed { get; set; }
        [DispId(84)] public virtual extern bool UseImageList { get; set; }
        [DispId(85)] public virtual extern short ImageListCount { get; set; }
        [DispId(86)] public virtual extern bool SmallIcons { get; set; }
        [DispId(87)] public virtual extern stdole.StdPicture BackImage { get; set; }
        [DispId(88)] public virtual extern uint NoFocusBackColor { get; set; }
        [DispId(89)] public virtual extern uint NoFocusForeColor { get; set; }
        [DispId(90)] public virtual extern bool LabelEdit { get; set; }
        [DispId(91)] public virtual extern enumSelectStyle SelectedStyle { get; set; }
        [DispId(92)] public virtual extern enumArrowAlign ArrowAlign { get; set; }
        [DispId(93)] public virtual extern short ArrowXOffset { get; set; }
        [DispId(94)] public virtual extern short ArrowYOffset { get; set; }
        [DispId(95)] public virtual extern stdole.StdPicture CheckPicDisabled { get; set; }

        /// <summary>
        /// Column width is the only value read through a method with an argument.
        /// get_ColumnWidth(nIndex) and set_ColumnWidth(nIndex, p1) share DispId 124, as in
        /// _DctList, so set_ColumnWidth(3, 120) followed by get_ColumnWidth(3) address the same
        /// column.
        /// </summary>
        [DispId(124)]
        public virtual extern short get_ColumnWidth(short nIndex);

        /// <summary>
        /// p1 is the new width; like nIndex it is a short, so widths above 32767 cannot be passed.
        /// </summary>
        [DispId(124)]
        public virtual extern void set_ColumnWidth(short nIndex, short p1);

        /// <summary>
        /// Events are extern as well: adding or removing a handler has no C# body here and is
        /// carried out by the runtime's COM event support. Each event has the same name and handler
        /// type as in _DctListEvents_Event, where the ComEventInterface attribute ties it to
        /// _DctListEvents_EventProvider.
        /// </summary>
        public virtual extern event _DctListEvents_FirstDrawEventHandler FirstDraw;
        public virtual extern event _DctListEvents_AfterLabelEditEventHandler AfterLabelEdit;
        public virtual extern event _DctListEvents_BeforeLabelEditEventHandler BeforeLabelEdit;
        public virtual extern event _DctListEvents_ColumnResizeEventHandler ColumnResize;
        public virtual extern event _DctListEvents_PreSortEventHandler PreSort;
        public virtual extern event _DctListEvents_DropListEventHandler DropList;
        public virtual extern event _DctListEvents_DragListEventHandler DragList;
        public virtual extern event _DctListEvents_ChangeEventHandler Change;
        /// <summary>
        /// StartDragOut, like FirstDraw, DblClick and Click, has no argument class in AxCTLISTLib,
        /// whose multicaster passes EventArgs.Empty for it.
        /// </summary>
        public virtual extern event _DctListEvents_StartDragOutEventHandler StartDragOut;
        public virtual extern event _DctListEvents_RightClickEventHandler RightClick;
        public virtual extern event _DctListEvents_HeaderDblClickEventHandler HeaderDblClick;
        public virtual extern event _DctListEvents_ItemDblClickEventHandler ItemDblClick;
        public virtual extern event _DctListEvents_HeaderClickEventHandler HeaderClick;
        public virtual extern event _DctListEvents_CheckClickEventHandler CheckClick;
        public virtual extern event _DctListEvents_SetTipsEventHandler SetTips;
        public virtual extern event _DctListEvents_ItemClickEventHandler ItemClick;
        public virtual extern event _DctListEvents_CtrlErrorEventHandler CtrlError;
        public virtual extern event _DctListEvents_MouseUpEventHandler MouseUp;
        public virtual extern event _DctListEvents_MouseMoveEventHandler MouseMove;
        public virtual extern event _DctListEvents_MouseDownEventHandler MouseDown;
        public virtual extern event _DctListEvents_KeyUpEventHandler KeyUp;
        public virtual extern event _DctListEvents_KeyPressEventHandler KeyPress;
        /// <summary>
        /// This KeyDown handler type is CTLISTLib's own; the AxCTLISTLib
        /// _DctListEvents_KeyDownEventHandler of the same name is a different type.
        /// </summary>
        public virtual extern event _DctListEvents_KeyDownEventHandler KeyDown;
        public virtual extern event _DctListEvents_DblClickEventHandler DblClick;
        /// <summary>
        /// Click is declared last here and in _DctListEvents_Event; the declaration order does not
        /// affect which handlers a raised event reaches.
        /// </summary>
        public virtual extern event _DctListEvents_ClickEventHandler Click;
    }
}
