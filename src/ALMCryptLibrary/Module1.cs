using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

namespace b
{
    internal class ModuleUninitializer : Stack
    {
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            var lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);

                RuntimeHelpers.PrepareDelegate(handler);

                Push(handler);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(@lock);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            @lock = new object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            var handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(object sender, EventArgs arguments)
        {
            var flag = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref flag);
                var enumerator = GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        (enumerator.Current as EventHandler).Invoke(sender, arguments);
                    }
                }
                finally
                {
                    var disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
            }
            finally
            {
                if (flag)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        internal static ModuleUninitializer _ModuleUninitializer;

        private static object @lock;
    }
}
internal static unsafe class Module1
{
    internal static HINSTANCE__* LoadLibrary(char* fileName)
    {
        NativeLibrary.TryLoad(new string(fileName), typeof(Module1).Assembly, null, out var handle);
        return (HINSTANCE__*)handle;
    }

    internal static void* GetProcAddress(HINSTANCE__* module, string procName)
    {
        NativeLibrary.TryGetExport((IntPtr)module, procName, out var address);
        return (void*)address;
    }

    internal static void FreeLibrary(HINSTANCE__* module)
    {
        NativeLibrary.Free((IntPtr)module);
    }
}
[StructLayout(LayoutKind.Sequential, Size = 33), NativeCppClass, UnsafeValueType]
internal struct OpaqueBlock33
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct OpaqueBlock36
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 37), NativeCppClass, UnsafeValueType]
internal struct OpaqueBlock37
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass, UnsafeValueType]
internal struct OpaqueBlock40
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct OpaqueBlock12A
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct OpaqueBlock20
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal struct OpaqueBlock12B
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct CAlmCrypto
{
    [StructLayout(LayoutKind.Sequential, Size = 16), CLSCompliant(false), NativeCppClass]
    public struct CPublicBlob
    {
        private long storage;
    }

    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct HINSTANCE__
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct HKEY__
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal struct HRSRC__
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICLRRuntimeHost
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct ICorRuntimeHost
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct IUnknown
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct _EXCEPTION_POINTERS
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct _GUID
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass, UnsafeValueType]
internal struct _IMAGE_DOS_HEADER
{
    private short storage;
}
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal struct __s_GUID
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal struct __std_exception_data
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal struct _com_error
{
    private long storage;
}
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct _s__CatchableType
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor2
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
internal struct _s__ThrowInfo
{
    private int storage;
}
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal struct OpaqueBlock8B
{
    private long storage;
}
namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 2), UnsafeValueType, NativeCppClass]
    internal struct ATLSTRINGRESOURCEIMAGE
    {
        private short storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 96), NativeCppClass]
    internal struct CAtlBaseModule
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 72), NativeCppClass]
    internal struct CAtlComModule
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
    internal struct CAtlException
    {
        private int storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 48), NativeCppClass, UnsafeValueType]
    internal struct CAtlStringMgr
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass, UnsafeValueType]
    internal struct CNilStringData
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct AtlOpaque8A
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct AtlOpaque8B
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
    internal struct CStringData
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct AtlOpaque8C
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct AtlOpaque8D
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
    internal struct CWin32Heap
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct IAtlStringMgr
    {
        private long storage;
    }
    [StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
    internal struct _ATL_OBJMAP_ENTRY110
    {
        private long storage;
    }
}
namespace b
{
    [StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
    internal struct LanguageSupport
    {
        private long storage;
    }
}
namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
    internal struct exception
    {
        private long storage;
    }
}
