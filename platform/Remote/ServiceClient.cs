using System;
using System.Collections.Generic;
using System.ServiceModel;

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

        protected ServiceClient(ChannelFactory<TChannel> factory)
        {
            factory_ = factory;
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
