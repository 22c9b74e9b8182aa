/*
 * Named integer settings for alignment, borders, focus, selection, sorting, tip position and title
 * style; each type's zero member is its default value.
 */
namespace CTLISTLib
{
    public enum enumAlign
    {
        AlignLeft = 0,
        AlignRight = 1,
        AlignCenter = 2,
    }

    public enum enumArrowAlign
    {
        ArrowLeft = 0,
        ArrowRight = 1,
    }

    public enum enumBorder
    {
        BorderRegular = 0,
        BorderNone = 1,
        BorderRaised = 2,
        BorderLowered = 3,
        BorderDrop = 4,
        BorderInset = 5,
    }

    /// <summary>
    /// Members 0 to 3 match enumBorder's by value, so casting between the two keeps the style;
    /// enumBorder's 4 and 5 have no match here.
    /// </summary>
    public enum enumBorders
    {
        Regular = 0,
        None = 1,
        Raised = 2,
        Lowered = 3,
    }

    public enum enumFocus
    {
        FocusSolid = 0,
        FocusRectangle = 1,
    }

    public enum enumPreColumn
    {
        ColumnNone = 0,
        ColumnArrow = 1,
        ColumnNum0 = 2,
        ColumnNum1 = 3,
    }

    public enum enumSelectStyle
    {
        SelectAll = 0,
        SelectText = 1,
    }

    /// <summary>
    /// Descending is 0, so an unset value means descending.
    /// </summary>
    public enum enumSortDir
    {
        SortDescend = 0,
        SortAscend = 1,
    }

    public enum enumTipsPosn
    {
        TipsLeft = 0,
        TipsRight = 1,
    }

    public enum enumTitles
    {
        TitleRegular = 0,
        TitleRaised = 1,
        TitleLowered = 2,
    }
}
