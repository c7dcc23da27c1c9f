/*
 * Data contracts for asking when a subscription was removed: the request names a subscription by
 * source system, event name, Guid and callback address, all marked required, and the response
 * returns a date.
 */
using System;
using System.Runtime.Serialization;
using Framework.PubSub.V3.ReceivePublished;

namespace Framework.PubSub.V3.SyncInterfaces
{
    [DataContract]
    public class GetUnsubscribeDateRequest
    {
        [DataMember(IsRequired = true)]
        public SourceSystem System { get; set; }

        [DataMember(IsRequired = true)]
        public String EventName { get; set; }

        [DataMember(IsRequired = true)]
        public Guid Guid { get; set; }

        [DataMember(IsRequired = true)]
        public Uri CallbackAddress { get; set; }
    }

    [DataContract]
    public class GetUnsubscribeDateResponse
    {
        /// <summary>
        /// Nullable, so a reply may carry no date at all.
        /// </summary>
        [DataMember]
        public DateTime? DeletedDate { get; set; }
    }
}
