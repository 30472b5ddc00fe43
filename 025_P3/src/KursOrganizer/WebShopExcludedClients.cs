using System;
using System.Collections.Generic;

namespace KursOrganizer
{
    /// <summary>
    /// The computers (by MAC address) that don't use the web shop, stored with BinaryFormatter in the
    /// database entry "WebShopExcludedClientList".
    /// </summary>
    [Serializable]
    public class WebShopExcludedClients
    {
        [Serializable]
        public class ExcludedClient
        {
            public string MacAdress;
        }

        public List<ExcludedClient> ClientConfiguration = new List<ExcludedClient>();
    }
}
