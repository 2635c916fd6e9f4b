// The native types that Module1 names. A type used only through pointers is empty; a type that
// managed code allocates or reads into has the size and fields its users need, with the 32-bit
// layouts of the native half. Enum members take Qt's and jsoncpp's values.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.Runtime.CompilerServices
{
    // net48 lacks the attribute; the compiler finds it by name.
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace c
{
    internal enum Progress
    {
        NotStarted,
        Started,
        Finished
    }

    // Holds the 4-byte GC handle of the message reported when the module fails to load.
    internal struct LanguageSupport
    {
        internal int message;
    }

    internal class ModuleLoadException : Exception
    {
        internal ModuleLoadException(string message) : base(message)
        {
        }

        internal ModuleLoadException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }

    internal class ModuleLoadExceptionHandlerException : ModuleLoadException
    {
        internal Exception NestedException { get; }

        internal ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
        {
            NestedException = nestedException;
        }
    }

    // Runs the registered unload handlers, newest first, when the domain unloads or the process exits.
    internal sealed class ModuleUninitializer
    {
        internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

        internal readonly List<EventHandler> handlers = new List<EventHandler>();

        private ModuleUninitializer()
        {
            AppDomain.CurrentDomain.DomainUnload += Uninitialize;
            AppDomain.CurrentDomain.ProcessExit += Uninitialize;
        }

        internal void AddHandler(EventHandler handler)
        {
            lock (handlers)
            {
                handlers.Add(handler);
            }
        }

        private void Uninitialize(object sender, EventArgs e)
        {
            EventHandler[] pending;
            lock (handlers)
            {
                pending = handlers.ToArray();
            }
            for (int i = pending.Length - 1; i >= 0; i--)
            {
                pending[i](sender, e);
            }
        }
    }

    internal class ThisModule
    {
    }
}

// The single-shot lambda's closure: the native function that its body runs.
internal unsafe struct SingleShotLambda
{
    internal void* body;
}

namespace std
{
    internal enum memory_order
    {
        memory_order_relaxed,
        memory_order_consume,
        memory_order_acquire,
        memory_order_release,
        memory_order_acq_rel,
        memory_order_seq_cst
    }

    internal struct _Atomic_int
    {
        internal int _Storage;
    }

    internal struct an
    {
    }

    // std::wstring with MSVC's layout: a 16-byte buffer or a pointer, the size at 16 and the capacity at 20.
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    internal struct wstring
    {
    }

    internal struct au
    {
    }

    internal struct av
    {
    }

    internal struct aw
    {
        internal struct _Bxty
        {
        }
    }

    internal struct ax
    {
        internal struct _Bxty
        {
        }
    }

    internal struct ay
    {
    }

    internal struct unique_ptr_QUser
    {
    }

    internal struct unique_ptr_QUserHelp
    {
    }

    internal struct unique_ptr_QHttpClient
    {
    }

    internal struct cr
    {
    }

    internal struct cs
    {
    }
}

namespace Qt
{
    internal enum AspectRatioMode
    {
    }

    internal enum CaseSensitivity
    {
        CaseInsensitive,
        CaseSensitive
    }

    internal enum ConnectionType
    {
    }

    internal enum CoordinateSystem
    {
    }

    internal enum CursorShape
    {
    }

    internal enum MouseButton
    {
    }

    internal enum TimerType
    {
        PreciseTimer,
        CoarseTimer,
        VeryCoarseTimer
    }

    internal enum TransformationMode
    {
    }

    internal enum WidgetAttribute
    {
    }

    // QFlags<Qt::WindowType>.
    internal struct WindowFlags
    {
        internal int i;
    }

    // QFlags<Qt::MouseButton>.
    internal struct MouseButtons
    {
        internal int i;
    }
}

namespace QtPrivate
{
    internal struct RefCount
    {
        internal int atomic;
    }

    internal struct QSlotObjectBase
    {
    }

    internal struct QFunctorSlotObject
    {
    }
}

namespace Json
{
    internal enum ValueType
    {
        nullValue,
        intValue,
        uintValue,
        realValue,
        stringValue,
        booleanValue,
        arrayValue,
        objectValue
    }

    // Json::Value of Debian's jsoncpp 1.9 on a 64-bit machine.
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct Value
    {
    }
}

internal struct _s__ThrowInfo
{
}

internal struct __std_exception_data
{
}

internal struct _EXCEPTION_POINTERS
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID
{
}

internal struct HWND__
{
}

// QList<QString>; its nodes are 4-byte QString handles.
internal struct QListOfQString
{
    internal struct Node
    {
        internal int v;
    }
}

// gcroot<String^>: a 4-byte GC handle.
internal struct GcRootString
{
    internal int handle;
}

// QFlags<Qt::AlignmentFlag>, and the text interaction flags that the declarations pass as the same type.
internal struct ah
{
    internal int i;
}

internal enum QAppType
{
}

internal struct QChar
{
    internal ushort ucs;
}

internal struct QLatin1Char
{
    internal byte ch;
}

internal struct QPoint
{
    internal int xp;
    internal int yp;
}

// A 4-byte handle to the shared text.
internal struct QString
{
    internal int d;
}

// A 4-byte handle to the shared bytes.
internal struct QByteArray
{
    internal int d;
}

internal unsafe struct QListData
{
    internal Data* d;

    internal struct Data
    {
    }
}

internal unsafe struct QStringList
{
    internal QListData.Data* d;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct QMetaObject
{
    internal enum Call
    {
        InvokeMetaMethod,
        ReadProperty,
        WriteProperty,
        ResetProperty,
        QueryPropertyDesignable,
        QueryPropertyScriptable,
        QueryPropertyStored,
        QueryPropertyEditable,
        QueryPropertyUser,
        CreateInstance,
        IndexOfMethod,
        RegisterPropertyMetaType,
        RegisterMethodArgumentMetaType
    }

    internal struct Connection
    {
    }
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct QObject
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct QWidget
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct QDialog
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct QGraphicsEffect
{
    internal enum PixmapPadMode
    {
    }
}

// The app's classes.
[StructLayout(LayoutKind.Sequential, Size = 32)]
internal struct QGlobalApp
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct QBaseDialog
{
}

[StructLayout(LayoutKind.Sequential, Size = 224)]
internal struct QHomeDialog
{
    internal static QMetaObject staticMetaObject;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct QUserGifWidget
{
    internal static QMetaObject staticMetaObject;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct QCustomShadowEffect
{
}

// The user-account SDK's types.
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct QUserHelp
{
}

internal struct QUser
{
}

internal struct QHttpClient
{
}

internal struct QEvroviaProduct
{
}

// Qt types used only through pointers.
internal struct QAbstractButton { }
internal struct QApplication { }
internal struct QBoxLayout { }
internal struct QColor { }
internal struct QCursor { }
internal struct QFile { }
internal struct QFileDevice { }
internal struct QHBoxLayout { }
internal struct QKeyEvent { }
internal struct QLabel { }
internal struct QLayout { }
internal struct QMouseEvent { }
internal struct QObjectData { }
internal struct QPaintDevice { }
internal struct QPixmap { }
internal struct QPointF { }
internal struct QPushButton { }
internal struct QRect { }
internal struct QRectF { }
internal struct QSize { }
internal struct QSpacerItem { }
internal struct QTransform { }
internal struct QTranslator { }
internal struct QVariant { }
internal struct QVBoxLayout { }

internal struct QIODevice
{
    // QFlags<QIODevice::OpenModeFlag>.
    internal struct OpenMode
    {
        internal int i;
    }
}

internal struct QEvent
{
    internal enum Type
    {
    }
}

internal struct QFrame
{
    internal enum Shape
    {
    }

    internal enum Shadow
    {
    }
}

internal struct QImage
{
    internal enum Format
    {
    }
}

internal struct QPainter
{
    internal enum CompositionMode
    {
    }
}

internal struct QSizePolicy
{
    internal enum Policy
    {
    }
}
