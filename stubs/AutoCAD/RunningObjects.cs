// Stand-in for Windows COM's running-object table, which Mono lacks (its Marshal.GetActiveObject throws
// NotImplementedException). It stands in the global namespace: C# finds a global type before the ones that
// using directives import, so CAD操作's unchanged `Marshal.GetActiveObject` reaches it here; built against
// the real interop on Windows, the same line reaches System.Runtime.InteropServices.Marshal.
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.Interop;

/// <summary>The AutoCAD started last is the running one; with none running it throws, as COM does.</summary>
public static class Marshal
{
    internal static AcadApplication Running;

    public static object GetActiveObject(string progID)
    {
        if (progID == "AutoCAD.Application" && Running != null) return Running;
        throw new COMException("Operation unavailable", unchecked((int)0x800401E3));
    }
}
