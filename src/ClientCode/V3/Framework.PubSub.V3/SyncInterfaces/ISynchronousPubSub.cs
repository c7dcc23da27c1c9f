/*
 * Declares the WCF service contract for synchronous publish/subscribe: subscribing and
 * unsubscribing a callback address to an event, publishing an event with key/value data, looking
 * up an unsubscribe date and deleting a patient's subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using Framework.PubSub.V3.ReceivePublished;

namespace Framework.PubSub.V3.SyncInterfaces
{
    [ServiceContract]
    public interface ISynchronousPubSub
    {
        /// <summary>
        /// A subscription is given by source system, event name, filter Guid and callback address,
        /// and Unsubscribe takes the same four values.
        /// </summary>
        [OperationContract]
        bool Subscribe(SourceSystem system, String eventName, Guid filterGuid, Uri callbackAddress);

        [OperationContract]
        bool Unsubscribe(SourceSystem system, String eventName, Guid filterGuid, Uri callbackAddress);

        [OperationContract]
        bool Publish(SourceSystem system, String originatingService,
            String eventName, Guid guid, IEnumerable<KeyValuePair<String, string>> eventData);

        [OperationContract]
        GetUnsubscribeDateResponse GetUnsubscribeDate(GetUnsubscribeDateRequest request);

        [OperationContract]
        DeletePatientSubscriptionsResponse DeletePatientSubscriptions(DeletePatientSubscriptionsRequest request);
    }
}
