using System;
using System.Runtime.InteropServices;

namespace Evnevo.VM1EX
{
    public class CViewerAction
    {
        /// <summary>
        /// Shows the message's text as one line on standard output; a message with no data shows
        /// nothing.
        /// </summary>
        public void Action(MSG msg)
        {
            if (msg.data == IntPtr.Zero)
            {
                return;
            }
            Console.WriteLine(Marshal.PtrToStringUni(msg.data));
        }
    }
}
