using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Selriren.Base.Utils.Common
{
    /// <summary>
    /// Passes Invoke requests on to whoever handles the Invoke event.
    /// </summary>
    public class InvokeBroker : Component, IInvokeBroker
    {
        private readonly Queue<InvokeEventArgs> argumentsQueue = new Queue<InvokeEventArgs>();
        private InvokeEventHandler dlgtInvoke;

        #region IInvokeBroker Members

        Object IInvokeBroker.Invoke(Delegate handler, params Object[] args)
        {
            return OnInvoke(new InvokeEventArgs(handler, args));
        }

        #endregion

        public InvokeBroker(IContainer container)
        {
            // Registering with the container ties this broker's disposal to the container. A null
            // container throws here.
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are dropped only when disposing is true. A finalizer call leaves them
            // attached.
            lock (argumentsQueue)
            {
                if (disposing)
                {
                    dlgtInvoke = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>Occurs when listeners try to invoke methods.</summary>
        /// 
        /// <remarks>Often there are situations in which a listener component requires that methods are called on some specific component 
        /// in a synchronized way or from within a specific thread. 
        /// This behavior resembles the <code>ISynchronizeInvoke</code> pattern that is implemented by standard controls.
        /// <para>Auxilliary components that happen to do not inherit from the system's <see cref="Control"/> class but also require to control the calling context,
        /// must implement <see cref="ISynchronizeInvokeAgent">ISynchronizeInvokeAgent</see>. In this case a <see cref="InvokeBroker"/> dispatches those controls and implementents
        /// <see cref="IInvokeBroker">IInvokeBroker</see>.</para>
        /// <para>On the other side the listener components that require the context to be switched, must implement the standard pattern using <code>ISynchronizeInvoke</code>.
        /// </para></remarks>
        public event InvokeEventHandler Invoke
        {
            add { dlgtInvoke += value; }
            remove { dlgtInvoke -= value; }
        }

        /// <summary>Raises the invoke event.</summary>
        /// <param name="e">The <see cref="InvokeEventArgs"/> instance containing the arguments.</param>
        protected virtual Object OnInvoke(InvokeEventArgs e)
        {
            // When nobody is subscribed, the request is silently dropped and null is returned.
            return dlgtInvoke != null ? dlgtInvoke(e) : null;
        }
    }

    /// <summary>
    /// Stores all input arguments of an <see cref="IInvokeBroker.Invoke">Invoke</see> call.
    /// </summary>
    public class InvokeEventArgs : EventArgs
    {
        #region Class implementation

        private readonly Object[] args;
        private readonly Delegate handler;

        public InvokeEventArgs(Delegate handler, params Object[] args)
        {
            this.handler = handler;
            this.args = args;
        }

        public Delegate Handler 
        { 
			get { return handler; } 
		}
        
        public Object[] Args
        {
            get
            {
                // This returns the same array that was passed in, so a caller can change its
                // contents.
                return args;
            }
        }

        #endregion
    }
}
