/*
 * The extern declarations read single facts from the Module1Native helper library as int flags, or
 * return a raw pointer. The builders make inputs the way the module does: memory from its own
 * operator new, then its constructors. MakeString and Text convert between managed text and
 * QString, so tests can pass strings in and compare what comes out.
 */
using System.Runtime.InteropServices;

// Makes the tests' input through the module's own declarations, and reads back what Qt's own API
// would tell about it.
internal static unsafe class Native
{
    [DllImport("Module1Native")]
    internal static extern int QStringIsDetached(QString* text);

    [DllImport("Module1Native")]
    internal static extern int QWidgetIsVisible(void* widget);

    [DllImport("Module1Native")]
    internal static extern int QDialogResult(void* dialog);

    [DllImport("Module1Native")]
    internal static extern void* GetForegroundWindow();

    [DllImport("Module1Native")]
    internal static extern int QGraphicsEffectIsEnabled(void* effect);

    [DllImport("Module1Native")]
    internal static extern void qt_register_signal_spy_callbacks(void** callbacks);

    [DllImport("Module1Native")]
    internal static extern void QUserSetState(QUser* user, int loggedIn, int member, int type, int active);

    [DllImport("Module1Native")]
    internal static extern int QHttpClientIsRunning(QHttpClient* client);

    [DllImport("Module1Native")]
    internal static extern int IsLibraryInitialized();

    // Objects are made as the host makes them: the module's own new, then Qt's constructor.
    internal static T* New<T>() where T : unmanaged
    {
        // The module's new does not promise cleared memory. The bytes are zeroed so that fields a
        // constructor leaves alone start at zero.
        T* memory = (T*)Module1.@new((uint)sizeof(T));
        for (int i = 0; i < sizeof(T); i++)
        {
            ((byte*)memory)[i] = 0;
        }
        return memory;
    }

    internal static QGlobalApp* MakeApp(bool withHelp)
    {
        QGlobalApp* app = New<QGlobalApp>();
        // The app is constructed as a QObject with no parent.
        Module1.QObjectConstruct((QObject*)app, null);
        if (withHelp)
        {
            QUserHelp* help = New<QUserHelp>();
            // The help object is constructed with the app as its parent. Its pointer is then
            // stored in the app object at byte offset 20.
            Module1.QUserHelpConstruct(help, null, (QObject*)app);
            *(QUserHelp**)((byte*)app + 20) = help;
        }
        return app;
    }

    internal static QString* MakeString(string text)
    {
        // The QString's own storage comes from the process heap and is not freed here.
        QString* result = (QString*)Marshal.AllocHGlobal(sizeof(QString));
        byte* utf8 = (byte*)Marshal.StringToHGlobalAnsi(text);
        Module1.QStringConstruct(result, (sbyte*)utf8);
        // The ANSI buffer is freed right after construction, so the QString must not refer to it.
        Marshal.FreeHGlobal((System.IntPtr)utf8);
        return result;
    }

    internal static string Text(QString* text)
    {
        // Stack space for a std::wstring is filled from the QString, and ToManagedString then
        // reads that wstring.
        byte* wstr = stackalloc byte[sizeof(std.wstring)];
        return Module1.ToManagedString(Module1.QStringToStdWString(text, (std.wstring*)wstr));
    }
}
