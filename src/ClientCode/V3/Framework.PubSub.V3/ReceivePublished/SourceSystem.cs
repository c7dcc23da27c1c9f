/*
 * Names the systems that subscriptions and published events belong to.
 */
namespace Framework.PubSub.V3.ReceivePublished
{
    public enum SourceSystem
    {
        PCM,
        EA
    }
}
