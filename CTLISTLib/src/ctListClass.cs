namespace CTLISTLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ctList Control
    /// </summary>
    [TypeLibTypeAttribute(((short)(6)))]
    [GuidAttribute("D8D562C6-878C-11D2-943F-444553540000")]
    [ComSourceInterfacesAttribute("CTLISTLib._DctListEvents\0\0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public partial class ctListClass : _DctList, ctList, _DctListEvents_Event {
        
        /// <summary>
        /// Returns how many columns the list box has. Column positions throughout this class are
        /// passed as short, while row positions are passed as int. So a column index from 0 to
        /// ColumnCount() - 1 fits the nIndex and nColumn parameters of the Column* and ListColumn*
        /// members without narrowing.
        /// </summary>
        [DispIdAttribute(96)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short ColumnCount();
        
        /// <summary>
        /// Method to add a column to the list box.
        /// </summary>
        /// <param name="strCaption">String to be used for the column heading.</param>
        /// <param name="nWidth">Width in twips of the column being added.</param>
        [DispIdAttribute(97)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short AddColumn([MarshalAs(UnmanagedType.BStr)] string strCaption, 
                    short nWidth);
        
        /// <summary>
        /// Method to clear all columns from the list box.
        /// </summary>
        [DispIdAttribute(98)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ClearColumns();
        
        /// <summary>
        /// Method to add a row to the list box.
        /// </summary>
        /// <param name="strText">String to be displayed in percent sign delimited format.</param>
        [DispIdAttribute(99)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int AddItem([MarshalAs(UnmanagedType.BStr)] string strText);
        
        /// <summary>
        /// Returns the number of rows in the list.
        /// </summary>
        [DispIdAttribute(100)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ListCount();
        
        /// <summary>
        /// Method to insert a column in the list box after the selected column.
        /// </summary>
        /// <param name="strCaption">String to be used for the column heading.</param>
        /// <param name="nWidth">Width in twips of the column being added.</param>
        /// <param name="nIndex">Column number where this column will be inserted.</param>
        [DispIdAttribute(101)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short InsertColumn([MarshalAs(UnmanagedType.BStr)] string strCaption, 
                    short nWidth, 
                    short nIndex);
        
        /// <summary>
        /// Method to insert a row in the list box after the selected line.
        /// </summary>
        /// <param name="nIndex">Line number where this line will be inserted.</param>
        [DispIdAttribute(102)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int InsertItem([MarshalAs(UnmanagedType.BStr)] string strCaption, 
                    int nIndex);
        
        /// <summary>
        /// Method to clear all lines from the list box.
        /// </summary>
        [DispIdAttribute(103)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ClearList();
        
        /// <summary>
        /// Method to remove a column from the list box.
        /// </summary>
        /// <param name="nIndex">Column number that is to be removed.</param>
        [DispIdAttribute(104)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveColumn(short nIndex);
        
        /// <summary>
        /// Method to remove a row from the list box.
        /// </summary>
        /// <param name="nIndex">Line number that is to be removed.</param>
        [DispIdAttribute(105)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveItem(int nIndex);
        
        /// <summary>
        /// Method to clear the font attributes of the line in the list box.
        /// </summary>
        /// <param name="nIndex">Line number to clear the font attributes of.  If a value of -1 is passed, the font attributes of all lines will be cleared.</param>
        [DispIdAttribute(106)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ClearFont(int nIndex);
        
        /// <summary>
        /// Method to set the font attributes of the line in the list box.
        /// </summary>
        /// <param name="fntFont">OLE font object or any Font object which supports that interface.</param>
        /// <param name="nIndex">Line number to set the font attributes of.  If a value of -1 is passed, the font attributes of all lines will be set.</param>
        [DispIdAttribute(107)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ListFont([MarshalAs(UnmanagedType.Interface)] stdole.StdFont fntFont, 
                        int nIndex);
        
        /// <summary>
        /// Returns the height of the items in the list box.
        /// </summary>
        [DispIdAttribute(108)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short ItemHeight();
        
        /// <summary>
        /// Method used to forward OLE_DragDrop events to the client.
        /// </summary>
        /// <param name="nxPosn">The position in twips on the x-axis.</param>
        /// <param name="nyPosn">The position in twips on the y-axis.</param>
        [DispIdAttribute(109)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int DragDrop(short nxPosn, 
                   short nyPosn);
        
        /// <summary>
        /// Method used to forward OLE_DragOver events to the client.
        /// </summary>
        /// <param name="nxPosn">The position in twips on the x-axis.</param>
        /// <param name="nyPosn">The position in twips on the y-axis.</param>
        /// <param name="nState">The state of the drag event: 0 = entering the control's boundary, 1 = exiting the control's boundary, 2 = over control, but changed position.</param>
        [DispIdAttribute(110)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int DragOver(short nxPosn, 
                   short nyPosn, 
                   short nState);
        
        /// <param name="nType">Valid values/range:<p>0 = No repaint<p>1 = Force repaint</param>
        [DispIdAttribute(111)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void ReDraw(bool nType);
        
        /// <summary>
        /// Proceedure for sorting the list box.
        /// </summary>
        [DispIdAttribute(112)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SortList();
        
        /// <summary>
        /// Proceedure for cancelling the list box sort.
        /// </summary>
        [DispIdAttribute(113)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CancelSort();
        
        /// <param name="nColumn">Valid values: 0-16383</param>
        [DispIdAttribute(114)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool SortNewColumn(short nColumn);
        
        /// <summary>
        /// Returns the height of the sub text items in the list box.
        /// </summary>
        [DispIdAttribute(115)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short SubTextHeight();
        
        /// <summary>
        /// Proceedure for return the height of the sub text.
        /// </summary>
        /// <param name="nIndex">Line number to get the height of.</param>
        [DispIdAttribute(116)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short CalcSubTextHeight(int nIndex);
        
        /// <summary>
        /// Method used to forward OLE_ctDragDrop events to the client.
        /// </summary>
        /// <param name="nxPosn">The position in twips on the x-axis.</param>
        /// <param name="nyPosn">The position in twips on the y-axis.</param>
        [DispIdAttribute(117)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ctDragDrop(short nxPosn, 
                     short nyPosn);
        
        /// <summary>
        /// Method used to forward OLE_ctDragOver events to the client.
        /// </summary>
        /// <param name="nxPosn">The position in twips on the x-axis.</param>
        /// <param name="nyPosn">The position in twips on the y-axis.</param>
        /// <param name="nState">The state of the drag event: 0 = entering the control's boundary, 1 = exiting the control's boundary, 2 = over control, but changed position.</param>
        [DispIdAttribute(118)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int ctDragOver(short nxPosn, 
                     short nyPosn, 
                     short nState);
        
        /// <summary>
        /// Method to add an image to the list box.
        /// </summary>
        /// <param name="picImage">OLE Picture object or any Picture object which supports that interface.</param>
        [DispIdAttribute(119)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short AddImage([MarshalAs(UnmanagedType.Interface)] stdole.StdPicture picImage);
        
        /// <summary>
        /// Method to remove an image from the list box.
        /// </summary>
        /// <param name="nIndex">Image index value of the image being removed.</param>
        [DispIdAttribute(120)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool RemoveImage(short nIndex);
        
        /// <summary>
        /// Remove selected rows from the list box.
        /// </summary>
        [DispIdAttribute(121)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int RemoveSelected();
        
        /// <summary>
        /// Method to cancel an edit to the list box.
        /// </summary>
        [DispIdAttribute(122)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void CancelEdit();
        
        /// <summary>
        /// Method to start the label edit of the list.
        /// </summary>
        [DispIdAttribute(123)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool StartLabelEdit();
        
        /// <summary>
        /// Set/return means in which to align the column text.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        /// <returns>Integer</returns>
        /// <remarks>Valid values/range: <p>0 = Left justify the text, 1 = Right justify the text, 2 = Center the text</remarks>
        [DispIdAttribute(125)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ColumnTextAlign(short nIndex);
        
        /// <summary>
        /// Set/return means in which to align the column text.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        /// <remarks>Valid values/range: <p>0 = Left justify the text, 1 = Right justify the text, 2 = Center the text</remarks>
        [DispIdAttribute(125)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnTextAlign(short nIndex, short p1);
        
        /// <summary>
        /// Column picture index
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        [DispIdAttribute(126)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ColumnPicture(short nIndex);
        
        /// <summary>
        /// Column picture index
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        [DispIdAttribute(126)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnPicture(short nIndex, short p1);
        
        /// <summary>
        /// Set the column heading.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        [DispIdAttribute(127)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ColumnText(short nIndex);
        
        /// <summary>
        /// Set the column heading.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        [DispIdAttribute(127)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnText(short nIndex, [MarshalAs(UnmanagedType.BStr)] string p1);
        
        /// <summary>
        /// Column locked indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        [DispIdAttribute(128)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_ColumnLock(short nIndex);
        
        /// <summary>
        /// Column locked indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        [DispIdAttribute(128)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnLock(short nIndex, bool p1);
        
        /// <summary>
        /// Column check box indicator and default check state.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        /// <returns>Integer</returns>
        /// <remarks>Valid values/range: <p>0 = No check box (i.e. no checkbox prefix to column entry)<p>1 = Checkbox, Default state unchecked (i.e. checkbox prefix to colum entry)<p>2 = Checkbox, Default state checked (i.e. checkbox prefix to colum entry)</remarks>
        [DispIdAttribute(129)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ColumnCheckBox(short nIndex);
        
        /// <summary>
        /// Column check box indicator and default check state.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        /// <remarks>Valid values/range: <p>0 = No check box (i.e. no checkbox prefix to column entry)<p>1 = Checkbox, Default state unchecked (i.e. checkbox prefix to colum entry)<p>2 = Checkbox, Default state checked (i.e. checkbox prefix to colum entry)</remarks>
        [DispIdAttribute(129)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnCheckBox(short nIndex, short p1);
        
        /// <summary>
        /// Text of the list line.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(130)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ListText(int nIndex);
        
        /// <summary>
        /// Text of the list line.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(130)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListText(int nIndex, 
                        [MarshalAs(UnmanagedType.BStr)] 
                        string p1);
        
        /// <summary>
        /// List background color.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the color of.</param>
        [DispIdAttribute(131)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_ListBackColor(int nIndex);
        
        /// <summary>
        /// List background color.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the color of.</param>
        [DispIdAttribute(131)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListBackColor(int nIndex, 
                         [ComAliasName("stdole.OLE_COLOR")] 
                         uint p1);
        
        /// <summary>
        /// List text color.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the color of.</param>
        [DispIdAttribute(132)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_ListForeColor(int nIndex);
        
        /// <summary>
        /// List text color.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the color of.</param>
        [DispIdAttribute(132)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListForeColor(int nIndex, 
                         [ComAliasName("stdole.OLE_COLOR")] 
                         uint p1);
        
        /// <summary>
        /// List column background color.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        [DispIdAttribute(133)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_ColumnBackColor(short nIndex);
        
        /// <summary>
        /// List column background color.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        [DispIdAttribute(133)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnBackColor(short nIndex, 
                           [ComAliasName("stdole.OLE_COLOR")] 
                           uint p1);
        
        /// <summary>
        /// Column sortable indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        [DispIdAttribute(134)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_ColumnSortable(short nIndex);
        
        /// <summary>
        /// Column sortable indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        [DispIdAttribute(134)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnSortable(short nIndex, bool p1);
        
        /// <summary>
        /// List text color.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        [DispIdAttribute(135)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_ColumnForeColor(short nIndex);
        
        /// <summary>
        /// List text color.
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n.</param>
        [DispIdAttribute(135)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnForeColor(short nIndex, 
                           [ComAliasName("stdole.OLE_COLOR")] 
                           uint p1);
        
        /// <summary>
        /// The line sub text.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(136)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ListSubText(int nIndex);
        
        /// <summary>
        /// The line sub text.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(136)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListSubText(int nIndex, 
                           [MarshalAs(UnmanagedType.BStr)] 
                           string p1);
        
        /// <summary>
        /// The line cargo tag.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(137)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ListCargo(int nIndex);
        
        /// <summary>
        /// The line cargo tag.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(137)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListCargo(int nIndex, 
                         [MarshalAs(UnmanagedType.BStr)] 
                         string p1);
        
        /// <summary>
        /// The line sub text height.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the height of.  If a value of -1 is passed, the height of all lines will be set.</param>
        [DispIdAttribute(138)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ListSubHeight(int nIndex);
        
        /// <summary>
        /// The line sub text height.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the height of.  If a value of -1 is passed, the height of all lines will be set.</param>
        [DispIdAttribute(138)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListSubHeight(int nIndex, short p1);
        
        /// <summary>
        /// The column text of the line.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <param name="nColumn">Valid values/range: 0-n.</param>
        [DispIdAttribute(139)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ListColumnText(int nIndex, 
                            short nColumn);
        
        /// <summary>
        /// The column text of the line.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <param name="nColumn">Valid values/range: 0-n.</param>
        [DispIdAttribute(139)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListColumnText(int nIndex, short nColumn, 
                              [MarshalAs(UnmanagedType.BStr)] 
                              string p2);
        
        /// <summary>
        /// The column picture of the line.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <param name="nColumn">Valid values/range: 0-n.</param>
        [DispIdAttribute(140)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ListColumnPicture(int nIndex, 
                              short nColumn);
        
        /// <summary>
        /// The column picture of the line.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <param name="nColumn">Valid values/range: 0-n.</param>
        [DispIdAttribute(140)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListColumnPicture(int nIndex, 
                             short nColumn, 
                             short p2);
        
        /// <summary>
        /// Column picture alignment indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        /// <returns>integer</returns>
        /// <remarks>Rem Valid values/range:
        /// <p>0 = Align picture to the left of the column text
        /// <p>1 = Align picture to the right of the column text.</remarks>
        [DispIdAttribute(141)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ColumnPictureAlign(short nIndex);
        
        /// <summary>
        /// Column picture alignment indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        /// <remarks>Rem Valid values/range:
        /// <p>0 = Align picture to the left of the column text
        /// <p>1 = Align picture to the right of the column text.</remarks>
        [DispIdAttribute(141)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnPictureAlign(short nIndex, short p1);
        
        /// <summary>
        /// Column check box alignment indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        /// <returns>integer</returns>
        /// <remarks>Rem Valid values/range:
        /// <p>0 = Align check box to the left of the column text
        /// <p>1 = Align check box to the right of the column text.</remarks>
        [DispIdAttribute(142)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ColumnCheckAlign(short nIndex);
        
        /// <summary>
        /// Column check box alignment indicator
        /// </summary>
        /// <param name="nIndex">Valid values/range: 0-n</param>
        /// <remarks>Rem Valid values/range:
        /// <p>0 = Align check box to the left of the column text
        /// <p>1 = Align check box to the right of the column text.</remarks>
        [DispIdAttribute(142)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ColumnCheckAlign(short nIndex, short p1);
        
        /// <summary>
        /// Line column check values.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the checkbox state of.</param>
        /// <param name="nColumn">Valid values/range: 0-n.</param>
        /// <returns>Integer</returns>
        /// <remarks>Valid values/range: <p>0 = Checkbox unchecked<p>1 = Checkbox checked</remarks>
        [DispIdAttribute(143)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ListColumnCheck(int nIndex, short nColumn);
        
        /// <summary>
        /// Line Column check values.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the checkbox state of.</param>
        /// <param name="nColumn">Valid values/range: 0-n.</param>
        /// <remarks>Valid values/range: <p>0 = Checkbox unchecked<p>1 = Checkbox checked</remarks>
        [DispIdAttribute(143)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListColumnCheck(int nIndex, short nColumn, 
                               short p2);
        
        /// <summary>
        /// Column picture selected index
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <param name="nColumn">Valid values/range: 0-n</param>
        [DispIdAttribute(144)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ListColumnPicSelect(int nIndex, 
                                short nColumn);
        
        /// <summary>
        /// Column picture selected index
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <param name="nColumn">Valid values/range: 0-n</param>
        [DispIdAttribute(144)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListColumnPicSelect(int nIndex, 
                               short nColumn, 
                               short p2);
        
        /// <summary>
        /// List row internal data value.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <returns>integer</returns>
        [DispIdAttribute(145)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int get_ListData(int nIndex);
        
        /// <summary>
        /// List row internal data value.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(145)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListData(int nIndex, int p1);
        
        /// <summary>
        /// List row internal select indicator
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(146)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool get_ListSelect(int nIndex);
        
        /// <summary>
        /// List row internal select indicator
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(146)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListSelect(int nIndex, bool p1);
        
        /// <summary>
        /// List row line indenting value.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(147)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ListIndent(int nIndex);
        
        /// <summary>
        /// List row line indenting value.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(147)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListIndent(int nIndex, short p1);
        
        /// <summary>
        /// List row line font bold value.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        /// <remarks>Can NOT be Boolean, since BC++ 5.0 doesn't support this method type in VCL anymore.</remarks>
        [DispIdAttribute(148)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern short get_ListFontBold(int nIndex);
        
        /// <summary>
        /// List row line font bold value.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(148)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListFontBold(int nIndex, short p1);
        
        /// <summary>
        /// List row image index.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(149)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern stdole.StdPicture get_ListImage(short nIndex);
        
        /// <summary>
        /// List row image index.
        /// </summary>
        /// <param name="nIndex">Line number to set/get the text of.</param>
        [DispIdAttribute(149)]
        [SpecialName]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void set_ListImage(short nIndex, 
                         [MarshalAs(UnmanagedType.Interface)] 
                         stdole.StdPicture p1);
        
        /// <summary>
        /// Displays the ctlist About box.
        /// </summary>
        [DispIdAttribute(-552)]
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
    }
}
