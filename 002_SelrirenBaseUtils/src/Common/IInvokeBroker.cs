using System;

namespace Selriren.Base.Utils.Common
{
    /// <summary>
    /// Passes a call of a delegate on to the context that must run it.
    /// </summary>
    public interface IInvokeBroker
    {
        Object Invoke(Delegate handler, params Object[] args);
    }

    /// <summary>
    /// Handles an <see cref="IInvokeBroker.Invoke">Invoke</see> request and returns its result.
    /// </summary>
    public delegate Object InvokeEventHandler(InvokeEventArgs e);
}
