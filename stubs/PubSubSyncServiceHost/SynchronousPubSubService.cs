// Stand-in for the PubSub V3 synchronous service host, which is not in this repo:
// it keeps subscriptions in memory and serves ISynchronousPubSub over BasicHttpBinding.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Framework.PubSub.V3.ReceivePublished;
using Framework.PubSub.V3.SyncInterfaces;
using Subscription = System.Tuple<Framework.PubSub.V3.ReceivePublished.SourceSystem, string, System.Guid, System.Uri>;

namespace PubSubSyncServiceHost
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SynchronousPubSubService : ISynchronousPubSub
    {
        private readonly HashSet<Subscription> Subscriptions = new HashSet<Subscription>();
        private readonly Dictionary<Subscription, DateTime> Removed = new Dictionary<Subscription, DateTime>();

        public static void Main(String[] args)
        {
            using (ServiceHost host = new ServiceHost(new SynchronousPubSubService()))
            {
                host.AddServiceEndpoint(typeof(ISynchronousPubSub), new BasicHttpBinding(), args[0]);
                host.Open();
                Console.WriteLine("Listening at {0}", args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public bool Subscribe(SourceSystem system, String eventName, Guid filterGuid, Uri callbackAddress)
        {
            return Subscriptions.Add(Tuple.Create(system, eventName, filterGuid, callbackAddress));
        }

        public bool Unsubscribe(SourceSystem system, String eventName, Guid filterGuid, Uri callbackAddress)
        {
            Subscription subscription = Tuple.Create(system, eventName, filterGuid, callbackAddress);
            if (!Subscriptions.Remove(subscription))
            {
                return false;
            }
            Removed[subscription] = DateTime.Now;
            return true;
        }

        public bool Publish(SourceSystem system, String originatingService, String eventName, Guid guid,
            IEnumerable<KeyValuePair<String, string>> eventData)
        {
            Console.WriteLine("{0} {1} from {2} for {3}: {4}", system, eventName, originatingService, guid,
                String.Join(", ", eventData ?? new KeyValuePair<String, string>[0]));
            return Subscriptions.Any(x => x.Item1 == system && x.Item2 == eventName && x.Item3 == guid);
        }

        public GetUnsubscribeDateResponse GetUnsubscribeDate(GetUnsubscribeDateRequest request)
        {
            DateTime deletedDate;
            bool removed = Removed.TryGetValue(Tuple.Create(request.System, request.EventName, request.Guid, request.CallbackAddress), out deletedDate);
            return new GetUnsubscribeDateResponse { DeletedDate = removed ? deletedDate : (DateTime?)null };
        }

        public DeletePatientSubscriptionsResponse DeletePatientSubscriptions(DeletePatientSubscriptionsRequest request)
        {
            foreach (Subscription x in Subscriptions.Where(x => x.Item3 == request.PCMPatientGuid || x.Item3 == request.EAPatientGuid).ToList())
            {
                Unsubscribe(x.Item1, x.Item2, x.Item3, x.Item4);
            }
            return new DeletePatientSubscriptionsResponse();
        }
    }
}
