/*
 * Makes one service call on a fresh channel. The channel comes from FrameworkConfigClientFactory
 * by service key, and the optional getChannel hook may replace it. After the call returns or
 * throws, the channel is shut down in finally.
 */
using System;
using System.ServiceModel;
using Framework.ServiceLocator.Factories;

namespace Framework.ServiceLocator
{
    public static class ContractLocator
    {
        public static TResult GetFromContract<TContract, TResult>(Func<TContract, TResult> call, String serviceKey,
            Func<TContract, TContract> getChannel)
        {
            TContract channel = FrameworkConfigClientFactory.GetChannel<TContract>(serviceKey);
            if (getChannel != null)
            {
                channel = getChannel(channel);
            }

            // The cast needs a WCF channel; a replacement channel from getChannel that is not an
            // ICommunicationObject throws InvalidCastException.
            ICommunicationObject communicationObject = (ICommunicationObject)channel;
            try
            {
                return call(channel);
            }
            finally
            {
                // Close on a faulted channel throws, so a faulted channel is aborted instead.
                if (communicationObject.State == CommunicationState.Faulted)
                {
                    communicationObject.Abort();
                }
                else
                {
                    communicationObject.Close();
                }
            }
        }
    }
}
