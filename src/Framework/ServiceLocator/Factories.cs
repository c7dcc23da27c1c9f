/*
 * Turns a registered ServiceInformation into a WCF client channel. AddService stores entries by
 * Key, and GetChannel looks one up and hands it to DynamicClientFactory, which builds a plain HTTP
 * address and a new ChannelFactory for each call.
 */
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using Framework.ServiceLocator.Models;

namespace Framework.ServiceLocator.Factories
{
    public static class FrameworkConfigClientFactory
    {
        private static readonly ConcurrentDictionary<String, ServiceInformation> Services = new ConcurrentDictionary<String, ServiceInformation>();

        public static void AddService(ServiceInformation serviceInformation)
        {
            // Registering the same Key again replaces the earlier entry.
            Services[serviceInformation.Key] = serviceInformation;
        }

        public static T GetChannel<T>(String serviceKey)
        {
            // An unregistered key throws KeyNotFoundException.
            return DynamicClientFactory.GetChannel<T>(Services[serviceKey]);
        }
    }

    public static class DynamicClientFactory
    {
        public static T GetChannel<T>(ServiceInformation serviceInformation)
        {
            UriBuilder address = new UriBuilder(Uri.UriSchemeHttp, serviceInformation.Machine,
                serviceInformation.Port == 0 ? -1 : serviceInformation.Port, serviceInformation.Endpoint);
            return new ChannelFactory<T>(new BasicHttpBinding(), new EndpointAddress(address.Uri)).CreateChannel();
        }
    }
}
