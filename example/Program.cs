/*
 * Runs the module from the console as a native host would and prints one line per step. It checks
 * the arguments, shows the start-up state the module initializer left, and puts an entry on the
 * process exit list. It then recovers its own arguments from the process command line, rewrites a
 * stylesheet's font, and builds a global app with a user-help object. Next it drives the home
 * dialog and, after "first", the gif widget, pumps pending work until a single-shot timer fires,
 * and shuts down. Native objects come zero-filled from the module's allocator before their
 * constructors run, and fields are read at fixed byte offsets.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

// Does the native host's part: starts Module1 by loading it, then calls it the way the program's
// native main would, printing a line for each step.
internal static unsafe class Program
{
    [DllImport("Module1Native")]
    static extern int QDialogResult(void* dialog);

    [DllImport("Module1Native")]
    static extern int QWidgetIsVisible(void* widget);

    [DllImport("Module1Native")]
    static extern int QHttpClientIsRunning(QHttpClient* client);

    static bool singleShotRan;
    static readonly Action singleShot = () => singleShotRan = true;

    static void ExitListRan() => Console.WriteLine("exit: the module's exit list ran");

    static int Main(string[] args)
    {
        // Four arguments are enough unless the fourth is "first", which also needs "finish" or
        // "abort". For example, "a.qss Arial Roboto second" passes, but "a.qss Arial Roboto first"
        // is rejected with exit code 2.
        if (args.Length < 4 || Array.IndexOf(new[] { "first", "second", "cancel" }, args[3]) < 0
            || (args[3] == "first" && (args.Length < 5 || (args[4] != "finish" && args[4] != "abort"))))
        {
            Console.Error.WriteLine("usage: Example STYLESHEET FONT NEW-FONT first|second|cancel [finish|abort]");
            return 2;
        }
        // The module initializer has already run before Main starts, so these values are what
        // StartModule left behind.
        Console.WriteLine($"start-up: initialized={Module1.initialized}, per-app-domain {Module1.perAppDomainProgress}");
        // ExitListRan is added to the process exit list, which RunExitList calls newest first, so
        // the line prints only when that list is run.
        Module1._atexit_m(&ExitListRan);

        int count;
        // CommandLineToArgv writes the argument count into count through the pointer.
        sbyte** argv = Module1.CommandLineToArgv(Module1.GetCommandLineA(), &count);
        string[] line = new string[count];
        for (int i = 0; i < count; i++)
        {
            line[i] = new string(argv[i]);
        }
        Console.WriteLine($"command line: {count} arguments: [{string.Join("] [", line)}]");
        // Under Mono the line starts with the runtime and the program: the host's own are the rest.
        string[] own = new string[args.Length];
        // The host's own arguments are the last args.Length entries; with 6 entries and 4
        // arguments, line[2..5] is copied. If count is smaller than args.Length, the source index
        // is negative and Array.Copy throws.
        Array.Copy(line, count - args.Length, own, 0, args.Length);

        QString* qss = MakeString(File.ReadAllText(own[0]));
        // The result is read back from qss itself on the next line, so the font replacement is
        // seen through that same QString.
        Module1.ReplaceFont(qss, MakeString(own[1]), MakeString(own[2]));
        Console.WriteLine($"stylesheet: {Text(qss).Trim().Replace("\n", " | ")}");

        Module1.InitializeLibrary();
        // CurrentUser returns the address of a pointer slot, so one dereference yields the user
        // object that is loaded.
        Module1.QUserLoad(*(QUser**)Module1.CurrentUser());
        QGlobalApp* app = New<QGlobalApp>();
        Module1.QObjectConstruct((QObject*)app, null);
        QUserHelp* help = New<QUserHelp>();
        // The help object gets the app as its parent, and the next line stores its pointer at byte
        // 20 of the app, where the help calls below act on it.
        Module1.QUserHelpConstruct(help, null, (QObject*)app);
        *(QUserHelp**)((byte*)app + 20) = help;
        Console.WriteLine($"user: logged in {Module1.IsLoggedIn(app)}, member {Module1.IsMember(app)}, type {Module1.UserType(app)}, active {Module1.IsActive(app)}");
        Module1.ShowUserHelp(app);
        Console.Write($"help: shown {Module1.IsUserHelpShown(app)}");
        Module1.HideUserHelp(app);
        Console.WriteLine($", after hiding {Module1.IsUserHelpShown(app)}");

        QHomeDialog* home = New<QHomeDialog>();
        Module1.QDialogConstruct((QDialog*)home, null, default);
        Module1.QWidgetShow((QWidget*)home);
        if (own[3] == "first")
        {
            Module1.HomeChooseFirst(home);
        }
        else if (own[3] == "second")
        {
            Module1.HomeChooseSecond(home);
        }
        else
        {
            Module1.HomeCancel(home);
        }
        // The choice is an int at byte 220 of the 224-byte dialog (the tests expect 1 after the
        // first choice and 2 after the second). A dialog result of 1 counts as accepted.
        Console.WriteLine($"home dialog: {own[3]} pressed, choice {*(int*)((byte*)home + 220)}, accepted {QDialogResult(home) == 1}");
        if (own[3] == "first")
        {
            QUserGifWidget* gif = New<QUserGifWidget>();
            Module1.QDialogConstruct((QDialog*)gif, null, default);
            Module1.QWidgetShow((QWidget*)gif);
            if (own[4] == "finish")
            {
                Module1.GifFinishAndClose(gif);
            }
            else
            {
                Module1.GifAbortAndClose(gif);
            }
            Console.WriteLine($"gif widget: {own[4]}, closed {QWidgetIsVisible(gif) == 0}");
        }

        SingleShotLambda closure;
        // The delegate is held in a static readonly field, so the function pointer handed to
        // native code stays valid.
        closure.body = (void*)Marshal.GetFunctionPointerForDelegate(singleShot);
        Module1.SingleShot(20, closure);
        int rounds = 0;
        // The loop has no upper bound; it sleeps 5 ms per round, so with a 20 ms delay it usually
        // takes about four rounds before the lambda sets singleShotRan.
        while (!singleShotRan)
        {
            Thread.Sleep(5);
            Module1.RunPending(app);
            rounds++;
        }
        Console.WriteLine($"single shot: ran after {rounds} rounds of pending work");

        Module1.Shutdown(app);
        Console.WriteLine($"shutdown: HTTP client stopped {QHttpClientIsRunning(*(QHttpClient**)Module1.CurrentHttpClient()) == 0}");
        return 0;
    }

    static T* New<T>() where T : unmanaged
    {
        // Only sizeof(T) is known on the managed side, so every byte is zeroed before a native
        // constructor runs on the memory. A QHomeDialog, for example, gets 224 zeroed bytes.
        byte* memory = (byte*)Module1.@new((uint)sizeof(T));
        for (int i = 0; i < sizeof(T); i++)
        {
            memory[i] = 0;
        }
        return (T*)memory;
    }

    static QString* MakeString(string text)
    {
        QString* result = New<QString>();
        // The text is converted to the system ANSI code page. The buffer is freed right after
        // construction, so the QString must not keep pointing into it.
        byte* utf8 = (byte*)Marshal.StringToHGlobalAnsi(text);
        Module1.QStringConstruct(result, (sbyte*)utf8);
        Marshal.FreeHGlobal((IntPtr)utf8);
        return result;
    }

    static string Text(QString* text)
    {
        // A 24-byte stack buffer receives the std::wstring that QStringToStdWString builds. It
        // lives only for this call, so it is converted to a managed string before returning.
        byte* wstr = stackalloc byte[sizeof(std.wstring)];
        return Module1.ToManagedString(Module1.QStringToStdWString(text, (std.wstring*)wstr));
    }
}
