/*
 * Declares how .NET code reads and writes each property of the list control through COM. Every
 * member carries the dispatch id that the control's own member has. ctListClass declares the same
 * ids, and ctList combines this interface with the events so that one reference reaches both.
 * Column width is the one value indexed by column, so it is a get/put method pair instead of a
 * property.
 */
namespace CTLISTLib;

using System.Runtime.InteropServices;

/// <summary>
/// The properties of the control, by the DispIds and types AxctList reads and writes them with: colours
/// cross as OLE_COLOR (0x00BBGGRR), fonts as StdFont, pictures as StdPicture.
/// </summary>
public partial interface _DctList
{
    /// <summary>
    /// The negative ids are the stock ids OLE reserves for BackColor, Enabled, Font, ForeColor and
    /// hWnd, so a container that asks for a stock property by id finds these. The control's own
    /// properties start at 1.
    /// </summary>
    [DispId(-501)] [ComAliasName("stdole.OLE_COLOR")] uint BackColor { get; set; }
    [DispId(-514)] bool Enabled { get; set; }
    [DispId(-512)] stdole.StdFont Font { get; set; }
    [DispId(-513)] [ComAliasName("stdole.OLE_COLOR")] uint ForeColor { get; set; }
    [DispId(-515)] int hWnd { get; set; }
    /// <summary>
    /// ComAliasName only records the type library's OLE_COLOR name; the value still travels as a
    /// plain uint. A .NET Color has to be converted: RGB (0x12, 0x34, 0x56) becomes 0x00563412. A
    /// value with the high bit set, such as 0x80000005, names a system colour by index instead of
    /// giving an RGB value.
    /// </summary>
    [DispId(1)] [ComAliasName("stdole.OLE_COLOR")] uint BorderColor { get; set; }
    [DispId(2)] enumBorder BorderType { get; set; }
    [DispId(3)] bool ShowTitle { get; set; }
    [DispId(4)] [ComAliasName("stdole.OLE_COLOR")] uint TitleBackColor { get; set; }
    [DispId(5)] [ComAliasName("stdole.OLE_COLOR")] uint TitleForeColor { get; set; }
    [DispId(6)] stdole.StdFont TitleFont { get; set; }
    [DispId(7)] string TitleText { get; set; }
    /// <summary>
    /// Pictures cross as StdPicture objects, and the same type serves the title image, header
    /// picture, check pictures and back image.
    /// </summary>
    [DispId(8)] stdole.StdPicture TitleBackImage { get; set; }
    [DispId(9)] bool ShowHeader { get; set; }
    [DispId(10)] stdole.StdFont HeaderFont { get; set; }
    [DispId(11)] [ComAliasName("stdole.OLE_COLOR")] uint ShadowColor { get; set; }
    [DispId(12)] enumAlign HeaderAlign { get; set; }
    [DispId(13)] [ComAliasName("stdole.OLE_COLOR")] uint HeaderBackColor { get; set; }
    [DispId(14)] [ComAliasName("stdole.OLE_COLOR")] uint HeaderForeColor { get; set; }
    [DispId(15)] enumBorders HeaderBorder { get; set; }
    /// <summary>
    /// Offsets and counts such as these are short, so any value must fit between -32768 and 32767.
    /// </summary>
    [DispId(16)] short HeaderOffset { get; set; }
    [DispId(17)] short TitleOffset { get; set; }
    [DispId(18)] short HeaderXOffset { get; set; }
    [DispId(19)] short HeaderYOffset { get; set; }
    [DispId(20)] enumAlign TitleAlign { get; set; }
    [DispId(21)] enumBorders TitleBorder { get; set; }
    [DispId(22)] short TitleXOffset { get; set; }
    [DispId(23)] short TitleYOffset { get; set; }
    [DispId(24)] [ComAliasName("stdole.OLE_COLOR")] uint BackColorOdd { get; set; }
    [DispId(25)] [ComAliasName("stdole.OLE_COLOR")] uint BackColorEven { get; set; }
    [DispId(26)] bool AlternateColor { get; set; }
    [DispId(27)] bool MaskBitmap { get; set; }
    [DispId(28)] [ComAliasName("stdole.OLE_COLOR")] uint MaskColor { get; set; }
    [DispId(29)] stdole.StdPicture HeaderPicture { get; set; }
    [DispId(30)] short HeaderPicRows { get; set; }
    [DispId(31)] short HeaderPicCols { get; set; }
    [DispId(32)] short HeightOffset { get; set; }
    [DispId(33)] bool HorzScroll { get; set; }
    [DispId(34)] [ComAliasName("stdole.OLE_COLOR")] uint SelectedBackColor { get; set; }
    [DispId(35)] [ComAliasName("stdole.OLE_COLOR")] uint SelectedForeColor { get; set; }
    [DispId(36)] short HorzRange { get; set; }
    [DispId(37)] bool HorzAutoSize { get; set; }
    [DispId(38)] enumPreColumn PreColumnType { get; set; }
    [DispId(39)] short PreColumnWidth { get; set; }
    [DispId(40)] bool MultiSelect { get; set; }
    [DispId(41)] enumAlign ListAlign { get; set; }
    /// <summary>
    /// Item positions (Selected, ListIndex) are int, while column numbers such as SortColumn are
    /// short. This is the same split as nIndex and nColumn in the event classes.
    /// </summary>
    [DispId(42)] int Selected { get; set; }
    [DispId(43)] int ListIndex { get; set; }
    [DispId(44)] bool HorzGridLines { get; set; }
    [DispId(45)] [ComAliasName("stdole.OLE_COLOR")] uint HorzGridColor { get; set; }
    [DispId(46)] bool VertGridLines { get; set; }
    [DispId(47)] [ComAliasName("stdole.OLE_COLOR")] uint VertGridColor { get; set; }
    [DispId(48)] enumTitles TitleTextStyle { get; set; }
    [DispId(49)] enumFocus FocusType { get; set; }
    [DispId(50)] [ComAliasName("stdole.OLE_COLOR")] uint SubTextColor { get; set; }
    [DispId(51)] stdole.StdFont SubTextFont { get; set; }
    [DispId(52)] short SubTextIndent { get; set; }
    [DispId(53)] bool ScrollOnVThumb { get; set; }
    [DispId(54)] bool ScrollOnHThumb { get; set; }
    [DispId(55)] bool TipsDisplay { get; set; }
    [DispId(56)] [ComAliasName("stdole.OLE_COLOR")] uint TipsBackColor { get; set; }
    [DispId(57)] [ComAliasName("stdole.OLE_COLOR")] uint TipsForeFolor { get; set; }
    [DispId(58)] short TipsDistance { get; set; }
    [DispId(59)] enumTipsPosn TipsPosition { get; set; }
    [DispId(60)] string TipsText { get; set; }
    [DispId(61)] stdole.StdFont TipsFont { get; set; }
    [DispId(62)] stdole.StdPicture Picture { get; set; }
    [DispId(63)] enumAlign PicAlign { get; set; }
    [DispId(64)] short PicCols { get; set; }
    [DispId(65)] short PicRows { get; set; }
    [DispId(66)] short PicXOffset { get; set; }
    [DispId(67)] short PicYOffset { get; set; }
    [DispId(68)] enumAlign CheckAlign { get; set; }
    [DispId(69)] short CheckXOffset { get; set; }
    [DispId(70)] short CheckYOffset { get; set; }
    [DispId(71)] bool MultiLine { get; set; }
    [DispId(72)] bool SelectOnScroll { get; set; }
    [DispId(73)] short SortColumn { get; set; }
    [DispId(74)] enumSortDir SortDirection { get; set; }
    [DispId(75)] bool SortOnCase { get; set; }
    [DispId(76)] bool SortArrows { get; set; }
    [DispId(77)] stdole.StdPicture CheckPicDown { get; set; }
    [DispId(78)] stdole.StdPicture CheckPicUp { get; set; }
    /// <summary>
    /// BreakChar is declared as string rather than char, so strings of any length, empty included,
    /// can be passed.
    /// </summary>
    [DispId(79)] string BreakChar { get; set; }
    [DispId(80)] short SubColumnStart { get; set; }
    [DispId(81)] short SubColumnEnd { get; set; }
    [DispId(82)] bool SmoothScroll { get; set; }
    [DispId(83)] short ScrollSpeed { get; set; }
    [DispId(84)] bool UseImageList { get; set; }
    [DispId(85)] short ImageListCount { get; set; }
    [DispId(86)] bool SmallIcons { get; set; }
    [DispId(87)] stdole.StdPicture BackImage { get; set; }
    [DispId(88)] [ComAliasName("stdole.OLE_COLOR")] uint NoFocusBackColor { get; set; }
    [DispId(89)] [ComAliasName("stdole.OLE_COLOR")] uint NoFocusForeColor { get; set; }
    [DispId(90)] bool LabelEdit { get; set; }
    [DispId(91)] enumSelectStyle SelectedStyle { get; set; }
    [DispId(92)] enumArrowAlign ArrowAlign { get; set; }
    [DispId(93)] short ArrowXOffset { get; set; }
    [DispId(94)] short ArrowYOffset { get; set; }
    [DispId(95)] stdole.StdPicture CheckPicDisabled { get; set; }

    /// <summary>
    /// The getter and setter of one indexed property share DispId 124 and are told apart by the
    /// kind of call, not by the id. PreserveSig stops the runtime from turning a failure HRESULT
    /// into an exception for these two calls.
    /// </summary>
    [DispId(124)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ColumnWidth(short nIndex);

    /// <summary>
    /// nIndex picks the column and p1 is the width to store for it, both short; to read the width
    /// back, call get_ColumnWidth with the same nIndex.
    /// </summary>
    [DispId(124)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnWidth(short nIndex, short p1);
}
