/*
 * Turns an asynchronous callback into a blocking call: Handler, handed out as the callback, stores
 * each value passing the condition on a stack and sets a manual-reset event, and Wait blocks until
 * then or until the timeout (10000 ms by default). Rejected values do not release the waiter, and
 * once set, Wait returns true at once until Reset.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace Valrolin.mylife.Apps.Services.DeviceImport.GarvoDor.BLED112
{
	public class cCallbackWaitHandle<T> : IDisposable
	{
		public delegate void HandlerCalledDelegate(T poValue);
		public const int DEFAULT_TIMEOUT = 10000;

		private ManualResetEventSlim moResetEvent;
		private Func<T, bool> moCondition;
		private Stack<T> moStack;
		private bool mbDisposed;
		
		public event HandlerCalledDelegate HandlerCalled;
		
		public cCallbackWaitHandle (Func<T, bool> poCondition)
		{
            moResetEvent = new ManualResetEventSlim(false);
			moCondition = poCondition;
			moStack = new Stack<T>();
			mbDisposed = false;
		}
		public cCallbackWaitHandle ()
			: this(loValue => true)
		{
		}
		~cCallbackWaitHandle ()
		{
			Dispose (false);
		}
		public bool Wait (int piTimeout)
		{
            return moResetEvent.Wait(piTimeout);
		}
		public bool Wait ()
		{
			return Wait (DEFAULT_TIMEOUT);
		}
		public void Handler (T poValue)
		{
			if (moCondition (poValue)) 
			{
				moStack.Push (poValue);
				if (HandlerCalled != null) 
				{
					HandlerCalled (poValue);
				}
                // Set comes after Push so a thread released by Wait always finds the value on the
                // stack.
                moResetEvent.Set();
			}
		}
		public T GetLastValue ()
		{
			return moStack.Peek ();
		}
		public T PopLastValue ()
		{
			return moStack.Pop ();
		}
		public static S? GetLastValueNullable<S> (cCallbackWaitHandle<S> poWaitHandler) where S : struct
		{
			try 
			{
				return poWaitHandler.GetLastValue ();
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
		public void Dispose ()
		{
            Dispose(true);
            GC.SuppressFinalize(this);
		}
		protected virtual void Dispose (bool pbDisposing)
		{
			if(pbDisposing)
			{
	            lock(moResetEvent)
				{
					if(!mbDisposed)
					{
	                    moResetEvent.Dispose();
						mbDisposed = true;
					}
				}
			}
		}
	}
}
