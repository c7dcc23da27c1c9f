/*
 * Client-side implementation of the synchronous pub/sub contract that forwards each call to the
 * remote service through ContractLocator, passing the registered service key and a channel hook.
 * Building an instance runs registration first, so the key has service information before any call
 * is made. SetServer replaces the hook with one that builds channels for a chosen machine and
 * port. GetChannel is static, so a hook set by SetServer applies to every instance, including
 * Default.
 */
using System;
using System.Collections.Generic;
using Framework.Configuration;
using Framework.ServiceLocator;
using Framework.ServiceLocator.Factories;
using Framework.ServiceLocator.Models;

namespace Framework.PubSub.V3.SyncInterfaces
{
    public class SyncPubSubServiceClient : ISynchronousPubSub
    {
        private static SyncPubSubServiceClient DefaultInstance;

        public static SyncPubSubServiceClient Default
        {
            get
            {
                // Created on first read and reused afterwards.
                return DefaultInstance ?? (DefaultInstance = new SyncPubSubServiceClient());
            }
        }

        public SyncPubSubServiceClient()
        {
            RegisterPubSubService.Register();
        }

        /// <summary>
        /// Handed to ContractLocator on every call; in this class only SetServer assigns it.
        /// </summary>
        public static Func<ISynchronousPubSub, ISynchronousPubSub> GetChannel { get; set; }

        /// <summary>
        /// Port defaults to 0, and that value is stored as is rather than keeping the configured
        /// port.
        /// </summary>
        public static void SetServer(String server, int port=0)
        {
            // The property builds a fresh object, so changing Machine and Port here leaves the
            // object passed at registration unchanged.
            ServiceInformation serviceInformation = RegisterPubSubService.BasicHttpSyncPubSub;
            serviceInformation.Machine = server;
            serviceInformation.Port = port;

            // The lambda ignores its argument and captures this serviceInformation, so every
            // channel it returns targets the chosen server and port.
            GetChannel = x => DynamicClientFactory.GetChannel<ISynchronousPubSub>(serviceInformation);
        }

        public bool Subscribe(ReceivePublished.SourceSystem system, string eventName,
            Guid filterGuid, Uri callbackAddress)
        {
            // Each operation follows this pattern: the call is wrapped in a lambda, and
            // ContractLocator runs it on a channel found through the service key and the
            // GetChannel hook.
            return ContractLocator.GetFromContract<ISynchronousPubSub, bool>(x => x.Subscribe(system, eventName, filterGuid, callbackAddress), RegisterPubSubService.ServiceKey, SyncPubSubServiceClient.GetChannel);
        }

        public bool Unsubscribe(ReceivePublished.SourceSystem system, string eventName,
            Guid filterGuid, Uri callbackAddress)
        {
            return ContractLocator.GetFromContract<ISynchronousPubSub, bool>(x => x.Unsubscribe(system, eventName, filterGuid, callbackAddress), RegisterPubSubService.ServiceKey, SyncPubSubServiceClient.GetChannel);
        }

        public bool Publish(ReceivePublished.SourceSystem system, string originatingService, string eventName, Guid guid,
            IEnumerable<KeyValuePair<string, string>> eventData)
        {
            return ContractLocator.GetFromContract<ISynchronousPubSub, bool>(x => x.Publish(system, originatingService, eventName, 
                                                                      guid, eventData), RegisterPubSubService.ServiceKey, SyncPubSubServiceClient.GetChannel);
        }

        public GetUnsubscribeDateResponse GetUnsubscribeDate(GetUnsubscribeDateRequest request)
        {
            return ContractLocator.GetFromContract<ISynchronousPubSub, GetUnsubscribeDateResponse>(x => x.GetUnsubscribeDate(request),RegisterPubSubService.ServiceKey, SyncPubSubServiceClient.GetChannel);
        }

        public DeletePatientSubscriptionsResponse DeletePatientSubscriptions(DeletePatientSubscriptionsRequest request)
        {
            return ContractLocator.GetFromContract<ISynchronousPubSub, DeletePatientSubscriptionsResponse>(x => x.DeletePatientSubscriptions(request), RegisterPubSubService.ServiceKey, SyncPubSubServiceClient.GetChannel);
        }
    }
}
