/*
 * Builds the connection description for the synchronous pub/sub service from product and machine
 * settings and adds it to the framework client factory. This happens once when Register runs and
 * again each time service configuration reloads.
 */
using System;
using Framework.Configuration;
using Framework.PubSub.V3.ReceivePublished;
using Framework.ServiceLocator;
using Framework.ServiceLocator.Factories;
using Framework.ServiceLocator.Models;

namespace Framework.PubSub.V3.SyncInterfaces
{
    public class RegisterPubSubService
    {
        public static void Register()
        {
            UpdateServiceInformation();
            // Each call attaches another handler, so calling Register twice makes every reload add
            // the service twice.
            ServiceConfiguration.ConfigurationReloaded += UpdateServiceInformation;
        }

        private static void UpdateServiceInformation()
        {
            FrameworkConfigClientFactory.AddService(BasicHttpSyncPubSub);
        }

        public static String ServiceKey
        {
            get
            {
                // Prefixed with the product, so each product gets its own key; the client passes
                // this same key on every call.
                return String.Format("{0}PubSubV3SyncServiceHost", RegisteredSettings.Product);
            }
        }

        public static ServiceInformation BasicHttpSyncPubSub
        {
            get
            {
                // A new object is built on every read, so a caller may change its fields without
                // altering one already handed out.
                return new ServiceInformation
                {
                    BindingType = BindingType.BasicHttpBinding,
                    Contract = typeof(ISynchronousPubSub).FullName,
                    Endpoint = String.Format("{0}.PubSub.V3.SyncServiceHost/Service.svc", RegisteredSettings.Product),
                    Key = ServiceKey,
                    Machine = ConfiguredSettings.MachinePubSubSync,
                    Port = GetPort(),
                };
            }
        }

        private static int GetPort()
        {
            // Only the EA product uses the EA port; any other product gets the PCM port.
            return RegisteredSettings.Product == ProductType.EA
                    ? ConfiguredSettings.PortEASvc
                    : ConfiguredSettings.PortPCMSvc;
        }
    }
}
