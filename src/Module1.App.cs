using System.Runtime.InteropServices;
using System.Security;

// The app's part of Module1 that the native half held: dialog and widget handlers, pending work and
// the login refresh.
internal partial class Module1
{
    [DllImport("Module1Native", EntryPoint="QDialogAccept", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QDialogAccept(QDialog* p0);

    [DllImport("Module1Native", EntryPoint="QDialogReject", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QDialogReject(QDialog* p0);

    [DllImport("Module1Native", EntryPoint="QCoreApplicationProcessEvents", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void QCoreApplicationProcessEvents(int p0);

    internal unsafe static void BaseDialogAccept(QBaseDialog* dialog)
    {
        QDialogAccept((QDialog*)dialog);
    }

    internal unsafe static void BaseDialogReject(QBaseDialog* dialog)
    {
        QDialogReject((QDialog*)dialog);
    }

    // QHomeDialog's signals: 0 the first choice, 1 the second.
    internal unsafe static void EmitHomeFirstChosen(QHomeDialog* dialog)
    {
        EmitSignal((QObject*)dialog, ref QHomeDialog.staticMetaObject, 0);
    }

    internal unsafe static void EmitHomeSecondChosen(QHomeDialog* dialog)
    {
        EmitSignal((QObject*)dialog, ref QHomeDialog.staticMetaObject, 1);
    }

    // QUserGifWidget's signals: 0 aborted, 1 finished.
    internal unsafe static void EmitGifAborted(QUserGifWidget* widget)
    {
        EmitSignal((QObject*)widget, ref QUserGifWidget.staticMetaObject, 0);
    }

    internal unsafe static void EmitGifFinished(QUserGifWidget* widget)
    {
        EmitSignal((QObject*)widget, ref QUserGifWidget.staticMetaObject, 1);
    }

    // A signal without arguments, emitted as moc's code does.
    internal unsafe static void EmitSignal(QObject* sender, ref QMetaObject metaObject, int index)
    {
        fixed (QMetaObject* staticMetaObject = &metaObject)
        {
            QMetaObjectActivate(sender, staticMetaObject, index, null);
        }
    }

    // The app's pending work is the single-shot calls that are due; 0 is QEventLoop::AllEvents.
    internal unsafe static void ProcessPendingEvents(QGlobalApp* app)
    {
        QCoreApplicationProcessEvents(0);
    }

    internal unsafe static void RefreshUserHelp(QGlobalApp* app)
    {
        UpdateUserHelp(app, true);
    }
}
