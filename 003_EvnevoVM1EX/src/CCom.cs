using System;
using System.Runtime.InteropServices;

namespace Evnevo.VM1EX
{
    public static class CCom
    {
        /// <summary>
        /// Frees HGlobal memory; IntPtr.Zero is ignored.
        /// </summary>
        public static void FreeMemory(IntPtr p)
        {
            if (p != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(p);
            }
        }
    }
}
