/*
 * Bridges managed code to a native Qt-based user interface and runtime. Most members are unmanaged
 * entry points; the rest are helpers that walk Qt container memory by byte offset, split a command
 * line, route dialog and application slots, and run module start-up and shut-down. Reference
 * counts in shared Qt data are decremented through AtomicFetchSubtract, and a list is freed only
 * when DerefCount reports that no reference is left. Exit functions go into growable lists whose
 * begin and end pointers are stored encoded, guarded by a reference-counted lock that
 * InitializeLock must create before _atexit_helper can append. Start-up writes a failure message
 * into a GC handle before its steps, so the catch in InitializeModule can report which step
 * failed, and a shared domain count decides when process-wide shut-down runs.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.Threading;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;


internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these static value fields at one address for the life of
    /// the domain, so native code holding that address keeps seeing the same storage. Each progress
    /// field is set back to NotStarted by its own Reset method.
    /// </summary>
    [FixedAddressValueType]
    internal static c.Progress vtablesProgress;
    /// <summary>
    /// DomainUnload sets this to 1 with Interlocked.Exchange. Only the caller that swaps it from 0
    /// runs the exit callback for this domain, and ResetUninitialized puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int uninitialized;
    /// <summary>
    /// Set back to NotStarted by ResetNativeProgress; the per-process and per-domain progress
    /// fields below have matching Reset methods.
    /// </summary>
    [FixedAddressValueType]
    internal static c.Progress nativeProgress;
    /// <summary>
    /// DomainUnload does no work while this is 0, and ResetInitialized clears it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;
    [FixedAddressValueType]
    internal static c.Progress perProcessProgress;
    [FixedAddressValueType]
    internal static bool isDefaultDomain;
    [FixedAddressValueType]
    internal static c.Progress perAppDomainProgress;

    /// <summary>
    /// Turns a value produced by EncodePointer back into a usable address. The exit list begin and
    /// end fields can be dereferenced only after passing through this.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// The _initatexit methods and _atexit_helper store list pointers only in this encoded form.
    /// Every read of those fields must therefore go through DecodePointer first, or the address is
    /// unusable.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Encoded one-past-last slot of the per-domain exit list. It equals __onexitbegin_app_domain
    /// while the list is empty.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Holds the GCHandle value of the shared lock object as a raw pointer, or null when no lock
    /// exists. GetLockHandle rebuilds the GCHandle from it, and SetLockObject clears it before
    /// allocating a new one.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* lockHandle;

    /// <summary>
    /// Counts InitializeLock calls not yet matched by TerminateLock. AddLockReference restarts it
    /// at 0 whenever it creates a new lock object, and ReleaseLockReference frees the handle when
    /// it falls to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int lockRefCount;

    /// <summary>
    /// Capacity of the per-domain exit list counted in 4-byte entries, not bytes.
    /// _initatexit_app_domain starts it at 32 to match its 128-byte block.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Encoded address of the first entry of the per-domain exit list. The list is allocated with
    /// Marshal.AllocHGlobal and grown with Marshal.ReAllocHGlobal.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// The four AtomicAdd entry points add p1 to the 32-bit value at p0 with the memory ordering in
    /// their name. AtomicFetchSubtract chooses among them, and DerefCount treats the returned
    /// number as the value before the change.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="AtomicAddSeqCst", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint AtomicAddSeqCst(uint* p0, uint p1);

    [DllImport("Module1Native", EntryPoint="AtomicAddRelaxed", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint AtomicAddRelaxed(uint* p0, uint p1);

    [DllImport("Module1Native", EntryPoint="AtomicAddAcquire", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint AtomicAddAcquire(uint* p0, uint p1);

    [DllImport("Module1Native", EntryPoint="AtomicAddRelease", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint AtomicAddRelease(uint* p0, uint p1);

    /// <summary>
    /// Entries declared with ThisCall take the object they act on as the first argument.
    /// Constructors such as this one build into the storage passed as p0 and hand back a pointer of
    /// the same type.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="QStringConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringConstruct(QString* p0, QString* p1);

    /// <summary>
    /// Runs the string destructor on p0 in place. DeleteQString follows it with delete only when
    /// its flags ask for the storage to be released.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="QStringDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QStringDestruct(QString* p0);

    [DllImport("Module1Native", EntryPoint="QListDataBegin", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** QListDataBegin(QListData* p0);

    [DllImport("Module1Native", EntryPoint="QListDataEnd", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** QListDataEnd(QListData* p0);

    [DllImport("Module1Native", EntryPoint="_invalid_parameter_noinfo_noreturn", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Frees a list's shared data block. DeallocList calls it only after every node stored inside
    /// the block has been destroyed.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="QListDataDispose", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QListDataDispose(QListData.Data* p0);

    [DllImport("Module1Native", EntryPoint="__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("Module1Native", EntryPoint="_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("Module1Native", EntryPoint="QVariantDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QVariantDestruct(QVariant* p0);

    [DllImport("Module1Native", EntryPoint="__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("Module1Native", EntryPoint="__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("Module1Native", EntryPoint="__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("Module1Native", EntryPoint="delete", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, uint p1);

    [DllImport("Module1Native", EntryPoint="__std_exception_copy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("Module1Native", EntryPoint="RaiseError", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RaiseError(sbyte* p0);

    /// <summary>
    /// Native allocator used by Allocate, AllocateAligned and SingleShot, each of which tests the
    /// result for zero before writing to it.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="new", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(uint p0);

    [DllImport("Module1Native", EntryPoint="__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("Module1Native", EntryPoint="memmove", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, uint p1);

    [DllImport("Module1Native", EntryPoint="__std_exception_destroy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    /// <summary>
    /// CommandLineToArgv calls this with flags 0 to get one block that holds both the argument
    /// pointer table and the copied argument text.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="GlobalAlloc", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GlobalAlloc(uint p0, uint p1);

    [DllImport("Module1Native", EntryPoint="free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void free(void* p0);

    [DllImport("Module1Native", EntryPoint="QPointConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPoint* QPointConstruct(QPoint* p0);

    /// <summary>
    /// Several names here, such as QPointConstruct, QColorConstruct, QTransformConstruct and
    /// QStringConstruct, are overloads bound to different native entry names. C# picks the entry
    /// from the argument list at each call.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="QPointConstruct2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPoint* QPointConstruct(QPoint* p0, int p1, int p2);

    [DllImport("Module1Native", EntryPoint="QColorConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QColor* QColorConstruct(QColor* p0, int p1, int p2, int p3, int p4);

    [DllImport("Module1Native", EntryPoint="QEventType", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QEvent.Type QEventType(QEvent* p0);

    [DllImport("Module1Native", EntryPoint="QMouseEventPos", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPoint* QMouseEventPos(QMouseEvent* p0, QPoint* p1);

    [DllImport("Module1Native", EntryPoint="QMouseEventButton", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Qt.MouseButton QMouseEventButton(QMouseEvent* p0);

    [DllImport("Module1Native", EntryPoint="QMouseEventButtons", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Qt.MouseButtons* QMouseEventButtons(QMouseEvent* p0, Qt.MouseButtons* p1);

    [DllImport("Module1Native", EntryPoint="QKeyEventKey", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QKeyEventKey(QKeyEvent* p0);

    /// <summary>
    /// Maps a timer interval to the timer type that SingleShot passes to QTimerSingleShot.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="DefaultTimerType", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Qt.TimerType DefaultTimerType(int p0);

    /// <summary>
    /// Builds the slot object for a SingleShotLambda inside the 12-byte block that SingleShot
    /// allocates. It returns the address that is later handed to QTimerSingleShot.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="ConstructSlotObject", CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QtPrivate.QFunctorSlotObject* ConstructSlotObject(QtPrivate.QFunctorSlotObject* p0, SingleShotLambda p1);

    [DllImport("Module1Native", EntryPoint="QWidgetWinId", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint QWidgetWinId(QWidget* p0);

    [DllImport("Module1Native", EntryPoint="QWidgetPos", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPoint* QWidgetPos(QWidget* p0, QPoint* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetSetGraphicsEffect", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetGraphicsEffect(QWidget* p0, QGraphicsEffect* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetSetStyleSheet", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetStyleSheet(QWidget* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetShow", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetShow(QWidget* p0);

    [DllImport("Module1Native", EntryPoint="QWidgetActivateWindow", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetActivateWindow(QWidget* p0);

    [DllImport("Module1Native", EntryPoint="QWidgetMove", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetMove(QWidget* p0, QPoint* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetSetWindowFlags", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetWindowFlags(QWidget* p0, Qt.WindowFlags p1);

    [DllImport("Module1Native", EntryPoint="QWidgetSetAttribute", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetAttribute(QWidget* p0, Qt.WidgetAttribute p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("Module1Native", EntryPoint="QWidgetKeyPressEvent", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetKeyPressEvent(QWidget* p0, QKeyEvent* p1);

    [DllImport("Module1Native", EntryPoint="QVariantConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QVariant* QVariantConstruct(QVariant* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("Module1Native", EntryPoint="QDialogConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QDialog* QDialogConstruct(QDialog* p0, QWidget* p1, Qt.WindowFlags p2);

    [DllImport("Module1Native", EntryPoint="QDialogDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QDialogDestruct(QDialog* p0);

    [DllImport("Module1Native", EntryPoint="QDialogEventFilter", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QDialogEventFilter(QDialog* p0, QObject* p1, QEvent* p2);

    [DllImport("Module1Native", EntryPoint="QGraphicsEffectUpdate", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QGraphicsEffectUpdate(QGraphicsEffect* p0);

    [DllImport("Module1Native", EntryPoint="QColorAssign", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QColor* QColorAssign(QColor* p0, QColor* p1);

    [DllImport("Module1Native", EntryPoint="IsClosingDown", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool IsClosingDown();

    /// <summary>
    /// Starts a one-shot timer with no receiver object. SingleShot passes in the slot object made
    /// by ConstructSlotObject and does not free it after this call.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="QTimerSingleShot", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QTimerSingleShot(int p0, Qt.TimerType p1, QObject* p2, QtPrivate.QSlotObjectBase* p3);

    [DllImport("Module1Native", EntryPoint="QObjectInstallEventFilter", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QObjectInstallEventFilter(QObject* p0, QObject* p1);

    [DllImport("Module1Native", EntryPoint="QObjectSetProperty", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QObjectSetProperty(QObject* p0, sbyte* p1, QVariant* p2);

    /// <summary>
    /// Receives the window id from QWidgetWinId, reinterpreted as a window handle by
    /// HomeBringToFront.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="SetForegroundWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetForegroundWindow(HWND__* p0);

    [DllImport("Module1Native", EntryPoint="QPointFConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPointF* QPointFConstruct(QPointF* p0, double p1, double p2);

    [DllImport("Module1Native", EntryPoint="QPointFConstruct2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPointF* QPointFConstruct(QPointF* p0, QPoint* p1);

    [DllImport("Module1Native", EntryPoint="QSizeConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QSize* QSizeConstruct(QSize* p0, int p1, int p2);

    [DllImport("Module1Native", EntryPoint="QSizeWidth", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QSizeWidth(QSize* p0);

    [DllImport("Module1Native", EntryPoint="QSizeHeight", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QSizeHeight(QSize* p0);

    [DllImport("Module1Native", EntryPoint="QRectFConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QRectF* QRectFConstruct(QRectF* p0);

    [DllImport("Module1Native", EntryPoint="QRectFAdjusted", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QRectF* QRectFAdjusted(QRectF* p0, QRectF* p1, double p2, double p3, double p4, double p5);

    [DllImport("Module1Native", EntryPoint="QRectFUnited", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QRectF* QRectFUnited(QRectF* p0, QRectF* p1, QRectF* p2);

    [DllImport("Module1Native", EntryPoint="QColorConstruct2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QColor* QColorConstruct(QColor* p0, QColor* p1);

    [DllImport("Module1Native", EntryPoint="QTransformConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QTransform* QTransformConstruct(QTransform* p0, QTransform* p1);

    [DllImport("Module1Native", EntryPoint="QPainterDrawPixmap", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPainterDrawPixmap(QPainter* p0, QPointF* p1, QPixmap* p2, QRectF* p3);

    [DllImport("Module1Native", EntryPoint="QPainterDrawImage", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPainterDrawImage(QPainter* p0, QPoint* p1, QImage* p2);

    [DllImport("Module1Native", EntryPoint="QImageConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QImage* QImageConstruct(QImage* p0, QSize* p1, QImage.Format p2);

    [DllImport("Module1Native", EntryPoint="QImageDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QImageDestruct(QImage* p0);

    [DllImport("Module1Native", EntryPoint="QImageAssign", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QImage* QImageAssign(QImage* p0, QImage* p1);

    [DllImport("Module1Native", EntryPoint="QImageSize", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QSize* QImageSize(QImage* p0, QSize* p1);

    [DllImport("Module1Native", EntryPoint="QImageRect", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QRect* QImageRect(QImage* p0, QRect* p1);

    [DllImport("Module1Native", EntryPoint="QImageFill", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QImageFill(QImage* p0, uint p1);

    [DllImport("Module1Native", EntryPoint="QTransformConstruct2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QTransform* QTransformConstruct(QTransform* p0);

    [DllImport("Module1Native", EntryPoint="QPixmapDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPixmapDestruct(QPixmap* p0);

    [DllImport("Module1Native", EntryPoint="QPixmapIsNull", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QPixmapIsNull(QPixmap* p0);

    [DllImport("Module1Native", EntryPoint="QPixmapSize", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QSize* QPixmapSize(QPixmap* p0, QSize* p1);

    [DllImport("Module1Native", EntryPoint="QPixmapScaled", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPixmap* QPixmapScaled(QPixmap* p0, QPixmap* p1, QSize* p2, Qt.AspectRatioMode p3, Qt.TransformationMode p4);

    [DllImport("Module1Native", EntryPoint="QGraphicsEffectConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QGraphicsEffect* QGraphicsEffectConstruct(QGraphicsEffect* p0, QObject* p1);

    [DllImport("Module1Native", EntryPoint="QGraphicsEffectDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QGraphicsEffectDestruct(QGraphicsEffect* p0);

    [DllImport("Module1Native", EntryPoint="QGraphicsEffectDrawSource", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QGraphicsEffectDrawSource(QGraphicsEffect* p0, QPainter* p1);

    [DllImport("Module1Native", EntryPoint="QGraphicsEffectSourcePixmap", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPixmap* QGraphicsEffectSourcePixmap(QGraphicsEffect* p0, QPixmap* p1, Qt.CoordinateSystem p2, QPoint* p3, QGraphicsEffect.PixmapPadMode p4);

    [DllImport("Module1Native", EntryPoint="qt_blurImage", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qt_blurImage(QPainter* p0, QImage* p1, double p2, [MarshalAs(UnmanagedType.U1)] bool p3, [MarshalAs(UnmanagedType.U1)] bool p4, int p5);

    [DllImport("Module1Native", EntryPoint="QPainterConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPainter* QPainterConstruct(QPainter* p0, QPaintDevice* p1);

    [DllImport("Module1Native", EntryPoint="QPainterDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPainterDestruct(QPainter* p0);

    [DllImport("Module1Native", EntryPoint="QPainterBegin", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QPainterBegin(QPainter* p0, QPaintDevice* p1);

    [DllImport("Module1Native", EntryPoint="QPainterEnd", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QPainterEnd(QPainter* p0);

    [DllImport("Module1Native", EntryPoint="QPainterSetCompositionMode", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPainterSetCompositionMode(QPainter* p0, QPainter.CompositionMode p1);

    [DllImport("Module1Native", EntryPoint="QPainterSetWorldTransform", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPainterSetWorldTransform(QPainter* p0, QTransform* p1, [MarshalAs(UnmanagedType.U1)] bool p2);

    [DllImport("Module1Native", EntryPoint="QPainterWorldTransform", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QTransform* QPainterWorldTransform(QPainter* p0);

    [DllImport("Module1Native", EntryPoint="QPainterDrawPixmap2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPainterDrawPixmap(QPainter* p0, QPointF* p1, QPixmap* p2);

    [DllImport("Module1Native", EntryPoint="QPainterFillRect", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QPainterFillRect(QPainter* p0, QRect* p1, QColor* p2);

    [DllImport("Module1Native", EntryPoint="QCharConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QChar* QCharConstruct(QChar* p0, QLatin1Char p1);

    [DllImport("Module1Native", EntryPoint="QByteArrayDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QByteArrayDestruct(QByteArray* p0);

    [DllImport("Module1Native", EntryPoint="QStringConstruct2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringConstruct(QString* p0, sbyte* p1);

    [DllImport("Module1Native", EntryPoint="QStringFromBytes", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringFromBytes(QString* p0, QByteArray* p1);

    [DllImport("Module1Native", EntryPoint="QStringLength", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QStringLength(QString* p0);

    [DllImport("Module1Native", EntryPoint="QStringArg", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringArg(QString* p0, QString* p1, int p2, int p3, int p4, QChar p5);

    [DllImport("Module1Native", EntryPoint="QStringConstruct3", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringConstruct(QString* p0);

    [DllImport("Module1Native", EntryPoint="QListDataDispose2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QListDataDispose(QListData* p0);

    [DllImport("Module1Native", EntryPoint="QIODeviceReadAll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QByteArray* QIODeviceReadAll(QIODevice* p0, QByteArray* p1);

    [DllImport("Module1Native", EntryPoint="QFileDeviceClose", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QFileDeviceClose(QFileDevice* p0);

    [DllImport("Module1Native", EntryPoint="QStringIndexOf", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QStringIndexOf(QString* p0, QString* p1, int p2, Qt.CaseSensitivity p3);

    [DllImport("Module1Native", EntryPoint="QStringReplace", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringReplace(QString* p0, int p1, int p2, QString* p3);

    [DllImport("Module1Native", EntryPoint="QFileConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QFile* QFileConstruct(QFile* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="QFileDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QFileDestruct(QFile* p0);

    [DllImport("Module1Native", EntryPoint="QFileOpen", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QFileOpen(QFile* p0, QIODevice.OpenMode p1);

    [DllImport("Module1Native", EntryPoint="qt_assert_x", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void qt_assert_x(sbyte* p0, sbyte* p1, sbyte* p2, int p3);

    [DllImport("Module1Native", EntryPoint="QStringFromLatin1", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringFromLatin1(QString* p0, sbyte* p1, int p2);

    [DllImport("Module1Native", EntryPoint="QStringIsEmpty", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QStringIsEmpty(QString* p0);

    [DllImport("Module1Native", EntryPoint="QWidgetSetMinimumSize", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetMinimumSize(QWidget* p0, QSize* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetSetMaximumSize", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetMaximumSize(QWidget* p0, QSize* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetResize", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetResize(QWidget* p0, int p1, int p2);

    [DllImport("Module1Native", EntryPoint="QSpacerItemConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QSpacerItem* QSpacerItemConstruct(QSpacerItem* p0, int p1, int p2, QSizePolicy.Policy p3, QSizePolicy.Policy p4);

    [DllImport("Module1Native", EntryPoint="QLabelConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QLabel* QLabelConstruct(QLabel* p0, QWidget* p1, Qt.WindowFlags p2);

    [DllImport("Module1Native", EntryPoint="QLabelSetTextInteractionFlags", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QLabelSetTextInteractionFlags(QLabel* p0, ah p1);

    [DllImport("Module1Native", EntryPoint="QLabelSetText", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QLabelSetText(QLabel* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetSetCursor", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetCursor(QWidget* p0, QCursor* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetSetWindowTitle", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QWidgetSetWindowTitle(QWidget* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="qFlagLocation", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* qFlagLocation(sbyte* p0);

    [DllImport("Module1Native", EntryPoint="QCoreApplicationTranslate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QCoreApplicationTranslate(QString* p0, sbyte* p1, sbyte* p2, sbyte* p3, int p4);

    [DllImport("Module1Native", EntryPoint="QHBoxLayoutConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QHBoxLayout* QHBoxLayoutConstruct(QHBoxLayout* p0, QWidget* p1);

    [DllImport("Module1Native", EntryPoint="QHBoxLayoutConstruct2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QHBoxLayout* QHBoxLayoutConstruct(QHBoxLayout* p0);

    [DllImport("Module1Native", EntryPoint="QAbstractButtonSetText", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QAbstractButtonSetText(QAbstractButton* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="QMetaObjectConnectSlotsByName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QMetaObjectConnectSlotsByName(QObject* p0);

    [DllImport("Module1Native", EntryPoint="QConnectionDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QConnectionDestruct(QMetaObject.Connection* p0);

    [DllImport("Module1Native", EntryPoint="QFrameConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QFrame* QFrameConstruct(QFrame* p0, QWidget* p1, Qt.WindowFlags p2);

    [DllImport("Module1Native", EntryPoint="QFrameSetFrameShape", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QFrameSetFrameShape(QFrame* p0, QFrame.Shape p1);

    [DllImport("Module1Native", EntryPoint="QFrameSetFrameShadow", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QFrameSetFrameShadow(QFrame* p0, QFrame.Shadow p1);

    [DllImport("Module1Native", EntryPoint="QCursorConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QCursor* QCursorConstruct(QCursor* p0, Qt.CursorShape p1);

    [DllImport("Module1Native", EntryPoint="QCursorDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QCursorDestruct(QCursor* p0);

    [DllImport("Module1Native", EntryPoint="QLayoutSetContentsMargins", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QLayoutSetContentsMargins(QLayout* p0, int p1, int p2, int p3, int p4);

    [DllImport("Module1Native", EntryPoint="QPushButtonConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QPushButton* QPushButtonConstruct(QPushButton* p0, QWidget* p1);

    [DllImport("Module1Native", EntryPoint="QObjectObjectName", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QObjectObjectName(QObject* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="QObjectSetObjectName", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QObjectSetObjectName(QObject* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="QObjectConnect", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QMetaObject.Connection* QObjectConnect(QMetaObject.Connection* p0, QObject* p1, sbyte* p2, QObject* p3, sbyte* p4, Qt.ConnectionType p5);

    [DllImport("Module1Native", EntryPoint="QBoxLayoutAddWidget", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QBoxLayoutAddWidget(QBoxLayout* p0, QWidget* p1, int p2, ah p3);

    [DllImport("Module1Native", EntryPoint="QBoxLayoutAddLayout", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QBoxLayoutAddLayout(QBoxLayout* p0, QLayout* p1, int p2);

    [DllImport("Module1Native", EntryPoint="QBoxLayoutSetSpacing", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QBoxLayoutSetSpacing(QBoxLayout* p0, int p1);

    [DllImport("Module1Native", EntryPoint="QVBoxLayoutConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QVBoxLayout* QVBoxLayoutConstruct(QVBoxLayout* p0, QWidget* p1);

    [DllImport("Module1Native", EntryPoint="QWidgetClose", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QWidgetClose(QWidget* p0);

    /// <summary>
    /// Returns a holder whose first pointer-sized field is the current user object. IsLoggedIn,
    /// IsMember, UserType and IsActive read that field again on every call rather than keeping it.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="CurrentUser", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.unique_ptr_QUser* CurrentUser();

    [DllImport("Module1Native", EntryPoint="QUserIsLoggedIn", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QUserIsLoggedIn(QUser* p0);

    [DllImport("Module1Native", EntryPoint="QUserIsActive", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QUserIsActive(QUser* p0);

    [DllImport("Module1Native", EntryPoint="QStringToStdWString", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.wstring* QStringToStdWString(QString* p0, std.wstring* p1);

    [DllImport("Module1Native", EntryPoint="QStringFromStdWString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringFromStdWString(QString* p0, std.wstring* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0);

    [DllImport("Module1Native", EntryPoint="QByteArraySize", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QByteArraySize(QByteArray* p0);

    [DllImport("Module1Native", EntryPoint="QByteArrayData", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* QByteArrayData(QByteArray* p0);

    [DllImport("Module1Native", EntryPoint="QObjectTranslate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QObjectTranslate(QString* p0, sbyte* p1, sbyte* p2, int p3);

    [DllImport("Module1Native", EntryPoint="QListDataDetachGrow", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QListData.Data* QListDataDetachGrow(QListData* p0, int* p1, int p2);

    [DllImport("Module1Native", EntryPoint="QListDataAppend", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** QListDataAppend(QListData* p0);

    [DllImport("Module1Native", EntryPoint="QTranslatorConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QTranslator* QTranslatorConstruct(QTranslator* p0, QObject* p1);

    [DllImport("Module1Native", EntryPoint="QTranslatorLoad", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QTranslatorLoad(QTranslator* p0, QString* p1, QString* p2, QString* p3, QString* p4);

    [DllImport("Module1Native", EntryPoint="QCoreApplicationInstallTranslator", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QCoreApplicationInstallTranslator(QTranslator* p0);

    [DllImport("Module1Native", EntryPoint="QUserHelpConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QUserHelp* QUserHelpConstruct(QUserHelp* p0, QWidget* p1, QObject* p2);

    [DllImport("Module1Native", EntryPoint="QUserHelpClose", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QUserHelpClose(QUserHelp* p0);

    [DllImport("Module1Native", EntryPoint="QUserHelpShow", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QUserHelpShow(QUserHelp* p0);

    [DllImport("Module1Native", EntryPoint="QUserHelpUpdate", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QUserHelpUpdate(QUserHelp* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [DllImport("Module1Native", EntryPoint="QUserHelpIsShown", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QUserHelpIsShown(QUserHelp* p0);

    [DllImport("Module1Native", EntryPoint="QUserHelpHide", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QUserHelpHide(QUserHelp* p0);

    [DllImport("Module1Native", EntryPoint="QUserHelpMove", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QUserHelpMove(QUserHelp* p0, QPoint* p1);

    [DllImport("Module1Native", EntryPoint="QUserHelpIsActive", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QUserHelpIsActive(QUserHelp* p0);

    /// <summary>
    /// Returns a holder whose first field is the HTTP client that Shutdown stops.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="CurrentHttpClient", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.unique_ptr_QHttpClient* CurrentHttpClient();

    [DllImport("Module1Native", EntryPoint="QHttpClientSetMode", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QHttpClientSetMode(QHttpClient* p0, int p1);

    [DllImport("Module1Native", EntryPoint="QHttpClientStop", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QHttpClientStop(QHttpClient* p0);

    [DllImport("Module1Native", EntryPoint="QUserIsMember", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool QUserIsMember(QUser* p0);

    [DllImport("Module1Native", EntryPoint="QUserType", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QUserType(QUser* p0);

    [DllImport("Module1Native", EntryPoint="QUserName", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QUserName(QUser* p0);

    [DllImport("Module1Native", EntryPoint="QUserSetProduct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QUserSetProduct(QUser* p0, QEvroviaProduct* p1);

    [DllImport("Module1Native", EntryPoint="QUserLoad", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QUserLoad(QUser* p0);

    /// <summary>
    /// p1 and p2 have the same types that CommandLineToArgv produces: a pointer to the argument
    /// count and a null-terminated table of argument strings.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="QApplicationConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QApplication* QApplicationConstruct(QApplication* p0, int* p1, sbyte** p2, int p3);

    /// <summary>
    /// This entry and the next two bind to the jsoncpp shared library by exported symbol.
    /// ConstructJsonValue and DestroyJsonValue are the callers in this class.
    /// </summary>
    [DllImport("libjsoncpp.so.25", EntryPoint="_ZN4Json5ValueC1ERKS0_", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Json.Value* JsonValueConstruct(Json.Value* p0, Json.Value* p1);

    [DllImport("libjsoncpp.so.25", EntryPoint="_ZN4Json5ValueC1ENS_9ValueTypeE", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Json.Value* JsonValueConstruct(Json.Value* p0, Json.ValueType p1);

    [DllImport("libjsoncpp.so.25", EntryPoint="_ZN4Json5ValueD1Ev", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void JsonValueDestruct(Json.Value* p0);

    [DllImport("Module1Native", EntryPoint="ApplyAppSettings", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ApplyAppSettings(QString* p0, QString* p1);

    [DllImport("Module1Native", EntryPoint="QGetEnv", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QByteArray* QGetEnv(QByteArray* p0, sbyte* p1);

    /// <summary>
    /// Supplies the raw command line text, the kind of input CommandLineToArgv splits into
    /// arguments.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="GetCommandLineA", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetCommandLineA();

    [DllImport("Module1Native", EntryPoint="QStringArg2", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* QStringArg(QString* p0, QString* p1, QString* p2, int p3, QChar p4);

    [DllImport("Module1Native", EntryPoint="InitializeLibrary", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void InitializeLibrary();

    /// <summary>
    /// Shutdown calls this as its final step, after the app slots are cleared and the HTTP client
    /// is stopped.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="ShutdownLibrary", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ShutdownLibrary();

    [DllImport("Module1Native", EntryPoint="GetAppName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QString* GetAppName();

    [DllImport("Module1Native", EntryPoint="SetDebugEnabled([MarshalAs", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void SetDebugEnabled([MarshalAs(UnmanagedType.U1)] bool p0);

    [DllImport("Module1Native", EntryPoint="SetAppName", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetAppName(QString* p0);

    [DllImport("Module1Native", EntryPoint="SetArguments", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetArguments(QStringList* p0);

    [DllImport("Module1Native", EntryPoint="QObjectConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QObject* QObjectConstruct(QObject* p0, QObject* p1);

    [DllImport("Module1Native", EntryPoint="QObjectDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QObjectDestruct(QObject* p0);

    [DllImport("Module1Native", EntryPoint="QEvroviaProductConstruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QEvroviaProduct* QEvroviaProductConstruct(QEvroviaProduct* p0, QAppType p1, QString* p2, QString* p3, QString* p4);

    [DllImport("Module1Native", EntryPoint="QEvroviaProductDestruct", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QEvroviaProductDestruct(QEvroviaProduct* p0);

    [DllImport("Module1Native", EntryPoint="qUnregisterResourceData", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool qUnregisterResourceData(int p0, byte* p1, byte* p2, byte* p3);

    [DllImport("Module1Native", EntryPoint="qRegisterResourceData", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool qRegisterResourceData(int p0, byte* p1, byte* p2, byte* p3);

    [DllImport("Module1Native", EntryPoint="qResourceFeatureZlib", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern byte qResourceFeatureZlib();

    [DllImport("Module1Native", EntryPoint="QDialogMetacast", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* QDialogMetacast(QDialog* p0, sbyte* p1);

    [DllImport("Module1Native", EntryPoint="QDialogMetacall", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QDialogMetacall(QDialog* p0, QMetaObject.Call p1, int p2, void** p3);

    [DllImport("Module1Native", EntryPoint="QObjectDataDynamicMetaObject", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe QMetaObject* QObjectDataDynamicMetaObject(QObjectData* p0);

    [DllImport("Module1Native", EntryPoint="QObjectMetacast", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* QObjectMetacast(QObject* p0, sbyte* p1);

    [DllImport("Module1Native", EntryPoint="QObjectMetacall", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QObjectMetacall(QObject* p0, QMetaObject.Call p1, int p2, void** p3);

    [DllImport("Module1Native", EntryPoint="QMetaObjectActivate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void QMetaObjectActivate(QObject* p0, QMetaObject* p1, int p2, void** p3);

    [DllImport("Module1Native", EntryPoint="QGraphicsEffectMetacast", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* QGraphicsEffectMetacast(QGraphicsEffect* p0, sbyte* p1);

    [DllImport("Module1Native", EntryPoint="QGraphicsEffectMetacall", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int QGraphicsEffectMetacall(QGraphicsEffect* p0, QMetaObject.Call p1, int p2, void** p3);

    [DllImport("Module1Native", EntryPoint="__FrameUnwindFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("Module1Native", EntryPoint="terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Called only from ExitCallback, and there only when nativeStartedHere says this code started
    /// the native runtime.
    /// </summary>
    [DllImport("Module1Native", EntryPoint="_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("Module1Native", EntryPoint="Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("Module1Native", EntryPoint="abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    internal unsafe static uint AtomicFetchSubtract(uint* _Tgt, uint _Value, std.memory_order _Order)
    {
        // Negating in 32 bits turns subtraction into an addition that wraps. For example, _Value 1
        // becomes 0xFFFFFFFF, and adding that to 5 wraps around to 4.
        uint delta = unchecked((uint)(-(int)_Value));
        // The AtomicAdd variant is chosen from _Order, and its return value, the target before the
        // change, is passed straight back.
        switch (_Order)
        {
            case std.memory_order.memory_order_relaxed:
                return AtomicAddRelaxed(_Tgt, delta);
            // Consume is served by the acquire variant, which is at least as strong as consume
            // requires.
            case std.memory_order.memory_order_consume:
            case std.memory_order.memory_order_acquire:
                return AtomicAddAcquire(_Tgt, delta);
            case std.memory_order.memory_order_release:
                return AtomicAddRelease(_Tgt, delta);
            // acq_rel is served by the sequentially consistent variant, the strongest of the four.
            case std.memory_order.memory_order_acq_rel:
            case std.memory_order.memory_order_seq_cst:
                return AtomicAddSeqCst(_Tgt, delta);
            // Any other value of _Order leaves the target untouched and returns 0.
            default:
                return 0U;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DerefCount(QtPrivate.RefCount* refCount)
    {
        // The count is read without ordering only to choose a case; only the decrement below is
        // sequentially consistent.
        int count = AtomicLoad((std._Atomic_int*)refCount, std.memory_order.memory_order_relaxed);
        // A count of 0 returns false without decrementing. That is the same answer as releasing
        // the last reference, so DestroyStringList frees the data in both cases.
        if (count == 0)
        {
            return false;
        }
        // -1 marks data whose count is never changed. Returning true keeps callers from freeing
        // it.
        if (count == -1)
        {
            return true;
        }
        // The fetch returns the count before the decrement, so subtracting 1 gives the count left.
        // For example, 2 gives 1 and returns true, while 1 gives 0 and returns false, meaning the
        // caller held the last reference.
        return AtomicFetchSubtract((uint*)refCount, 1U, std.memory_order.memory_order_seq_cst) - 1U != 0U;
    }


    /// <summary>
    /// Does nothing; container is not read or changed.
    /// </summary>
    internal unsafe static void OrphanAll(std.au* container)
    {
    }


    /// <summary>
    /// Does nothing; container is not read or changed.
    /// </summary>
    internal unsafe static void OrphanAll(std.av* container)
    {
    }


    /// <summary>
    /// Does nothing; buffer is not read or changed.
    /// </summary>
    internal unsafe static void ClearBuffer(std.aw._Bxty* buffer)
    {
    }


    /// <summary>
    /// Does nothing; buffer is not read or changed.
    /// </summary>
    internal unsafe static void ClearBuffer(std.ax._Bxty* buffer)
    {
    }


    /// <summary>
    /// Always returns 2147483647, which is int.MaxValue, and never reads allocator.
    /// </summary>
    internal unsafe static uint MaxSize(std.an* allocator)
    {
        return 2147483647U;
    }


    /// <summary>
    /// Always returns 2147483646, one below int.MaxValue, and never reads text.
    /// </summary>
    internal unsafe static uint MaxSize(std.wstring* text)
    {
        return 2147483646U;
    }


    internal unsafe static char* Allocate(std.ay* allocator, uint _Count)
    {
        // Each element takes 2 bytes, so the byte count is _Count shifted left by one. For
        // example, 100 elements need 200 bytes.
        uint bytes = _Count << 1;
        // Above int.MaxValue the shift would drop the top bit and ask for a small, wrong size.
        // Instead the request is forced to uint.MaxValue and sent to AllocateAligned, where the
        // padding addition wraps and the request stays at uint.MaxValue.
        if (_Count > 2147483647U)
        {
            bytes = uint.MaxValue;
        }
        else if (bytes < 4096U)
        {
            // A count of zero returns null without calling the allocator.
            if (bytes == 0U)
            {
                return null;
            }
            // Requests under 4096 bytes go straight to @new. For example, 3000 elements make 6000
            // bytes, which skips this branch and takes the 32-byte aligned path below.
            return (char*)@new(bytes);
        }
        return (char*)AllocateAligned(bytes);
    }


    internal unsafe static void* DeleteQString(QString* text, uint flags)
    {
        // The string is destroyed in every case, but its storage is released only when bit 0 of
        // flags is set. For example, flags 1 frees it and flags 0 leaves it to the caller.
        QStringDestruct(text);
        if ((flags & 1U) != 0U)
        {
            delete(text, 4U);
        }
        // The same address is returned either way; after a release the caller must not dereference
        // it.
        return text;
    }


    internal unsafe static void DeallocList(QListOfQString* list, QListData.Data* data)
    {
        // The data block holds a begin index at byte 8, an end index at byte 12, and 4-byte node
        // slots starting at byte 16. For example, begin 2 and end 5 give nodes from byte 24 up to
        // but not including byte 36, three strings.
        DestroyNodes(list, (QListOfQString.Node*)((byte*)data + 16 + *(int*)((byte*)data + 8) * 4), (QListOfQString.Node*)((byte*)data + 16 + *(int*)((byte*)data + 12) * 4));
        // The block is disposed only after its nodes are destroyed, because the nodes live inside
        // it.
        QListDataDispose(data);
    }


    /// <summary>
    /// Returns a block whose address is a multiple of 32, with the address the allocator returned
    /// kept in the 8 bytes just below it. The matching free must read that stored address back, not
    /// free the aligned pointer.
    /// </summary>
    internal unsafe static void* AllocateAligned(uint _Bytes)
    {
        // 39 extra bytes is 31 bytes of alignment slack plus 8 bytes for the stored address. If
        // the addition wraps (for example _Bytes = 0xFFFFFFF0), the request becomes uint.MaxValue
        // so it fails instead of returning a block that is too small.
        uint blockSize = _Bytes + 39U;
        if (blockSize <= _Bytes)
        {
            blockSize = uint.MaxValue;
        }
        nuint block = (nuint)@new(blockSize);
        if (block != 0U)
        {
            // Rounds (block + 39) down to a multiple of 32. For example, block 0x1004 gives 0x102B
            // & ~31 = 0x1020. That leaves at least 8 bytes below the result for the stored address
            // and at least _Bytes bytes above it.
            void* aligned = (void*)((block + 39U) & ~(nuint)31U);
            *(nuint*)((byte*)aligned - 8) = block;
            return aligned;
        }
        // When the allocator returns zero, _invalid_parameter_noinfo_noreturn is called. The null
        // below is the result only if that call returns.
        _invalid_parameter_noinfo_noreturn();
        return null;
    }


    internal unsafe static void DestroyNodes(QListOfQString* list, QListOfQString.Node* from, QListOfQString.Node* to)
    {
        // An empty range, where from equals to, destroys nothing.
        if (from != to)
        {
            do
            {
                // Nodes are destroyed from the last toward the first. The pointer steps back 4
                // bytes before each destruction, so to always points one past the next node to
                // destroy.
                to = (QListOfQString.Node*)((byte*)to - 4);
                QStringDestruct((QString*)to);
            }
            while (to != from);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NearlyEqual(float d1, float d2, float dt)
    {
        // The comparison is strict, so a gap exactly equal to dt counts as not equal, a dt of 0
        // never reports equal, and a NaN input gives false.
        return Math.Abs(unchecked(d2 - d1)) < dt;
    }


    internal unsafe static sbyte** CommandLineToArgv(sbyte* CmdLine, int* _argc)
    {
        // This first pass only measures the line so the single allocation below can be sized.
        sbyte* scan = CmdLine;
        while (*scan != 0)
        {
            scan++;
        }
        uint length = (uint)(scan - CmdLine);
        // The table is sized for the most arguments a line of this length can hold, about one per
        // two characters, plus a null terminator. For example, length 5 with 8-byte pointers gives ((5+2)>>1)*8+8 = 32
        // bytes, which is four pointer slots.
        uint tableBytes = ((length + 2U) >> 1) * (uint)sizeof(sbyte*) + (uint)sizeof(sbyte*);
        // One block holds the pointer table and, starting tableBytes in, the copied text. length
        // plus 2 bytes leaves room for every input character plus the terminators, and the strings
        // point into this same block, so they stay valid for as long as the table does.
        sbyte** argv = (sbyte**)GlobalAlloc(0U, length + tableBytes + 2U);
        sbyte* buffer = (sbyte*)argv + tableBytes;
        uint argumentCount = 0U;
        uint written = 0U;
        // Parsing state: inQuotes copies every character except the closing quote, inArgument says
        // a terminator is owed at the next whitespace, and atArgumentStart says the next non-space
        // character opens a new argv entry.
        bool inQuotes = false;
        bool inArgument = false;
        bool atArgumentStart = true;
        *argv = buffer;
        // argv[0] already points at the text area before parsing. When the line holds no argument,
        // that entry is overwritten by the null terminator entry at the end.
        sbyte* output = buffer;
        for (sbyte* input = CmdLine; *input != 0; input++)
        {
            sbyte character = *input;
            // Inside quotes, whitespace is copied as text and a quote only ends the quoted run. No
            // other character, backslash included, has a special meaning.
            if (inQuotes)
            {
                if (character == '"')
                {
                    inQuotes = false;
                }
                else
                {
                    *output++ = character;
                    written++;
                }
                continue;
            }
            switch ((char)character)
            {
                // Outside quotes, tab, newline, carriage return and space end an argument.
                // Repeated whitespace writes no extra terminators, because inArgument is already
                // false.
                case '\t':
                case '\n':
                case '\r':
                case ' ':
                    if (inArgument)
                    {
                        *output++ = 0;
                        written++;
                    }
                    inArgument = false;
                    atArgumentStart = true;
                    break;
                // Quote marks are never copied. A quote that begins an argument opens an entry, so
                // an empty pair of quotes still yields an empty argument. A quote inside a word
                // joins the quoted text to it, so ab"c d" gives the single argument abc d.
                case '"':
                    inQuotes = true;
                    inArgument = true;
                    if (atArgumentStart)
                    {
                        argv[argumentCount++] = output;
                    }
                    atArgumentStart = false;
                    break;
                default:
                    inArgument = true;
                    if (atArgumentStart)
                    {
                        argv[argumentCount++] = output;
                    }
                    *output++ = character;
                    written++;
                    atArgumentStart = false;
                    break;
            }
        }
        // The last argument gets its terminator here, since no whitespace follows it. For the line
        // a "b c", the result is argc 2, argv[0] a, argv[1] b c and argv[2] null.
        buffer[written] = 0;
        argv[argumentCount] = null;
        *_argc = (int)argumentCount;
        return argv;
    }


    /// <summary>
    /// Does nothing with slotObject.
    /// </summary>
    internal unsafe static void DestroySlotObject(QtPrivate.QSlotObjectBase* slotObject)
    {
    }


    internal unsafe static void SingleShot(int interval, SingleShotLambda slot)
    {
        QtPrivate.QFunctorSlotObject* slotObject;
        Qt.TimerType type = DefaultTimerType(interval);
        // 12 bytes is the size of the block handed to ConstructSlotObject, and the same count is
        // passed to delete on failure, so the two numbers must stay in step.
        QtPrivate.QFunctorSlotObject* memory = (QtPrivate.QFunctorSlotObject*)@new(12U);
        // constructed becomes true only after ConstructSlotObject returns. If construction throws,
        // the finally releases the 12-byte block before the exception leaves; on success the block
        // is kept as the slot object.
        bool constructed = false;
        try
        {
            if (memory != null)
            {
                slotObject = ConstructSlotObject(memory, slot);
            }
            else
            {
                // If the allocator returned null, no construction is attempted and a null slot
                // object is passed to QTimerSingleShot.
                slotObject = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, 12U);
            }
        }
        QTimerSingleShot(interval, type, null, (QtPrivate.QSlotObjectBase*)slotObject);
    }


    internal unsafe static SingleShotLambda* ForwardSlot(SingleShotLambda* _Arg)
    {
        // Returns _Arg unchanged; nothing is copied or moved.
        return _Arg;
    }


    /// <summary>
    /// Replaces matches one at a time and searches again just past each replacement, so a
    /// replacement that itself contains srcFont is not found again.
    /// </summary>
    internal unsafe static void ReplaceFont(QString* qss, QString* srcFont, QString* destFont)
    {
        // Matching is case sensitive, so arial is not a match for Arial, and when srcFont does not
        // occur the loop never runs and qss is untouched.
        int index = QStringIndexOf(qss, srcFont, 0, Qt.CaseSensitivity.CaseSensitive);
        if (index >= 0)
        {
            do
            {
                QStringReplace(qss, index, QStringLength(srcFont), destFont);
                // Example: qss Arial;Arial, srcFont Arial, destFont Arial Black. The match at 0 is
                // replaced and the search restarts at 11, finding the second match at 12. The next
                // search starts at 23, past the end of the string, so the loop stops after two
                // replacements.
                index = QStringIndexOf(qss, srcFont, index + QStringLength(destFont), Qt.CaseSensitivity.CaseSensitive);
            }
            while (index >= 0);
        }
    }


    internal unsafe static void HomeChooseFirst(QHomeDialog* pDlg)
    {
        // The signal is emitted before the choice is stored and the dialog accepted, so its
        // listeners run while byte 220 still holds the earlier value.
        EmitHomeFirstChosen(pDlg);
        *(int*)((byte*)pDlg + 220) = 1;
        // Acceptance comes only after the choice 1 has been written at byte 220 of the dialog, so
        // code that runs on acceptance can read it.
        BaseDialogAccept((QBaseDialog*)pDlg);
    }


    internal unsafe static void HomeChooseSecond(QHomeDialog* pDlg)
    {
        EmitHomeSecondChosen(pDlg);
        *(int*)((byte*)pDlg + 220) = 2;
        // Same order as HomeChooseFirst, with the value 2 stored at byte 220 before
        // BaseDialogAccept.
        BaseDialogAccept((QBaseDialog*)pDlg);
    }


    internal unsafe static void HomeCancel(QHomeDialog* pDlg)
    {
        // Rejects without writing byte 220, so that field keeps whatever choice was stored before.
        BaseDialogReject((QBaseDialog*)pDlg);
    }


    internal unsafe static void HomeBringToFront(QHomeDialog* pDlg)
    {
        // The native window id is reinterpreted as a window handle and passed to
        // SetForegroundWindow, and its return value is ignored.
        SetForegroundWindow((HWND__*)QWidgetWinId((QWidget*)pDlg));
    }


    internal unsafe static void GifFinishAndClose(QUserGifWidget* pDlg)
    {
        // The finished signal is emitted before the widget is closed, so receivers still see an
        // open widget. GifAbortAndClose follows the same order with the aborted signal.
        EmitGifFinished(pDlg);
        QWidgetClose((QWidget*)pDlg);
    }


    internal unsafe static void GifAbortAndClose(QUserGifWidget* pDlg)
    {
        EmitGifAborted(pDlg);
        QWidgetClose((QWidget*)pDlg);
    }


    internal unsafe static string ToManagedString(std.wstring* wstr)
    {
        char* str = (char*)wstr;
        // The field at byte 20 is the capacity. At 8 or more, the characters live in a separate
        // buffer whose address is the first field; below 8, they sit inline at the start of the
        // object, which fits up to 7 characters and a terminator.
        if (*(uint*)((byte*)wstr + 20) >= 8U)
        {
            str = *(char**)wstr;
        }
        // The managed string is read up to the first null character, so an embedded null cuts it
        // short.
        return new string(str);
    }


    internal unsafe static void RegisterFirstCleanup()
    {
        // Registers FirstCleanup through _atexit_m; RegisterSecondCleanup, RegisterThirdCleanup
        // and RegisterFourthCleanup do the same for their own functions.
        _atexit_m(&FirstCleanup);
    }


    internal unsafe static void RegisterSecondCleanup()
    {
        _atexit_m(&SecondCleanup);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ByteArraysEqual(QByteArray* a1, QByteArray* a2)
    {
        // Sizes are compared first, so arrays of different length return false without reading
        // data, and two empty arrays skip the loop and return true.
        if (QByteArraySize(a1) != QByteArraySize(a2))
        {
            return false;
        }
        uint remaining = (uint)QByteArraySize(a1);
        byte* right = (byte*)QByteArrayData(a2);
        byte* left = (byte*)QByteArrayData(a1);
        // Bytes are compared one at a time from the start, and the loop stops at the first
        // difference.
        while (remaining != 0U)
        {
            if (*left != *right)
            {
                return false;
            }
            left++;
            right++;
            remaining--;
        }
        return true;
    }


    internal unsafe static void DestroyStringList(QStringList* list)
    {
        // The first field of a QStringList is the pointer to its shared data block, whose leading
        // reference count is what DerefCount reads.
        QListData.Data* data = *(QListData.Data**)list;
        // Nodes and block are freed only when DerefCount returns false, meaning this list held the
        // last reference or the count was already 0. While other holders remain, the data stays
        // alive.
        if (!DerefCount((QtPrivate.RefCount*)data))
        {
            DeallocList((QListOfQString*)list, data);
        }
    }


    internal unsafe static void RegisterThirdCleanup()
    {
        _atexit_m(&ThirdCleanup);
    }


    /// <summary>
    /// Does nothing; app and pt are ignored.
    /// </summary>
    internal unsafe static void OnPositionChanged(QGlobalApp* app, QPoint pt)
    {
    }


    internal unsafe static void RunPending(QGlobalApp* app)
    {
        ProcessPendingEvents(app);
    }


    internal unsafe static void Shutdown(QGlobalApp* app)
    {
        // The slots at bytes 8 and 12 of the app object are each zeroed only when their first 4
        // bytes are non-zero. Both are cleared before the HTTP client is stopped, and
        // ShutdownLibrary runs last.
        void* firstSlot = (byte*)app + 8;
        if (HasValue((std.cs*)firstSlot))
        {
            *(int*)firstSlot = 0;
        }
        void* secondSlot = (byte*)app + 12;
        if (HasValue((std.cr*)secondSlot))
        {
            *(int*)secondSlot = 0;
        }
        // The client is read from the first field of the holder that CurrentHttpClient returns.
        QHttpClientStop(*(QHttpClient**)CurrentHttpClient());
        ShutdownLibrary();
    }


    internal unsafe static void CloseUserHelp(QGlobalApp* app)
    {
        // Byte 20 of the app object holds the user help object pointer. CloseUserHelp,
        // UpdateUserHelp, IsUserHelpShown, HideUserHelp and IsUserHelpActive each check that it is
        // non-zero before calling through it.
        void* helpSlot = (byte*)app + 20;
        if (HasValue((std.unique_ptr_QUserHelp*)helpSlot))
        {
            QUserHelpClose(*(QUserHelp**)helpSlot);
        }
    }


    /// <summary>
    /// Does nothing; app is ignored.
    /// </summary>
    internal unsafe static void OnUserChanged(QGlobalApp* app)
    {
    }


    internal unsafe static void OnLoginChanged(QGlobalApp* app)
    {
        // A login change is handled by refreshing the user help through RefreshUserHelp.
        RefreshUserHelp(app);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsLoggedIn(QGlobalApp* app)
    {
        // app is not used here or in IsMember, UserType and IsActive. Each answer comes from the
        // current user object, fetched again on every call.
        return QUserIsLoggedIn(*(QUser**)CurrentUser());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsMember(QGlobalApp* app)
    {
        return QUserIsMember(*(QUser**)CurrentUser());
    }


    internal unsafe static int UserType(QGlobalApp* app)
    {
        return QUserType(*(QUser**)CurrentUser());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsActive(QGlobalApp* app)
    {
        return QUserIsActive(*(QUser**)CurrentUser());
    }


    internal unsafe static void UpdateUserHelp(QGlobalApp* app, [MarshalAs(UnmanagedType.U1)] bool bMenuUpdate)
    {
        void* helpSlot = (byte*)app + 20;
        if (HasValue((std.unique_ptr_QUserHelp*)helpSlot))
        {
            QUserHelpUpdate(*(QUserHelp**)helpSlot, bMenuUpdate);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsUserHelpShown(QGlobalApp* app)
    {
        void* helpSlot = (byte*)app + 20;
        if (HasValue((std.unique_ptr_QUserHelp*)helpSlot))
        {
            return QUserHelpIsShown(*(QUserHelp**)helpSlot);
        }
        // With no help object present, the help is reported as not shown.
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ShowUserHelp(QGlobalApp* app)
    {
        // Calls through the pointer at byte 20 without testing it first, and returns true whatever
        // QUserHelpShow did.
        QUserHelpShow(*(QUserHelp**)((byte*)app + 20));
        return true;
    }


    internal unsafe static void HideUserHelp(QGlobalApp* app)
    {
        void* helpSlot = (byte*)app + 20;
        if (HasValue((std.unique_ptr_QUserHelp*)helpSlot))
        {
            QUserHelpHide(*(QUserHelp**)helpSlot);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsUserHelpActive(QGlobalApp* app)
    {
        void* helpSlot = (byte*)app + 20;
        if (HasValue((std.unique_ptr_QUserHelp*)helpSlot))
        {
            return QUserHelpIsActive(*(QUserHelp**)helpSlot);
        }
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasValue(std.cs* v)
    {
        // The first 4 bytes are taken as the stored value, and any non-zero pattern counts as
        // holding one. The other two overloads test the same way.
        return *(int*)v != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasValue(std.cr* v)
    {
        return *(int*)v != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasValue(std.unique_ptr_QUserHelp* v)
    {
        return *(int*)v != 0;
    }


    internal unsafe static void ConstructNode(QListOfQString* list, QListOfQString.Node* n, QString* t)
    {
        // Builds the node's QString in place from t, using the node storage itself as the string
        // object; DestroyNode runs the matching destructor.
        QStringConstruct((QString*)n, t);
    }


    internal unsafe static void DestroyNode(QListOfQString* list, QListOfQString.Node* n)
    {
        QStringDestruct((QString*)n);
    }


    internal unsafe static void* ConstructJsonValue(void* where, void* t)
    {
        // A null t builds a new Json value of null type at where; otherwise where is built as a
        // copy of t.
        if (t != null)
        {
            return JsonValueConstruct((Json.Value*)where, (Json.Value*)t);
        }
        return JsonValueConstruct((Json.Value*)where, Json.ValueType.nullValue);
    }


    internal unsafe static void DestroyJsonValue(void* t)
    {
        // Runs the Json value destructor on t in place; the storage itself is not released here.
        JsonValueDestruct((Json.Value*)t);
    }


    internal unsafe static void BaseDialogStaticMetacall(QObject* obj, QMetaObject.Call call, int id, void** args)
    {
        // Only InvokeMetaMethod calls do anything. Method 0 accepts, method 1 rejects, and every
        // other id, like every other call kind, is ignored.
        if (call == QMetaObject.Call.InvokeMetaMethod)
        {
            if (id != 0)
            {
                if (id == 1)
                {
                    BaseDialogReject((QBaseDialog*)obj);
                }
            }
            else
            {
                BaseDialogAccept((QBaseDialog*)obj);
            }
        }
    }


    internal unsafe static void GlobalAppStaticMetacall(QObject* obj, QMetaObject.Call call, int id, void** args)
    {
        if (call == QMetaObject.Call.InvokeMetaMethod)
        {
            // Method 0 handles a user change, 1 a login change and 2 closes the user help; other
            // ids are ignored.
            switch (id)
            {
                case 0:
                    OnUserChanged((QGlobalApp*)obj);
                    break;
                case 1:
                    OnLoginChanged((QGlobalApp*)obj);
                    break;
                case 2:
                    CloseUserHelp((QGlobalApp*)obj);
                    break;
            }
        }
    }


    /// <summary>
    /// Ignores every call, whatever its kind or id.
    /// </summary>
    internal unsafe static void EmptyStaticMetacall(QObject* obj, QMetaObject.Call call, int id, void** args)
    {
    }


    internal unsafe static int ShadowEffectMetacall(QCustomShadowEffect* effect, QMetaObject.Call call, int id, void** args)
    {
        // Forwards the call unchanged to the graphics effect's own metacall and returns its
        // result.
        return QGraphicsEffectMetacall((QGraphicsEffect*)effect, call, id, args);
    }


    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        // Keeps both the exception that made loading fail and the one thrown while cleaning up
        // after it, so neither is lost.
        throw new c.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }


    internal static void ThrowModuleLoadException(string errorMessage)
    {
        // Always throws; the overload below also attaches innerException.
        throw new c.ModuleLoadException(errorMessage);
    }


    internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
    {
        throw new c.ModuleLoadException(errorMessage, innerException);
    }


    internal static void RegisterUnloadHandler(EventHandler handler)
    {
        // Adds handler to the list run when the module is uninitialized. InitializeUninitializer
        // uses this to register DomainUnload.
        c.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [SecuritySafeCritical]
    internal unsafe static Guid ToManagedGuid(_GUID* guid)
    {
        // Copies the native GUID field by field: a 32-bit value at byte 0, 16-bit values at bytes
        // 4 and 6, and the bytes from 8 to 15 in order.
        return new Guid(*(uint*)guid, *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *((byte*)guid + 8), *((byte*)guid + 9), *((byte*)guid + 10), *((byte*)guid + 11), *((byte*)guid + 12), *((byte*)guid + 13), *((byte*)guid + 14), *((byte*)guid + 15));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        // True only when __scrt_native_dllmain_reason is above 1; the values 0 and 1 give false.
        return __scrt_native_dllmain_reason > 1U;
    }

    [SecuritySafeCritical]
    internal unsafe static int DoNothing(void* cookie)
    {
        // Ignores cookie and always returns 0.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // Initialization is needed in either of two cases. The first is when per-process start-up
        // exists and has not run. The second is when native start-up exists, has not run, and the
        // native startup state is still uninitialized.
        return (HasPerProcessStartup() && !perProcessInitialized) || (HasNativeStartup() && !nativeInitialized && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetStartupFlag()
    {
        return startupFlag;
    }


    internal static void ResetInitialized()
    {
        // Each Reset method restores one start-up field to its cleared value: 0 for the counters,
        // false for the flag and NotStarted for the progress fields.
        initialized = 0;
    }


    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }


    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }


    internal static void ResetPerAppDomainProgress()
    {
        perAppDomainProgress = c.Progress.NotStarted;
    }


    internal static void ResetPerProcessProgress()
    {
        perProcessProgress = c.Progress.NotStarted;
    }


    internal static void ResetVtablesProgress()
    {
        vtablesProgress = c.Progress.NotStarted;
    }


    internal static void ResetNativeProgress()
    {
        nativeProgress = c.Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultAppDomain(c.LanguageSupport* support)
    {
        // The message is stored before SetStartupFlag, so if that step throws, InitializeModule
        // reports this text rather than an earlier one.
        WriteHandleString((GcRootString*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        SetStartupFlag();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void InitializeUninitializer(c.LanguageSupport* support)
    {
        // Same pattern: the message names the unload registration step in case
        // RegisterUnloadHandler throws.
        WriteHandleString((GcRootString*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(DomainUnload);
    }

    [SecurityCritical]
    internal static void InvokeAppExitCallback()
    {
        // DomainUnload and CleanupModule both run this before deciding whether process-wide
        // shut-down is due.
        _app_exit_callback();
    }

    [SecurityCritical]
    internal unsafe static int ExitCallback(void* cookie)
    {
        // The exit callbacks run before the start-up flags are cleared. The native runtime is shut
        // down only if nativeStartedHere records that this code started it, and its state is reset so a later
        // load can initialize it again.
        _exit_callback();
        perProcessInitialized = false;
        if (nativeStartedHere)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            nativeStartedHere = false;
        }
        // nativeInitialized is cleared whether or not native shut-down ran here.
        // NeedsInitialization then asks for native start-up again only if the startup state is
        // also uninitialized.
        nativeInitialized = false;
        return 0;
    }

    [PrePrepareMethod]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object sender, EventArgs e)
    {
        // If initialization never reached the point of setting initialized, unloading does no work
        // here.
        if (initialized != 0)
        {
            // Exchange lets only the first unload for this domain proceed; later calls see 1 and
            // return.
            if (Interlocked.Exchange(ref uninitialized, 1) == 0)
            {
                // The domain count is decremented, then the exit callback runs, then
                // UninitializeProcess, so domain-level cleanup always comes before process-level
                // cleanup. Only the domain that brings the count to 0 uninitializes the process.
                bool last = Interlocked.Decrement(ref domainCount) == 0;
                InvokeAppExitCallback();
                if (last)
                {
                    UninitializeProcess();
                }
            }
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void CleanupModule(c.LanguageSupport* support, Exception innerException)
    {
        try
        {
            // Undoes the increment made in InitializeModule, in the same decrement-then-callback
            // order as DomainUnload.
            bool last = Interlocked.Decrement(ref domainCount) == 0;
            InvokeAppExitCallback();
            if (last)
            {
                UninitializeProcess();
            }
        }
        catch (Exception nestedException)
        {
            // A failure during cleanup is rethrown, wrapped together with the original load
            // failure.
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }


    [SecurityCritical]
    internal unsafe static c.LanguageSupport* ConstructLanguageSupport(c.LanguageSupport* support)
    {
        // The first 4 bytes of support receive a GC handle with an empty target, which
        // WriteHandleString fills later; DestroyLanguageSupport frees it.
        AllocHandle((GcRootString*)support);
        return support;
    }


    [SecurityCritical]
    internal unsafe static void DestroyLanguageSupport(c.LanguageSupport* support)
    {
        FreeHandle((GcRootString*)support);
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void InitializeModule(c.LanguageSupport* support)
    {
        // counted records whether domainCount was incremented, so the catch undoes only an
        // increment that really happened.
        bool counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            WriteHandleString((GcRootString*)support, "The C++ module failed to load.\n");
            // The increment and counted = true sit in the finally of a constrained region. They
            // run together even if an asynchronous exception arrives, and the empty try keeps the
            // pair from being split.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref domainCount);
                counted = true;
            }
            RunStartupStages(support);
        }
        catch (Exception ex)
        {
            if (counted)
            {
                CleanupModule(support, ex);
            }
            // The message read here is the last one any step wrote, naming the step that failed.
            string message = ReadHandleString((GcRootString*)support);
            // Always ends by throwing a module load exception that carries that message and the
            // original exception.
            ThrowModuleLoadException(message, ex);
        }
    }

    [SecuritySafeCritical]
    internal unsafe static string ReadHandleString(GcRootString* root)
    {
        // The handle is kept as a 32-bit value in the first 4 bytes of root and rebuilt with
        // GCHandle.FromIntPtr, so AllocHandle must have run first.
        IntPtr value = (IntPtr)(*(int*)root);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        return (string)gchandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static GcRootString* WriteHandleString(GcRootString* root, string t)
    {
        // Replaces the handle's target, so only the most recent message is kept.
        IntPtr value = (IntPtr)(*(int*)root);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        gchandle.Target = t;
        return root;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeHandle(GcRootString* root)
    {
        IntPtr value = (IntPtr)(*(int*)root);
        GCHandle gchandle = GCHandle.FromIntPtr(value);
        // Frees the handle and zeroes the stored value. Any further read or write through root
        // needs a new AllocHandle first.
        gchandle.Free();
        *(int*)root = 0;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static GcRootString* AllocHandle(GcRootString* root)
    {
        // GCHandle.Alloc with null creates a normal handle that has no target yet.
        IntPtr value = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(int*)root = value.ToInt32();
        return root;
    }


    internal unsafe static void RegisterFourthCleanup()
    {
        _atexit_m(&FourthCleanup);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static ValueType GetLockHandle()
    {
        ValueType result;
        // Returns the lock's GCHandle boxed as a value, or null when no handle is stored.
        if (lockHandle != null)
        {
            IntPtr value = new IntPtr(lockHandle);
            result = (ValueType)GCHandle.FromIntPtr(value);
        }
        else
        {
            result = null;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static void SetLockObject(object value)
    {
        // lockHandle is cleared before AllocLockHandle runs, so the previous handle value is not
        // kept.
        lockHandle = null;
        AllocLockHandle(value);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool LockExists()
    {
        // A lock exists exactly when GetLockObject returns non-null.
        return GetLockObject() != null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AddLockReference()
    {
        // The first reference creates a new lock object and restarts the count at 0, so the count
        // ends at 1. Later calls only increment it.
        if (!LockExists())
        {
            SetLockObject(new object());
            lockRefCount = 0;
        }
        lockRefCount++;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        // When the count reaches 0 the lock handle is freed, and the next AddLockReference creates
        // a fresh lock object.
        lockRefCount--;
        if (lockRefCount == 0)
        {
            FreeLockHandle();
        }
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void EnterLock()
    {
        // Monitor.Enter blocks until the shared object is taken; TryEnterLock checks that the lock
        // exists before calling this.
        Monitor.Enter(GetLockObject());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool result = false;
        // Returns false without waiting when no lock object exists. When one does exist, it blocks
        // until the lock is taken and then returns true.
        if (LockExists())
        {
            EnterLock();
            result = true;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool result = false;
        // Exits only when a lock object still exists, and reports whether it did.
        if (LockExists())
        {
            ExitLock();
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        // Adds a reference, creating the lock if needed, and reports whether a lock now exists.
        // The _initatexit methods set up their lists only when this is true.
        AddLockReference();
        return LockExists();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void TerminateLock()
    {
        // Drops the reference that InitializeLock added; the last one frees the lock handle.
        ReleaseLockReference();
    }

    [SecurityCritical]
    internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        // The result stays -1 for a null func, a missing lock or a failed allocation; 0 means func
        // was appended.
        int result = -1;
        if (func != null && TryEnterLock())
        {
            try
            {
                // begin and end are stored encoded and must be decoded before any arithmetic on
                // them.
                delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                // usedBytes divided by 4 gives the number of entries already stored.
                int usedBytes = (int)((byte*)end - (byte*)begin);
                // The list counts as full when the stored entries exceed capacity minus 1. For
                // example, with capacity 32, 31 entries still leave room for one more, while 32
                // entries force a grow first.
                if (((uint)usedBytes >> 2) > *__pexit_list_size - 1U)
                {
                    try
                    {
                        uint currentBytes = *__pexit_list_size * 4U;
                        // Growth is the current byte size capped at 2048, which doubles small
                        // lists: 32 entries at 128 bytes grow to 256 bytes and 64 entries. At 600
                        // entries, 2400 bytes grow by 2048 to 4448, and the capacity grows by 512
                        // to 1112 entries, the same 4448 bytes.
                        uint growth = currentBytes < 2048U ? currentBytes : 2048U;
                        IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(currentBytes + growth)));
                        // end is rebuilt from the new base plus the old used byte count, because
                        // the old pointers may not be valid after reallocation.
                        end = (delegate*<void>*)((byte*)grown.ToPointer() + usedBytes);
                        begin = (delegate*<void>*)grown.ToPointer();
                        uint currentSize = *__pexit_list_size;
                        uint sizeGrowth = currentSize > 512U ? 512U : currentSize;
                        *__pexit_list_size = currentSize + sizeGrowth;
                    }
                    catch (OutOfMemoryException)
                    {
                        // If the large grow runs out of memory, a smaller one adds 16 bytes, room
                        // for 4 more entries. If that also fails, the outer catch leaves the
                        // stored list and the result unchanged.
                        IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr((void*)begin), new IntPtr((int)(*__pexit_list_size * 4U + 16U)));
                        end = (delegate*<void>*)((byte*)grown.ToPointer() + usedBytes);
                        begin = (delegate*<void>*)grown.ToPointer();
                        *__pexit_list_size = *__pexit_list_size + 4U;
                    }
                }
                *end = func;
                // Moves end past the entry just stored in the first free slot.
                end++;
                // The encoded pointers are written back only after the append succeeds, so a
                // failure leaves the stored list as it was.
                result = 0;
                *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
                *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
            }
            catch (OutOfMemoryException)
            {
            }
            finally
            {
                // The lock is released on every path, including a failed allocation.
                TryExitLock();
            }
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        // 0 means the lock could not be set up and no list was allocated; 1 means the list is
        // ready.
        int result = 0;
        if (InitializeLock())
        {
            // 128 bytes is 32 entries of 4 bytes, matching the capacity set below.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            // begin equal to end marks an empty list.
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            result = 1;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        // Unlike _initatexit_m, this returns 1 even when the lock is unavailable and no list is
        // allocated.
        if (InitializeLock())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle CurrentModuleHandle()
    {
        // Returns the handle of the module that declares c.ThisModule.
        return typeof(c.ThisModule).Module.ModuleHandle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The pointer value is taken as a metadata method token, resolved within this module, and
        // the method's native entry address is returned as a function pointer.
        IntPtr functionPointer = CurrentModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
