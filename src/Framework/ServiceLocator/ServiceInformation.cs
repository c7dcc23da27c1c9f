/*
 * Describes where a service lives, so that its channel can be built later.
 */
using System;

namespace Framework.ServiceLocator.Models
{
    public enum BindingType
    {
        BasicHttpBinding
    }

    public class ServiceInformation
    {
        public BindingType BindingType { get; set; }

        public String Contract { get; set; }

        public String Endpoint { get; set; }

        public String Key { get; set; }

        public String Machine { get; set; }

        /// <summary>
        /// 0 means the scheme's default port.
        /// </summary>
        public int Port { get; set; }
    }
}
