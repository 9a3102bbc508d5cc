using System;

namespace Selriren.Base.Utils.Common
{
    /// <summary>
    /// Represents the method that will handle an event raised across a remoting boundary.
    /// </summary>
    public delegate void RemotingEventHandler<T>(Object sender, T e) where T : EventArgs;
}
