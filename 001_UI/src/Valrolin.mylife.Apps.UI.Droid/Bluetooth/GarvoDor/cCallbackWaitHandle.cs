/*
 * Blocks a waiting thread until a callback delivers a value that passes a filter. Handler stores
 * each accepted value on a stack, raises HandlerCalled and signals the event. The woken thread
 * then reads the newest value, and Reset re-arms the wait for the next one.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace Valrolin.mylife.Apps.UI.Droid.Bluetooth.GarvoDor
{
    public class cCallbackWaitHandle<T> : IDisposable
    {
        public const int DEFAULT_TIMEOUT = 10000;

        public delegate void HandlerCalledDelegate(T poValue);

        public event HandlerCalledDelegate HandlerCalled;

        private ManualResetEventSlim moResetEvent;

        private Func<T, bool> moCondition;

        private Stack<T> moStack;

        private bool mbDisposed;

        public cCallbackWaitHandle(Func<T, bool> poCondition)
        {
            moResetEvent = new ManualResetEventSlim(false);
            moCondition = poCondition;
            moStack = new Stack<T>();
            mbDisposed = false;
        }

        public cCallbackWaitHandle()
            : this(loValue => true)
        {

        }

        /// <summary>
        /// Returns true once Handler has accepted a value since creation or the last Reset. Returns
        /// false if piTimeout milliseconds pass first; the default is 10000.
        /// </summary>
        public bool Wait(int piTimeout)
        {
            return moResetEvent.Wait(piTimeout);
        }

        public bool Wait()
        {
            return Wait(DEFAULT_TIMEOUT);
        }

        public void Handler(T poValue)
        {
            if (moCondition(poValue))
            {
                moStack.Push(poValue);

                if (HandlerCalled != null)
                    HandlerCalled(poValue);

                // Set comes after the push, so a woken waiter finds the value already stored. The
                // event stays signaled until Reset.
                moResetEvent.Set();
            }
        }

        public T GetLastValue()
        {
            return moStack.Peek();
        }

        public T PopLastValue()
        {
            return moStack.Pop();
        }

        /// <summary>
        /// Returns null instead of throwing when nothing is stored, since Peek on an empty stack
        /// throws.
        /// </summary>
        public static S? GetLastValueNullable<S>(cCallbackWaitHandle<S> poWaitHandler) where S:struct
        {
            try
            {
                return poWaitHandler.GetLastValue();
            }
            catch
            {
                return null;
            }
        }

        public void Reset()
        {
            moResetEvent.Reset();
        }

        public void Dispose()
        {
            lock (moResetEvent)
            {
                if (!mbDisposed)
                {
                    moResetEvent.Dispose();
                    mbDisposed = true;
                }
            }
        }
    }
}
