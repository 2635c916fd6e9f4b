/*
 * xUnit tests that call Module1's app code on live Qt objects. The static constructor registers a
 * signal-spy callback with Qt, so each emitted signal's sender and index are appended to the
 * shared signals list; tests clear it just before the calls they check. Shown allocates a
 * dialog-like widget, constructs it and shows it. The Native helpers build apps and set the
 * current user's state. That user state, the signals list and slotRuns are shared by every test,
 * and some tests reset the user to logged out when they finish.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

public unsafe class AppTests
{
    /// <summary>
    /// This signature matches Qt's signal-begin spy callback: the sender, the signal index and the
    /// argument array.
    /// </summary>
    delegate void SignalBegin(IntPtr caller, int signalIndex, IntPtr argv);

    static readonly List<(IntPtr, int)> signals = new List<(IntPtr, int)>();
    /// <summary>
    /// The delegate is kept in a static field, so the pointer registered with Qt stays valid for
    /// the test run.
    /// </summary>
    static readonly SignalBegin spy = (caller, index, argv) => signals.Add((caller, index));
    static int slotRuns;
    static readonly Action slot = () => slotRuns++;

    static AppTests()
    {
        // Only the signal-begin slot of the four-entry callback set is filled; the signal-end,
        // slot-begin and slot-end slots stay null.
        void** callbacks = stackalloc void*[4];
        callbacks[0] = (void*)Marshal.GetFunctionPointerForDelegate(spy);
        callbacks[1] = callbacks[2] = callbacks[3] = null;
        Native.qt_register_signal_spy_callbacks(callbacks);
    }

    static T* Shown<T>() where T : unmanaged
    {
        T* widget = Native.New<T>();
        Module1.QDialogConstruct((QDialog*)widget, null, default);
        Module1.QWidgetShow((QWidget*)widget);
        return widget;
    }

    [Fact]
    public void HomeDialogChoicesSignalStoreAndAccept()
    {
        QHomeDialog* first = Shown<QHomeDialog>();
        QHomeDialog* second = Shown<QHomeDialog>();
        signals.Clear();
        Module1.HomeChooseFirst(first);
        Module1.HomeChooseSecond(second);
        // The first choice emits signal 0 and the second emits signal 1, each from its own dialog,
        // in call order.
        Assert.Equal(new[] { ((IntPtr)first, 0), ((IntPtr)second, 1) }, signals);
        Assert.Equal(1, *(int*)((byte*)first + 220));
        Assert.Equal(2, *(int*)((byte*)second + 220));
        // A sum of zero means both dialogs were hidden after their choice.
        Assert.Equal(0, Native.QWidgetIsVisible(first) + Native.QWidgetIsVisible(second));
        // Results are 0 or 1, so the bitwise AND equals 1 only when both dialogs were accepted.
        Assert.Equal(1, Native.QDialogResult(first) & Native.QDialogResult(second));
    }

    [Fact]
    public void HomeCancelRejectsAndBringToFrontRaisesTheWindow()
    {
        QHomeDialog* dialog = Shown<QHomeDialog>();
        *(int*)((byte*)dialog + 220) = 7;
        // The dialog is accepted first, so a result of 0 afterwards shows that HomeCancel rejected
        // it. The 7 stored just before checks that cancelling leaves the choice untouched.
        Module1.QDialogAccept((QDialog*)dialog);
        Module1.HomeCancel(dialog);
        Assert.Equal(0, Native.QDialogResult(dialog));
        Assert.Equal(0, Native.QWidgetIsVisible(dialog));
        Assert.Equal(7, *(int*)((byte*)dialog + 220));

        Module1.HomeBringToFront(dialog);
        Assert.Equal((IntPtr)Module1.QWidgetWinId((QWidget*)dialog), (IntPtr)Native.GetForegroundWindow());
    }

    [Fact]
    public void GifWidgetSignalsAndCloses()
    {
        QUserGifWidget* finished = Shown<QUserGifWidget>();
        QUserGifWidget* aborted = Shown<QUserGifWidget>();
        signals.Clear();
        Module1.GifFinishAndClose(finished);
        Module1.GifAbortAndClose(aborted);
        // Finishing emits signal 1 and aborting emits signal 0, in call order.
        Assert.Equal(new[] { ((IntPtr)finished, 1), ((IntPtr)aborted, 0) }, signals);
        Assert.Equal(0, Native.QWidgetIsVisible(finished) + Native.QWidgetIsVisible(aborted));
    }

    [Fact]
    public void UserStateIsTheCurrentUsers()
    {
        QGlobalApp* app = Native.MakeApp(false);
        QUser* user = *(QUser**)Module1.CurrentUser();
        // The state is set as logged in, member, type 3 and active, and each accessor of the app
        // reflects that state.
        Native.QUserSetState(user, 1, 1, 3, 1);
        Assert.True(Module1.IsLoggedIn(app) && Module1.IsMember(app) && Module1.IsActive(app));
        Assert.Equal(3, Module1.UserType(app));
        Native.QUserSetState(user, 0, 0, 0, 0);
        Assert.False(Module1.IsLoggedIn(app) || Module1.IsMember(app) || Module1.IsActive(app));
        Assert.Equal(0, Module1.UserType(app));
    }

    [Fact]
    public void UserHelpShowsHidesAndFollowsTheUser()
    {
        // With true, the app gets a help object; the next test uses false and checks that the help
        // calls do nothing without one.
        QGlobalApp* app = Native.MakeApp(true);
        Assert.True(Module1.ShowUserHelp(app));
        Assert.True(Module1.IsUserHelpShown(app));
        Module1.HideUserHelp(app);
        Assert.False(Module1.IsUserHelpShown(app));
        Module1.ShowUserHelp(app);
        Module1.CloseUserHelp(app);
        Assert.False(Module1.IsUserHelpShown(app));

        QUser* user = *(QUser**)Module1.CurrentUser();
        Native.QUserSetState(user, 1, 0, 0, 0);
        // After UpdateUserHelp, the help's active state follows whether the user is logged in.
        Module1.UpdateUserHelp(app, false);
        Assert.True(Module1.IsUserHelpActive(app));
        Native.QUserSetState(user, 0, 0, 0, 0);
        Module1.UpdateUserHelp(app, true);
        Assert.False(Module1.IsUserHelpActive(app));
    }

    [Fact]
    public void UserHelpCallsWithoutAHelpObjectDoNothing()
    {
        QGlobalApp* app = Native.MakeApp(false);
        Module1.HideUserHelp(app);
        Module1.UpdateUserHelp(app, true);
        Module1.CloseUserHelp(app);
        Assert.False(Module1.IsUserHelpShown(app));
        Assert.False(Module1.IsUserHelpActive(app));
    }

    [Fact]
    public void GlobalAppSlotsRefreshAndCloseTheHelp()
    {
        QGlobalApp* app = Native.MakeApp(true);
        Native.QUserSetState(*(QUser**)Module1.CurrentUser(), 1, 0, 0, 0);
        Module1.ShowUserHelp(app);
        // Neither method 0, the ReadProperty call (not a method invocation), nor method 3 makes
        // the help active, and the help stays shown. Method 1 refreshes it to active for the
        // logged-in user, and method 2 closes it.
        Module1.GlobalAppStaticMetacall((QObject*)app, QMetaObject.Call.InvokeMetaMethod, 0, null);
        Module1.GlobalAppStaticMetacall((QObject*)app, QMetaObject.Call.ReadProperty, 1, null);
        Module1.GlobalAppStaticMetacall((QObject*)app, QMetaObject.Call.InvokeMetaMethod, 3, null);
        Assert.False(Module1.IsUserHelpActive(app));
        Assert.True(Module1.IsUserHelpShown(app));
        Module1.GlobalAppStaticMetacall((QObject*)app, QMetaObject.Call.InvokeMetaMethod, 1, null);
        Assert.True(Module1.IsUserHelpActive(app));
        Module1.GlobalAppStaticMetacall((QObject*)app, QMetaObject.Call.InvokeMetaMethod, 2, null);
        Assert.False(Module1.IsUserHelpShown(app));
        // Resetting the user to logged out keeps this state from leaking into other tests.
        Native.QUserSetState(*(QUser**)Module1.CurrentUser(), 0, 0, 0, 0);
    }

    [Fact]
    public void BaseDialogMetacallAcceptsOnZeroAndRejectsOnOne()
    {
        QBaseDialog* dialog = Shown<QBaseDialog>();
        // Method 2 and a ReadProperty call leave the dialog open; method 0 then accepts it and
        // method 1 rejects and hides it.
        Module1.BaseDialogStaticMetacall((QObject*)dialog, QMetaObject.Call.InvokeMetaMethod, 2, null);
        Module1.BaseDialogStaticMetacall((QObject*)dialog, QMetaObject.Call.ReadProperty, 0, null);
        Assert.Equal(1, Native.QWidgetIsVisible(dialog));
        Module1.BaseDialogStaticMetacall((QObject*)dialog, QMetaObject.Call.InvokeMetaMethod, 0, null);
        Assert.Equal(1, Native.QDialogResult(dialog));
        Module1.BaseDialogStaticMetacall((QObject*)dialog, QMetaObject.Call.InvokeMetaMethod, 1, null);
        Assert.Equal(0, Native.QDialogResult(dialog));
        Assert.Equal(0, Native.QWidgetIsVisible(dialog));
    }

    [Fact]
    public void ShadowEffectMetacallHandsOnToTheGraphicsEffect()
    {
        QCustomShadowEffect* effect = Native.New<QCustomShadowEffect>();
        Module1.QGraphicsEffectConstruct((QGraphicsEffect*)effect, null);
        byte disabled = 0;
        void** args = stackalloc void*[2];
        args[0] = null;
        args[1] = &disabled;
        signals.Clear();
        // The effect adds no methods of its own, so QGraphicsEffect handles the call and returns
        // the id minus its method count of three. Id 1 sets enabled from args[1] to false, emits
        // signal 0 and returns -2; id 5 returns 2.
        Assert.Equal(-2, Module1.ShadowEffectMetacall(effect, QMetaObject.Call.InvokeMetaMethod, 1, args));
        Assert.Equal(0, Native.QGraphicsEffectIsEnabled(effect));
        Assert.Equal(new[] { ((IntPtr)effect, 0) }, signals);
        Assert.Equal(2, Module1.ShadowEffectMetacall(effect, QMetaObject.Call.InvokeMetaMethod, 5, null));
    }

    [Fact]
    public void SingleShotRunsOnceWhenDue()
    {
        QGlobalApp* app = Native.MakeApp(false);
        SingleShotLambda closure;
        closure.body = (void*)Marshal.GetFunctionPointerForDelegate(slot);
        slotRuns = 0;
        // The call is due after 100 ms, so the first pass runs nothing. After 150 ms, two passes
        // still run the slot exactly once.
        Module1.SingleShot(100, closure);
        Module1.RunPending(app);
        Assert.Equal(0, slotRuns);
        Thread.Sleep(150);
        Module1.RunPending(app);
        Module1.RunPending(app);
        Assert.Equal(1, slotRuns);
    }

    [Fact]
    public void ShutdownClearsTheAppsSlotsStopsTheClientAndTheLibrary()
    {
        // Nonzero values are put at bytes 8 and 12 of the app, so the test can see that Shutdown
        // clears both.
        QGlobalApp* app = Native.MakeApp(false);
        *(int*)((byte*)app + 8) = 5;
        *(int*)((byte*)app + 12) = 6;
        // InitializeLibrary starts the HTTP client, and the test checks it is running before
        // Shutdown stops both the client and the library.
        Module1.InitializeLibrary();
        QHttpClient* client = *(QHttpClient**)Module1.CurrentHttpClient();
        Assert.Equal(1, Native.QHttpClientIsRunning(client));
        Module1.Shutdown(app);
        Assert.Equal(0, *(int*)((byte*)app + 8) | *(int*)((byte*)app + 12));
        Assert.Equal(0, Native.QHttpClientIsRunning(client));
        Assert.Equal(0, Native.IsLibraryInitialized());
    }
}
