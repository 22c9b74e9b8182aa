// Stand-in for the OLE Automation interop assembly (stdole): no stdole assembly is on this machine or
// in the reference assemblies. It holds only the two classes the interop parts name, as the types of
// fonts and pictures that pass through the ActiveX list and graph controls.
namespace stdole
{
    /// <summary>A font handed to or read from an ActiveX control.</summary>
    public class StdFont
    {
        public string Name = "Microsoft Sans Serif";
        public decimal Size = 8.25m;
        public bool Bold, Italic, Underline, Strikethrough;

        /// <summary>The font as the list control and its wrapper pass it (null stays null).</summary>
        public static StdFont FromFont(System.Drawing.Font font) => font == null ? null : new StdFont
        {
            Name = font.Name, Size = (decimal)font.SizeInPoints,
            Bold = font.Bold, Italic = font.Italic, Underline = font.Underline, Strikethrough = font.Strikeout,
        };

        public System.Drawing.Font ToFont() => new System.Drawing.Font(Name, (float)Size,
            (Bold ? System.Drawing.FontStyle.Bold : 0) | (Italic ? System.Drawing.FontStyle.Italic : 0) |
            (Underline ? System.Drawing.FontStyle.Underline : 0) | (Strikethrough ? System.Drawing.FontStyle.Strikeout : 0));
    }

    /// <summary>A picture handed to or read from an ActiveX control.</summary>
    public class StdPicture
    {
        public System.Drawing.Image Image;
    }
}
