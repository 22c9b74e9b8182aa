/*
 * Declares the late-bound dispatch interface of a multi-column list control exposed through COM,
 * so managed code can drive the control by casting its COM object to this type. Each call is sent
 * through IDispatch::Invoke with the DispId on the member, so the DispId, not the member's name or
 * position, binds a call to the control's code. Columns are addressed by short indexes and rows by
 * int indexes, and the per-cell members take both, row first. Property-style members come as
 * get_/set_ pairs sharing one DispId, the get and put sides of one dispatch property, with the
 * value passed as the setter's last argument.
 */
namespace CTLISTLib;

[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.TypeLibTypeAttribute((short)4112)]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
[System.Runtime.InteropServices.GuidAttribute("D8D562C4-878C-11D2-943F-444553540000")]
public partial interface _DctList
{
    /// <summary>
    /// Column members take and return short, so column counts and indexes passed through this
    /// interface are limited to the 16-bit range of short (up to 32767), while row members use int.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(96)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short ColumnCount();

    /// <summary>
    /// The caption is marshaled as a BSTR and the width as a short. The short result is handed back
    /// from Invoke unchanged, and nothing on the managed side checks it, so callers must interpret
    /// it themselves.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(97)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short AddColumn(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strCaption, 
                        short nWidth);

    /// <summary>
    /// Under the default interop rules for COM interfaces, a bool result crosses as a VARIANT_BOOL
    /// and arrives here as true or false.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(98)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool ClearColumns();

    /// <summary>
    /// The int result has the same width as the row index taken by InsertItem, RemoveItem and the
    /// List* accessors, so it can be passed straight back to them without narrowing.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(99)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int AddItem(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strText);

    /// <summary>
    /// Returns an int, the same width as the row indexes, so it can serve as an exclusive upper
    /// bound when looping over rows with get_ListText and similar accessors.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(100)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int ListCount();

    /// <summary>
    /// Unlike AddColumn, this takes an explicit short position. Caption and width come first and
    /// the index last, so positional callers must keep that order.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(101)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short InsertColumn(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strCaption, 
                        short nWidth, 
                        short nIndex);

    /// <summary>
    /// The row counterpart of InsertColumn: text first, then an int position, mirroring how AddItem
    /// relates to AddColumn.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(102)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int InsertItem(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strCaption, 
                        int nIndex);

    /// <summary>
    /// Clears rows only. Columns are cleared separately by ClearColumns, so resetting the whole
    /// control takes both calls.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(103)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool ClearList();

    /// <summary>
    /// Column removal takes a short index, the same type InsertColumn and the Column* properties
    /// use.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(104)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool RemoveColumn(short nIndex);

    /// <summary>
    /// Row removal takes an int index, matching AddItem's result and ListCount, unlike the short
    /// index used for columns.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(105)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool RemoveItem(int nIndex);

    /// <summary>
    /// Takes the int row index type and pairs with ListFont, which assigns a font to the same
    /// index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(106)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void ClearFont(int nIndex);

    /// <summary>
    /// The font crosses as a COM interface pointer to the stdole StdFont type. Note the argument
    /// order, font first and index second, which is the reverse of the index-first set_ accessors.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(107)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void ListFont(
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] stdole.StdFont fntFont, 
                        int nIndex);

    /// <summary>
    /// Returns a short measurement; SubTextHeight, CalcSubTextHeight and get_ListSubHeight use the
    /// same 16-bit type.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(108)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short ItemHeight();

    /// <summary>
    /// Position arguments are shorts, so coordinates outside the short range must be clamped or
    /// checked before the call, because C# rejects an implicit narrowing from int.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(109)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int DragDrop(short nxPosn, short nyPosn);

    /// <summary>
    /// Same coordinate pair as DragDrop, plus a short state argument passed through as given.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(110)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int DragOver(short nxPosn, short nyPosn, short nState);

    /// <summary>
    /// Although the parameter is named nType, it is declared bool, so only true or false can be
    /// passed.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(111)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void ReDraw(bool nType);

    /// <summary>
    /// Returns a VARIANT_BOOL-backed bool, like the other list operations that report success this
    /// way.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(112)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool SortList();

    /// <summary>
    /// Takes no arguments and returns nothing, so nothing here reports whether a sort was in
    /// progress.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(113)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void CancelSort();

    /// <summary>
    /// Takes a short column index, the same index space used by get_ColumnSortable and the other
    /// Column* properties.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(114)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool SortNewColumn(short nColumn);

    /// <summary>
    /// Takes no index, unlike CalcSubTextHeight below, which takes an int row index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(115)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short SubTextHeight();

    /// <summary>
    /// Takes the int row index and returns a short, the same type that get_ListSubHeight and
    /// set_ListSubHeight use for each row.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(116)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short CalcSubTextHeight(int nIndex);

    /// <summary>
    /// Same signature as DragDrop but under a separate DispId (117 versus 109), so the two are
    /// distinct entry points in the control. The same holds for ctDragOver and DragOver.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(117)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int ctDragDrop(short nxPosn, short nyPosn);

    /// <summary>
    /// Mirrors DragOver's argument list under its own DispId (118).
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(118)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int ctDragOver(short nxPosn, short nyPosn, short nState);

    /// <summary>
    /// The picture crosses as a stdole StdPicture interface pointer. The short result has the same
    /// type as the index taken by RemoveImage, get_ListImage and set_ListImage.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(119)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short AddImage([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] stdole.StdPicture picImage);

    /// <summary>
    /// Takes a short image index, the same type as AddImage's result, not the int row index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(120)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool RemoveImage(short nIndex);

    /// <summary>
    /// Returns an int, the same width as a row count.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(121)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int RemoveSelected();

    /// <summary>
    /// Takes no arguments and returns nothing, so a caller gets no result telling whether an edit
    /// was open.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(122)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void CancelEdit();

    /// <summary>
    /// Reports its outcome as a bool and takes no row argument.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(123)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool StartLabelEdit();

    /// <summary>
    /// Shares DispId 125 with set_ColumnTextAlign; together they form one dispatch property indexed
    /// by a short column number.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(125)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ColumnTextAlign(short nIndex);

    /// <summary>
    /// Put side of the property above: the column index comes first and the new value, p1, last.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(125)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnTextAlign(short nIndex, short p1);

    /// <summary>
    /// Holds a short per column, the same type used for image indexes by AddImage and
    /// get_ListImage.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(126)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ColumnPicture(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(126)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnPicture(short nIndex, short p1);

    /// <summary>
    /// The return value is marshaled from a BSTR to a managed string, as declared on the return
    /// attribute.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(127)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string get_ColumnText(short nIndex);

    /// <summary>
    /// Put side of ColumnText; the new caption is passed as a BSTR after the column index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(127)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnText(
                        short nIndex, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

    /// <summary>
    /// A bool per column; like the other bool members it crosses as a VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(128)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool get_ColumnLock(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(128)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnLock(short nIndex, bool p1);

    /// <summary>
    /// Uses short rather than bool, so values other than 0 and 1 can be passed unchanged through
    /// this signature.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(129)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ColumnCheckBox(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(129)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnCheckBox(short nIndex, short p1);

    /// <summary>
    /// Row text, indexed by int and returned as a BSTR-marshaled string; the per-cell text in other
    /// columns goes through get_ListColumnText instead.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(130)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string get_ListText(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(130)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListText(
                        int nIndex, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

    /// <summary>
    /// ComAliasName records the stdole OLE_COLOR type, here a 32-bit uint. A System.Drawing.Color
    /// must be converted first, for example ColorTranslator.ToOle(Color.Red) gives 255
    /// (0x000000FF), red in the low byte, which is then cast to uint.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(131)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
    uint get_ListBackColor(int nIndex);

    /// <summary>
    /// Put side of ListBackColor; the colour uses the same OLE_COLOR layout as the getter's result.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(131)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListBackColor(
                        int nIndex, 
                        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint p1);

    /// <summary>
    /// Row foreground colour, using the same uint OLE_COLOR encoding and int row index as
    /// ListBackColor.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(132)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
    uint get_ListForeColor(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(132)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListForeColor(
                        int nIndex, 
                        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint p1);

    /// <summary>
    /// Column-level colour: the same OLE_COLOR uint as the row colours, but indexed by a short
    /// column number.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(133)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
    uint get_ColumnBackColor(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(133)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnBackColor(
                        short nIndex, 
                        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint p1);

    /// <summary>
    /// A bool flag for each column, indexed by the same short column number that SortNewColumn
    /// takes.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(134)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool get_ColumnSortable(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(134)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnSortable(
                        short nIndex, 
                        bool p1);

    /// <summary>
    /// Column foreground colour, completing the back/fore pair for columns with the same uint
    /// OLE_COLOR encoding.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(135)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")]
    uint get_ColumnForeColor(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(135)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnForeColor(
                        short nIndex, 
                        [System.Runtime.InteropServices.ComAliasNameAttribute("stdole.OLE_COLOR")] uint p1);

    /// <summary>
    /// A second string for each row, separate from get_ListText, returned as a BSTR-marshaled
    /// string.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(136)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string get_ListSubText(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(136)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListSubText(
                        int nIndex, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

    /// <summary>
    /// Stores a string for each row under its own DispId (137), separate from the display text, sub
    /// text and int ListData.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(137)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string get_ListCargo(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(137)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListCargo(
                        int nIndex, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p1);

    /// <summary>
    /// A short for each row, the same type CalcSubTextHeight returns for an int row index.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(138)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ListSubHeight(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(138)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListSubHeight(int nIndex, short p1);

    /// <summary>
    /// Addresses a single cell: int row first, then short column. The matching setter takes the
    /// value as a third argument, p2.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(139)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string get_ListColumnText(
                        int nIndex, 
                        short nColumn);

    [System.Runtime.InteropServices.DispIdAttribute(139)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListColumnText(
                        int nIndex, 
                        short nColumn, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string p2);

    /// <summary>
    /// Cell picture value as a short, the same type as image indexes. The setter takes row, column,
    /// then value.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(140)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ListColumnPicture(
                        int nIndex, 
                        short nColumn);

    [System.Runtime.InteropServices.DispIdAttribute(140)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListColumnPicture(
                        int nIndex, 
                        short nColumn, 
                        short p2);

    /// <summary>
    /// Short alignment setting for each column, indexed like ColumnTextAlign.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(141)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ColumnPictureAlign(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(141)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnPictureAlign(short nIndex, short p1);

    /// <summary>
    /// Per-column check-box alignment, stored as a short and indexed like ColumnCheckBox.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(142)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ColumnCheckAlign(short nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(142)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ColumnCheckAlign(short nIndex, short p1);

    /// <summary>
    /// Cell check state is a short, not a bool, so states beyond on and off can pass through this
    /// signature.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(143)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ListColumnCheck(
                        int nIndex, 
                        short nColumn);

    [System.Runtime.InteropServices.DispIdAttribute(143)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListColumnCheck(
                        int nIndex, 
                        short nColumn, 
                        short p2);

    /// <summary>
    /// Another short per cell, addressed by int row and short column like ListColumnPicture.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(144)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ListColumnPicSelect(
                        int nIndex, 
                        short nColumn);

    [System.Runtime.InteropServices.DispIdAttribute(144)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListColumnPicSelect(
                        int nIndex, 
                        short nColumn, 
                        short p2);

    /// <summary>
    /// A raw int for each row, separate from the string stored through ListCargo.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(145)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    int get_ListData(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(145)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListData(
                        int nIndex, 
                        int p1);

    /// <summary>
    /// Selection flag for each row as a bool; RemoveSelected operates on the selected rows.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(146)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    bool get_ListSelect(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(146)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListSelect(
                        int nIndex, 
                        bool p1);

    /// <summary>
    /// A short value for each row, passed through as given.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(147)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ListIndent(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(147)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListIndent(
                        int nIndex, 
                        short p1);

    /// <summary>
    /// Declared as a short rather than a bool, so it is read and written as a number.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(148)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    short get_ListFontBold(int nIndex);

    [System.Runtime.InteropServices.DispIdAttribute(148)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListFontBold(
                        int nIndex, 
                        short p1);

    /// <summary>
    /// Despite the List prefix, the index is a short image index of the kind AddImage returns, not
    /// the int row index. The picture comes back as a stdole StdPicture interface.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(149)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
    stdole.StdPicture get_ListImage(short nIndex);

    /// <summary>
    /// Put side of ListImage, taking the same short image index and a StdPicture interface pointer.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(149)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void set_ListImage(
                        short nIndex, 
                        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] stdole.StdPicture p1);

    /// <summary>
    /// DispId -552 is the standard OLE DISPID_ABOUTBOX, which containers invoke to show a control's
    /// About dialog.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(-552)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    void AboutBox();
}
