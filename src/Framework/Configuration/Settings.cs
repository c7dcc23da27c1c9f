/*
 * Typed getters over ServiceConfiguration.Get. Each access reads the current snapshot, so values
 * change after ServiceConfiguration.Reload without restarting.
 */
using System;

namespace Framework.Configuration
{
    public enum ProductType
    {
        PCM,
        EA
    }

    public static class RegisteredSettings
    {
        public static ProductType Product
        {
            // Enum.Parse is case-sensitive here: "EA" gives EA, "ea" throws ArgumentException, and
            // a numeric string such as "1" also parses.
            get { return (ProductType)Enum.Parse(typeof(ProductType), ServiceConfiguration.Get("Product")); }
        }
    }

    public static class ConfiguredSettings
    {
        public static String MachinePubSubSync
        {
            get { return ServiceConfiguration.Get("MachinePubSubSync"); }
        }

        public static int PortEASvc
        {
            // int.Parse throws FormatException for a non-numeric value; "48081" gives 48081.
            get { return int.Parse(ServiceConfiguration.Get("PortEASvc")); }
        }

        public static int PortPCMSvc
        {
            get { return int.Parse(ServiceConfiguration.Get("PortPCMSvc")); }
        }
    }
}
