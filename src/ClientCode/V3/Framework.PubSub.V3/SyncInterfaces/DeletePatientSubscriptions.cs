/*
 * Request and response shapes for deleting a patient's subscriptions, sent as WCF data contracts:
 * the request carries two patient Guids and the response carries no data.
 */
using System;
using System.Runtime.Serialization;

namespace Framework.PubSub.V3.SyncInterfaces
{
    [DataContract(Namespace="http://infra.vendor.example/PubSub/V3/Data")]
    public class DeletePatientSubscriptionsRequest
    {
        [DataMember]
        public Guid PCMPatientGuid { get; set; }

        [DataMember]
        public Guid EAPatientGuid { get; set; }
    }

    [DataContract(Namespace="http://infra.vendor.example/PubSub/V3/Data")]
    public class DeletePatientSubscriptionsResponse
    {
    }
}
