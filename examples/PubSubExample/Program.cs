/*
 * Runs one pass through the synchronous pub/sub client against whatever service it is configured
 * for, printing each call's result. It subscribes a new patient guid to "Updated", publishes that
 * event, unsubscribes and then asks for the unsubscribe date. It then subscribes to "Merged",
 * deletes every subscription for the patient and publishes "Merged" again.
 */
using System;
using System.Collections.Generic;
using Framework.PubSub.V3.ReceivePublished;
using Framework.PubSub.V3.SyncInterfaces;

namespace PubSubExample
{
    public static class Program
    {
        public static void Main()
        {
            SyncPubSubServiceClient client = SyncPubSubServiceClient.Default;
            // A new guid on each run keeps this run's subscriptions apart from those left by
            // earlier runs.
            Guid patient = Guid.NewGuid();
            Uri callback = new Uri("http://localhost/Callback.svc");
            Console.WriteLine("Subscribe: {0}", client.Subscribe(SourceSystem.PCM, "Updated", patient, callback));
            Console.WriteLine("Publish: {0}", client.Publish(SourceSystem.PCM, "Example", "Updated", patient,
                new Dictionary<String, string> { { "Name", "Smith" } }));
            Console.WriteLine("Unsubscribe: {0}", client.Unsubscribe(SourceSystem.PCM, "Updated", patient, callback));
            // The request repeats the same system, event, guid and callback that were passed to
            // Unsubscribe.
            Console.WriteLine("Unsubscribed at: {0}", client.GetUnsubscribeDate(new GetUnsubscribeDateRequest
            {
                System = SourceSystem.PCM, EventName = "Updated", Guid = patient, CallbackAddress = callback
            }).DeletedDate);
            client.Subscribe(SourceSystem.PCM, "Merged", patient, callback);
            client.DeletePatientSubscriptions(new DeletePatientSubscriptionsRequest { PCMPatientGuid = patient });
            // Event data may be null here, which the Publish call accepts.
            Console.WriteLine("Publish after deleting: {0}", client.Publish(SourceSystem.PCM, "Example", "Merged", patient, null));
        }
    }
}
