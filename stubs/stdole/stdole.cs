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
    }

    /// <summary>A picture handed to or read from an ActiveX control.</summary>
    public class StdPicture
    {
        public System.Drawing.Image Image;
    }
}
