using System.Runtime.InteropServices;

// Makes the tests' input through the module's own declarations, and reads back what Qt's own API
// would tell about it.
internal static unsafe class Native
{
    [DllImport("Module1Native")]
    internal static extern int QStringIsDetached(QString* text);

    internal static QString* MakeString(string text)
    {
        QString* result = (QString*)Marshal.AllocHGlobal(sizeof(QString));
        byte* utf8 = (byte*)Marshal.StringToHGlobalAnsi(text);
        Module1.QStringConstruct(result, (sbyte*)utf8);
        Marshal.FreeHGlobal((System.IntPtr)utf8);
        return result;
    }

    internal static string Text(QString* text)
    {
        byte* wstr = stackalloc byte[sizeof(std.ap)];
        return Module1.ToManagedString(Module1.QStringToStdWString(text, (std.ap*)wstr));
    }
}
