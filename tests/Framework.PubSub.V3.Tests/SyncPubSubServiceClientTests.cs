/*
 * Runs SyncPubSubServiceClient.Default in xUnit tests against an in-process
 * SynchronousPubSubService hosted through WCF at a local address. Each test opens its own host, so
 * subscriptions never carry from one test to the next. The helpers fix the system to PCM and reuse
 * the instance's Patient guid and the shared callback. The last two tests redirect the client, one
 * through SetServer and one by rewriting the Product app setting and reloading configuration, and
 * each undoes its change in a finally block.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using Framework.PubSub.V3.ReceivePublished;
using Framework.PubSub.V3.SyncInterfaces;
using PubSubSyncServiceHost;
using Xunit;

namespace Framework.PubSub.V3.Tests
{
    public class SyncPubSubServiceClientTests
    {
        /// <summary>
        /// Appended after a "PCM." or "EA." prefix to form the host addresses used below.
        /// </summary>
        private const String Service = "PubSub.V3.SyncServiceHost/Service.svc";
        private static readonly Uri Callback = new Uri("http://localhost/Callback.svc");
        private readonly SyncPubSubServiceClient Client = SyncPubSubServiceClient.Default;
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so every test gets its own
        /// guid.
        /// </summary>
        private readonly Guid Patient = Guid.NewGuid();

        /// <summary>
        /// The host is open when returned, and callers dispose it in using, which closes it. The
        /// default listens on port 48080 under the PCM prefix.
        /// </summary>
        private static ServiceHost Host(String address = "http://localhost:48080/PCM." + Service)
        {
            ServiceHost host = new ServiceHost(new SynchronousPubSubService());
            host.AddServiceEndpoint(typeof(ISynchronousPubSub), new BasicHttpBinding(), address);
            host.Open();
            return host;
        }

        private bool Subscribe(String eventName)
        {
            return Client.Subscribe(SourceSystem.PCM, eventName, Patient, Callback);
        }

        private bool Publish(Guid guid)
        {
            // Publishes "Updated" with no event data, and the result reports whether a
            // subscription matched that guid.
            return Client.Publish(SourceSystem.PCM, "Tests", "Updated", guid, null);
        }

        private DateTime? UnsubscribeDate(String eventName)
        {
            // DeletedDate is null when no unsubscribe was recorded for that event.
            return Client.GetUnsubscribeDate(new GetUnsubscribeDateRequest
            {
                System = SourceSystem.PCM, EventName = eventName, Guid = Patient, CallbackAddress = Callback
            }).DeletedDate;
        }

        [Fact]
        public void PublishReachesOnlyTheSubscribedGuid()
        {
            using (Host())
            {
                Assert.True(Subscribe("Updated"));
                Assert.True(Publish(Patient));
                // A guid with no subscription gives false.
                Assert.False(Publish(Guid.NewGuid()));
            }
        }

        [Fact]
        public void UnsubscribeNotesTheDate()
        {
            using (Host())
            {
                Subscribe("Updated");
                Subscribe("Merged");
                Assert.True(Client.Unsubscribe(SourceSystem.PCM, "Updated", Patient, Callback));
                Assert.NotNull(UnsubscribeDate("Updated"));
                // "Merged" is still subscribed, so it has no unsubscribe date.
                Assert.Null(UnsubscribeDate("Merged"));
            }
        }

        [Fact]
        public void DeletePatientSubscriptionsRemovesThem()
        {
            using (Host())
            {
                Subscribe("Updated");
                // Only PCMPatientGuid is set, and the subscription made just before is expected to
                // go.
                Client.DeletePatientSubscriptions(new DeletePatientSubscriptionsRequest { PCMPatientGuid = Patient });
                Assert.False(Publish(Patient));
                Assert.NotNull(UnsubscribeDate("Updated"));
            }
        }

        [Fact]
        public void SetServerSendsCallsToThatServer()
        {
            using (Host("http://127.0.0.1:48082/PCM." + Service))
            {
                SyncPubSubServiceClient.SetServer("127.0.0.1", 48082);
                try
                {
                    Assert.True(Subscribe("Updated"));
                }
                finally
                {
                    // Clears the static GetChannel member whatever the assertion did, so later
                    // tests use the default address again.
                    SyncPubSubServiceClient.GetChannel = null;
                }
            }
        }

        [Fact]
        public void ReloadSendsCallsToTheReloadedProduct()
        {
            // The exe config is opened here so that SetProduct can rewrite it on disk.
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            using (Host("http://localhost:48081/EA." + Service))
            {
                try
                {
                    // The host listens only at the EA address on port 48081, so Subscribe can
                    // succeed only if the reload moved the client there.
                    SetProduct(config, "EA");
                    Assert.True(Subscribe("Updated"));
                }
                finally
                {
                    SetProduct(config, "PCM");
                }
            }
        }

        private static void SetProduct(System.Configuration.Configuration config, String product)
        {
            // The "Product" key must already exist, or the indexer gives null and this throws.
            config.AppSettings.Settings["Product"].Value = product;
            config.Save();
            // Save alone changes only the file. Reload is needed because ServiceConfiguration
            // still holds the settings read earlier.
            Framework.Configuration.ServiceConfiguration.Reload();
        }
    }
}
