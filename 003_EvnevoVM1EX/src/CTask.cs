using System;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;

namespace Evnevo.VM1EX
{
    public class CTask
    {
        

        /// <summary>
        /// Worker thread; null until Start creates it.
        /// </summary>
        private Thread _thread;
        /// <summary>
        /// AddTask fills this on the caller's thread and the worker empties it, both under
        /// _lockObj.
        /// </summary>
        Queue<MSG> _que = new Queue<MSG>();
        /// <summary>
        /// Volatile so the worker loop sees End's write without a lock.
        /// </summary>
        private volatile bool _endFlg = false;
        


        /// <summary>
        /// default constructor
        /// </summary>
        public CTask()
        {
            _thread = null;
            _que.Clear();
        }

        //finalize(for unmanaged resource)
        ~CTask()
        {
            _thread = null;

            //free memory till now
            foreach (var i in _que)
            {
                // Messages still queued never reached the worker's finally, so their unmanaged
                // buffers are released here.
                if (i.data != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(i.data);
                }
            }
            _que = null;
        }

        public void Start()
        {
            _thread = new Thread(ThreadFunction);
            _thread.Start();
        }

        public void End()
        {
            _endFlg = true;
        }


        /// <summary>
        /// Static, so every CTask instance shares this one lock.
        /// </summary>
        private static object _lockObj=new Object();

        public void AddTask(MSG msg)
        {
            lock (_lockObj)
            {
                 _que.Enqueue(msg);
            }
        }

        private  void ThreadFunction()
        {
            // After End, the loop stops only once the current sleep and message finish, and End
            // does not wait for it.
            while (!_endFlg)
            {
                Thread.Sleep(10);

                MSG msg = new MSG();
                try
                {
                    lock (_lockObj)
                    {
                        if (_que.Count == 0)
                        {
                            // continue leaves the lock and still runs the finally, which gets the
                            // fresh MSG's data.
                            continue;
                        }
                        msg = _que.Dequeue();
                    }
                   
                    // A new CViewerAction handles each message.
                    var ob=new CViewerAction();
                    ob.Action(msg);

                    

                }
                finally
                {
                   // Runs whether Action returns or throws, so each dequeued buffer is passed here
                   // once.
                   CCom.FreeMemory(msg.data);
                  
                }
                                
            }
        }
    }
}
