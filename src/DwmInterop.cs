/*
 * Loads one native module on demand and calls three of its exported functions through delegates
 * built from their addresses. GetDwmModule caches the module handle in a static field, so later
 * calls reuse it. FreeDwmModule releases the handle and clears the field, and the next call loads
 * the module again. Each call looks up its function address anew and wraps it with
 * Marshal.GetDelegateForFunctionPointer. The int the native function returns is passed back
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace App
{

    internal class DwmInterop
    {
        /// <summary>
        /// Module handle shared by all three callers; zero means it is not loaded yet or has been
        /// freed.
        /// </summary>
        static IntPtr dwmModule = IntPtr.Zero;

        private static IntPtr GetDwmModule()
        {
            if (dwmModule == IntPtr.Zero)
            {
                dwmModule = NativeLoader.OpenLibrary(StringDecoder.DecodeBitPacked(new byte[] { 8, 17, 27, 22, 26, 24, 11, 16, 13, 4, 23, 6, 8, 27, 3, 12, 0 }));
            }
            return dwmModule;
        }

        internal static void FreeDwmModule()
        {
            if (dwmModule != IntPtr.Zero)
            {
                NativeLoader.FreeLibraryNative(dwmModule);
                // Clearing the field makes the next GetDwmModule call load the module again rather
                // than reuse a freed handle.
                dwmModule = IntPtr.Zero;
            }
        }

        internal static int CallUintFunction(uint value)
        {
            var function = (UintCallback)Marshal.GetDelegateForFunctionPointer(NativeLoader.GetFunctionAddress(GetDwmModule(), StringDecoder.DecodeBitPacked(new byte[] { 8, 17, 27, 22, 26, 17, 11, 14, 12, 5, 17, 6, 24, 25, 10, 3, 13, 29, 22, 23, 0, 27, 27, 19, 13, 5, 26, 6, 18, 27, 27, 14, 0 })), typeof(UintCallback));
            return function(value);
        }

        internal static int CallBoolOutFunction(out bool result)
        {
            var function = (BoolOutCallback)Marshal.GetDelegateForFunctionPointer(NativeLoader.GetFunctionAddress(GetDwmModule(), StringDecoder.DecodeBitPacked(new byte[] { 8, 17, 27, 22, 26, 18, 11, 19, 8, 13, 23, 22, 26, 28, 3, 15, 14, 13, 20, 23, 8, 26, 11, 15, 13, 25, 2, 22, 28, 24, 11, 2, 13, 17, 18, 22, 8 })), typeof(BoolOutCallback));
            return function(out result);
        }

        /// <summary>
        /// PickerForm calls this with DwmAttribute.ExtendedFrameBounds and reads the buffer only
        /// when the result is 0; the caller allocates size bytes and frees them.
        /// </summary>
        internal static int QueryWindowAttribute(IntPtr window, DwmAttribute attribute, IntPtr buffer, uint size)
        {
            var function = (DwmAttributeQuery)Marshal.GetDelegateForFunctionPointer(NativeLoader.GetFunctionAddress(GetDwmModule(), StringDecoder.DecodeBitPacked(new byte[] { 8, 17, 27, 22, 26, 17, 27, 5, 14, 17, 11, 22, 18, 27, 19, 4, 13, 29, 27, 20, 2, 29, 3, 20, 14, 9, 20, 22, 4, 29, 11, 20, 12, 20 })), typeof(DwmAttributeQuery));
            return function(window, attribute, buffer, size);
        }
    }
}
