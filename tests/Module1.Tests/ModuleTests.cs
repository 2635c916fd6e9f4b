/*
 * Drives the module's start-up and tear-down: the staged start-up flags, the domain-unload
 * handler, the managed and per-domain exit lists, and the lock that guards them. First and Second
 * append digits to a shared string, so the order in which the exit lists run can be read back.
 * Tests that tear something down afterwards restart the module or re-register what they consumed.
 */
using System;
using Xunit;

// The module's start-up state is the process's: each test leaves the module started.
public unsafe class ModuleTests
{
    /// <summary>
    /// This is reset by each test that checks it, since registered entries from earlier tests may
    /// already have appended to it.
    /// </summary>
    static string order = "";

    static void First() => order += "1";

    static void Second() => order += "2";

    static void Restart()
    {
        // Both flags are cleared first, so StartModule runs every stage again instead of finding
        // the module already started or already torn down.
        Module1.ResetInitialized();
        Module1.ResetUninitialized();
        Module1.StartModule();
    }

    // The build stores the exit lists' pointers to function pointers as pointers to IntPtr.
    static long Entries() => (IntPtr*)Module1.DecodePointer(Module1.__onexitend_m) - (IntPtr*)Module1.DecodePointer(Module1.__onexitbegin_m);

    [Fact]
    public void StartUpFinishesEveryStageAndRegistersTheUnloadHandler()
    {
        Assert.Equal(1, Module1.initialized);
        Assert.Equal(c.Progress.Finished, Module1.vtablesProgress);
        Assert.Equal(c.Progress.Finished, Module1.nativeProgress);
        Assert.Equal(c.Progress.Finished, Module1.perProcessProgress);
        Assert.Equal(c.Progress.Finished, Module1.perAppDomainProgress);
        Assert.Contains(new EventHandler(Module1.DomainUnload), c.ModuleUninitializer._ModuleUninitializer.handlers);
        Assert.False(Module1.NeedsInitialization());
    }

    [Fact]
    public void DomainUnloadRunsTheExitListsOnceAndTearsDownOnlyForTheLastDomain()
    {
        order = "";
        fixed (uint* size = &Module1.__exit_list_size_app_domain)
        fixed (IntPtr** end = &Module1.__onexitend_app_domain)
        fixed (IntPtr** begin = &Module1.__onexitbegin_app_domain)
        {
            // This registers First on the per-domain exit list through pinned addresses of that
            // list's size, end and begin, and 0 means it was added.
            Assert.Equal(0, Module1._atexit_helper(&First, size, end, begin));
        }
        Module1.domainCount = 2;
        // With two domains, the first unload runs the per-domain list and drops the count to 1.
        // The second call does nothing, because the module is already marked uninitialized. That
        // is why the order stays "1" and the count stays 1.
        Module1.DomainUnload(null, EventArgs.Empty);
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.Equal("1", order);
        Assert.Equal(1, Module1.domainCount);
        Assert.True(Module1.perProcessInitialized);

        // Clearing the flag lets another unload run. With the count at 1, that unload is the last
        // domain's, so it also tears down per-process and native state.
        Module1.ResetUninitialized();
        Module1._atexit_m(&Second);
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.Equal("12", order);
        Assert.Equal(0, Module1.domainCount);
        Assert.False(Module1.perProcessInitialized || Module1.nativeInitialized || Module1.nativeStartedHere);
        Assert.Equal(Module1.__scrt_native_startup_state.uninitialized, Module1.__scrt_current_native_startup_state);
        Assert.True(Module1.NeedsInitialization());
        Restart();

        // Native start-up that this module did not do stays as it is.
        Module1.nativeStartedHere = false;
        Module1.ExitCallback(null);
        Assert.False(Module1.perProcessInitialized || Module1.nativeInitialized);
        Assert.Equal(Module1.__scrt_native_startup_state.initialized, Module1.__scrt_current_native_startup_state);
        // ExitCallback left the domain count and the native state alone. They are reset by hand,
        // and the lock is destroyed, so Restart starts from the same state as after a full
        // teardown.
        Module1.domainCount = 0;
        Module1.__scrt_current_native_startup_state = Module1.__scrt_native_startup_state.uninitialized;
        Module1.TerminateLock();
        Restart();
    }

    [Fact]
    public void ExitListGrowsPastItsFirstEntriesAndRunsNewestFirst()
    {
        long registered = Entries();
        Module1.RegisterSecondCleanup();
        Assert.Equal(registered + 1, Entries());
        // The newest entry sits just below the decoded end pointer.
        Assert.Equal((IntPtr)(delegate*<void>)&Module1.SecondCleanup, ((IntPtr*)Module1.DecodePointer(Module1.__onexitend_m))[-1]);

        order = "";
        for (int i = 0; i < 40; i++)
        {
            // Second is registered first and First 39 times more. Forty entries on top of those
            // already there push the list past 32 slots, so the list has to grow.
            Assert.Equal(0, Module1._atexit_m(i == 0 ? &Second : &First));
        }
        Assert.Equal(registered + 41, Entries());
        Assert.True(Module1.__exit_list_size > 32);
        // The entries run newest first: the 39 Firsts give "1" 39 times, then Second adds "2". The
        // list is emptied afterwards.
        Module1._exit_callback();
        Assert.Equal(new string('1', 39) + "2", order);
        Assert.Equal(0u, Module1.__exit_list_size);

        // The exit list is set up again and the module's four cleanups are registered anew, so
        // later tests and process exit find them as start-up left them.
        Module1._initatexit_m();
        Module1.RegisterFirstCleanup();
        Module1.RegisterSecondCleanup();
        Module1.RegisterThirdCleanup();
        Module1.RegisterFourthCleanup();
    }

    [Fact]
    public void ExitListAndLockRefuseWithoutAFunctionOrALock()
    {
        Assert.Equal(-1, Module1._atexit_m(null));
        int references = Module1.lockRefCount;
        // Every lock reference is dropped so the lock no longer exists. Registration then fails
        // with -1, and the lock can be neither entered nor left.
        while (Module1.lockRefCount > 0)
        {
            Module1.ReleaseLockReference();
        }
        Assert.False(Module1.LockExists());
        Assert.Equal(-1, Module1._atexit_m(&First));
        Assert.False(Module1.TryEnterLock());
        Assert.False(Module1.TryExitLock());

        // One reference brings the lock back with a count of 1. The loop below then restores the
        // count the test started with.
        Module1.AddLockReference();
        Assert.True(Module1.LockExists());
        Assert.Equal(1, Module1.lockRefCount);
        Assert.True(Module1.TryEnterLock());
        Assert.True(Module1.TryExitLock());
        while (Module1.lockRefCount < references)
        {
            Module1.AddLockReference();
        }
    }
}
