using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Transactions;
using Datenbank.WCFServices;
using DevExpress.Xpo.DB;

namespace k3WcfTerminal
{
    /// <summary>
    /// Hosts k3wcfService with ServiceHost, as IIS does in production: the data store at the address given, the
    /// document conversion at "address/doc". The service reads the profile from xml/sttg.xml beside the exe.
    /// </summary>
    public static class Host
    {
        public static ServiceHost Open(string address)
        {
            ServiceHost host = new ServiceHost(typeof(k3wcfService), new Uri(address));
            Binding binding = EndPointHelper.CreateBinding();
            EndPointHelper.ApplyKnownTypes(host.AddServiceEndpoint(typeof(ICachedDataStoreService), binding, ""));
            host.AddServiceEndpoint(typeof(IDocumentConversionService), binding, "doc");
            // Mono's ServiceHost.Open leaves a transaction of its own as the calling thread's ambient one, in which
            // that thread's later database connections would enlist: give the thread back the one it had.
            Transaction ambient = Transaction.Current;
            host.Open();
            Transaction.Current = ambient;
            return host;
        }

        static void Main(string[] args)
        {
            ServiceHost host = Open(args.Length > 0 ? args[0] : "http://127.0.0.1:8733/k3wcfService");
            Console.WriteLine("k3wcfService: " + host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
