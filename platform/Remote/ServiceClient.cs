using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;

namespace IXRARIO.Platform.Remote
{
    /// <summary>
    /// Base of a service client: makes channels from its factory and, on Dispose, closes them
    /// and the factory (aborting what is faulted or fails to close).
    /// </summary>
    public abstract class ServiceClient<TChannel> : IDisposable
    {
        private readonly ChannelFactory<TChannel> factory_;
        private readonly List<ICommunicationObject> channels_ = new List<ICommunicationObject>();
        private readonly SynchronizationContext context_ = SynchronizationContext.Current;

        /// <summary>
        /// Until Dispose the thread runs without its SynchronizationContext: under Mono a call made
        /// on a UI thread may wait forever for a continuation posted to that thread.
        /// </summary>
        protected ServiceClient(ChannelFactory<TChannel> factory)
        {
            factory_ = factory;
            SynchronizationContext.SetSynchronizationContext(null);
        }

        protected TChannel CreateWrappedChannel()
        {
            TChannel channel = factory_.CreateChannel();
            channels_.Add((ICommunicationObject)channel);
            return channel;
        }

        public void Dispose()
        {
            foreach (ICommunicationObject channel in channels_)
                Close(channel);
            channels_.Clear();
            Close(factory_);
            SynchronizationContext.SetSynchronizationContext(context_);
        }

        private static void Close(ICommunicationObject item)
        {
            try
            {
                if (item.State == CommunicationState.Faulted)
                    item.Abort();
                else
                    item.Close();
            }
            catch (Exception)
            {
                item.Abort();
            }
        }
    }
}
