using System;
using System.Runtime.InteropServices;

namespace App
{
    /// <summary>
    /// A window rectangle laid out as a Win32 RECT: left, top, right, bottom.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct OutputId
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// A screen point laid out as a Win32 POINT: x, y.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativePoint
    {
        public int X;
        public int Y;
    }

    internal static class Gdi32Native
    {
        /// <summary>
        /// The window at a screen point (WindowFromPoint).
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr WindowFromPoint(NativePoint point);

        /// <summary>
        /// The screen rectangle of a window (GetWindowRect).
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool GetWindowRect(IntPtr window, out OutputId rect);
    }

    /// <summary>
    /// Binds libraries and functions at run time.
    /// </summary>
    internal static class NativeLoader
    {
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Unicode)]
        internal static extern IntPtr OpenLibrary(string name);

        [DllImport("kernel32.dll", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi)]
        internal static extern IntPtr GetFunctionAddress(IntPtr module, string name);

        [DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool FreeLibraryNative(IntPtr module);
    }

    internal enum DwmAttribute
    {
        ExtendedFrameBounds = 9
    }

    internal delegate int UintCallback(uint value);

    internal delegate int BoolOutCallback(out bool result);

    internal delegate int DwmAttributeQuery(IntPtr window, DwmAttribute attribute, IntPtr buffer, uint size);
}
