// Stand-in for Excel's interop assembly Microsoft.Office.Interop.Excel, which is not served here.
// Mono's Marshal.ReleaseComObject throws for any object that is not a COM proxy, and the stand-in
// objects are plain managed ones. This Marshal sits in the global namespace, so a caller's
// Marshal.ReleaseComObject binds to it ahead of `using System.Runtime.InteropServices;`.
using Microsoft.Office.Interop.Excel;

public static class Marshal
{
    /// <summary>
    /// Closes a stand-in workbook (an application has nothing to close) and returns 0, the count of
    /// references left. Any other object goes on to the runtime's Marshal.ReleaseComObject.
    /// </summary>
    public static int ReleaseComObject(object o)
    {
        Workbook workbook = o as Workbook;
        if (workbook != null)
        {
            workbook.Dispose();
            return 0;
        }
        if (o is ApplicationClass)
            return 0;
        return System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
    }
}
