using System;

namespace Evnevo.VM1EX
{
    /// <summary>
    /// One queued message; data points to HGlobal memory holding a null-terminated UTF-16 text.
    /// </summary>
    public struct MSG
    {
        public IntPtr data;
    }
}
