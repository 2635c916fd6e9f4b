/*
 * Carries the module through its load stages and keeps the exit lists and the GC handle of the
 * module lock. StartModule, the module initializer, wraps initialization in a stack
 * LanguageSupport that is destroyed even on failure. RunStartupStages moves each Progress field
 * from Started to Finished and, before each stage, writes into the support the message naming that
 * stage. Exit lists are arrays of function pointers bounded by encoded begin and end pointers:
 * _atexit_m appends to the process list, and RunExitList calls the entries newest first, then
 * frees the list. The fields are fixed-address statics, so `fixed` can pass their addresses to
 * helpers that update them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

// The C++/CLI runtime's part of Module1: module start-up, exit lists and the module lock.
internal partial class Module1
{
    /// <summary>
    /// RunStartupStages moves through these states only when it finds the state uninitialized,
    /// going to initialized within the same call.
    /// </summary>
    internal enum __scrt_native_startup_state
    {
        uninitialized,
        initializing,
        initialized
    }

    /// <summary>
    /// The begin and end pointers are stored encoded and are decoded before use in RunExitList.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_m;

    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_m;

    /// <summary>
    /// An entry count of zero makes RunExitList return without running, freeing or releasing
    /// anything.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size;

    [FixedAddressValueType]
    internal static bool perProcessInitialized;

    [FixedAddressValueType]
    internal static bool nativeInitialized;

    /// <summary>
    /// This is set only when this call moved the native state out of uninitialized.
    /// </summary>
    [FixedAddressValueType]
    internal static bool nativeStartedHere;

    [FixedAddressValueType]
    internal static bool startupFlag;

    [FixedAddressValueType]
    internal static int domainCount;

    // No DllMain is under way.
    [FixedAddressValueType]
    internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

    [FixedAddressValueType]
    internal static __scrt_native_startup_state __scrt_current_native_startup_state;

    // What a C++/CLI module constructor does: start the module with a LanguageSupport of its own.
    [ModuleInitializer]
    internal unsafe static void StartModule()
    {
        // The support lives on this stack frame, and only its address is passed on.
        c.LanguageSupport support;
        ConstructLanguageSupport(&support);
        // The finally block destroys the support even when module initialization throws.
        try
        {
            InitializeModule(&support);
        }
        finally
        {
            DestroyLanguageSupport(&support);
        }
    }

    [SecurityCritical]
    internal unsafe static void RunStartupStages(c.LanguageSupport* support)
    {
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        if (isDefaultDomain)
        {
            InitializeDefaultAppDomain(support);
        }
        // The message is written before each stage starts, so a failure inside a stage reports
        // that stage's name.
        WriteHandleString((GcRootString*)support, "The C++ module failed to load during vtable initialization.\n");
        // The vtable stage has no work of its own and is marked Started, then Finished.
        vtablesProgress = c.Progress.Started;
        vtablesProgress = c.Progress.Finished;
        WriteHandleString((GcRootString*)support, "The C++ module failed to load during native initialization.\n");
        nativeProgress = c.Progress.Started;
        // Both HasNativeStartup and the state check must hold, and nativeInitialized must still be
        // false, so a second pass does not enter the block.
        if (HasNativeStartup() && !nativeInitialized && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized)
        {
            __scrt_current_native_startup_state = __scrt_native_startup_state.initializing;
            nativeStartedHere = true;
            __scrt_current_native_startup_state = __scrt_native_startup_state.initialized;
        }
        nativeInitialized = true;
        nativeProgress = c.Progress.Finished;
        WriteHandleString((GcRootString*)support, "The C++ module failed to load during process initialization.\n");
        perProcessProgress = c.Progress.Started;
        // The exit list is set up before the four cleanups are registered. The block runs at most
        // once per process, because perProcessInitialized becomes true right after it.
        if (HasPerProcessStartup() && !perProcessInitialized)
        {
            _initatexit_m();
            RegisterFirstCleanup();
            RegisterSecondCleanup();
            RegisterThirdCleanup();
            RegisterFourthCleanup();
        }
        perProcessInitialized = true;
        perProcessProgress = c.Progress.Finished;
        WriteHandleString((GcRootString*)support, "The C++ module failed to load during appdomain initialization.\n");
        perAppDomainProgress = c.Progress.Started;
        // The app-domain exit list is set up on every pass, unlike the per-process block.
        _initatexit_app_domain();
        perAppDomainProgress = c.Progress.Finished;
        InitializeUninitializer(support);
        // This is the flag that Program prints at start-up, set only after every stage has
        // finished.
        initialized = 1;
    }

    // The default domain's part of start-up: it raises the start-up flag.
    [SecurityCritical]
    internal static void SetStartupFlag()
    {
        startupFlag = true;
    }

    // The per-process initializers are the four Register*Cleanup calls.
    internal static bool HasPerProcessStartup()
    {
        return true;
    }

    // The native half always has start-up work.
    internal static bool HasNativeStartup()
    {
        return true;
    }

    [SecurityCritical]
    internal unsafe static void UninitializeProcess()
    {
        ExitCallback(null);
    }

    internal unsafe static int AtomicLoad(std._Atomic_int* value, std.memory_order order)
    {
        // The memory order is ignored; the read is always a Volatile.Read of _Storage.
        return Volatile.Read(ref value->_Storage);
    }

    [SecurityCritical]
    internal unsafe static int _atexit_m(delegate*<void> func)
    {
        // The three statics are pinned so _atexit_helper can update the size, end and begin
        // through their addresses together.
        fixed (uint* size = &__exit_list_size)
        fixed (delegate*<void>** end = &__onexitend_m)
        fixed (delegate*<void>** begin = &__onexitbegin_m)
        {
            return _atexit_helper(func, size, end, begin);
        }
    }

    [SecurityCritical]
    internal unsafe static void _exit_callback()
    {
        fixed (uint* size = &__exit_list_size)
        fixed (delegate*<void>** end = &__onexitend_m)
        fixed (delegate*<void>** begin = &__onexitbegin_m)
        {
            RunExitList(size, end, begin);
        }
    }

    [SecurityCritical]
    internal unsafe static void _app_exit_callback()
    {
        fixed (uint* size = &__exit_list_size_app_domain)
        fixed (delegate*<void>** end = &__onexitend_app_domain)
        fixed (delegate*<void>** begin = &__onexitbegin_app_domain)
        {
            RunExitList(size, end, begin);
        }
    }

    // Runs an exit list newest first, frees it and drops its reference to the module lock.
    [SecurityCritical]
    internal unsafe static void RunExitList(uint* size, delegate*<void>** end, delegate*<void>** begin)
    {
        if (*size == 0U)
        {
            return;
        }
        delegate*<void>* first = (delegate*<void>*)DecodePointer(*begin);
        delegate*<void>* last = (delegate*<void>*)DecodePointer(*end);
        // last starts one past the final entry and is decremented before each call. With three
        // entries, it calls first[2], first[1] and first[0], and stops once it falls below first.
        while (--last >= first)
        {
            (*last)();
        }
        // After freeing, both pointers are reset to an encoded null and the size to zero, so a
        // repeated call takes the early return.
        Marshal.FreeHGlobal(new IntPtr(first));
        *begin = (delegate*<void>*)EncodePointer(null);
        *end = *begin;
        *size = 0U;
        TerminateLock();
    }

    [SecurityCritical]
    internal unsafe static void AllocLockHandle(object value)
    {
        // A normal GCHandle keeps the lock object alive, and its raw pointer is kept in
        // lockHandle.
        lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    }

    [SecurityCritical]
    internal static object GetLockObject()
    {
        ValueType handle = GetLockHandle();
        // If GetLockHandle yields null, the result is null; otherwise the boxed GCHandle's target
        // is returned.
        return handle == null ? null : ((GCHandle)handle).Target;
    }

    [SecurityCritical]
    internal unsafe static void FreeLockHandle()
    {
        ValueType handle = GetLockHandle();
        if (handle != null)
        {
            ((GCHandle)handle).Free();
            // lockHandle is cleared after the handle is freed.
            lockHandle = null;
        }
    }

    // The exit-time cleanups that Register*Cleanup put on the process exit list.
    internal static void FirstCleanup()
    {
        // Nothing of the first commit's needs ending here.
    }

    internal static void SecondCleanup()
    {
        // Nothing of the first commit's needs ending here.
    }

    internal static void ThirdCleanup()
    {
        // Nothing of the first commit's needs ending here.
    }

    internal static void FourthCleanup()
    {
        // Nothing of the first commit's needs ending here.
    }
}
