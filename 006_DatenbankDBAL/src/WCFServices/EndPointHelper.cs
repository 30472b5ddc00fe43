using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;

namespace Datenbank.WCFServices
{
    /// <summary>Endpoints of the k3WcfTerminal service (019): the client's data store, and the binding and contract set-up that the service's host uses too.</summary>
    public static class EndPointHelper
    {
        public static IDataStore GetDataStore(string uri)
        {
            return new WCFDataStore(uri);
        }

        /// <summary>HTTP with quotas large enough for XPO's statements and rows.</summary>
        public static Binding CreateBinding()
        {
            return new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, MaxBufferSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
        }

        /// <summary>
        /// Hands each operation's known types (the contract's ServiceKnownType attributes) to its serializer. Mono's WCF
        /// leaves them out for synchronous operations, so Do(command, object args) could not carry its object[] arguments.
        /// </summary>
        public static void ApplyKnownTypes(ServiceEndpoint endpoint)
        {
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                operation.Behaviors.Remove<DataContractSerializerOperationBehavior>();
                operation.Behaviors.Add(new KnownTypesSerializerBehavior(operation));
            }
        }

        private class KnownTypesSerializerBehavior : DataContractSerializerOperationBehavior
        {
            private OperationDescription operation;

            public KnownTypesSerializerBehavior(OperationDescription operation) : base(operation)
            {
                this.operation = operation;
                MaxItemsInObjectGraph = int.MaxValue;
            }

            public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
            {
                return base.CreateSerializer(type, name, ns, (knownTypes ?? new Type[0]).Union(operation.KnownTypes).ToList());
            }
        }
    }

    /// <summary>
    /// The data store of a k3WcfTerminal service: every call goes over a WCF channel. Each call carries this store's
    /// id in the MyHeader header (urn:meheader.com), by which the service keeps a client's explicit transaction apart.
    /// </summary>
    public class WCFDataStore : IDataStore, ICommandChannel
    {
        private ICachedDataStoreService channel;
        private string clientId = Guid.NewGuid().ToString();
        private AutoCreateOption? autoCreateOption;

        public WCFDataStore(string uri)
        {
            ChannelFactory<ICachedDataStoreService> factory = new ChannelFactory<ICachedDataStoreService>(EndPointHelper.CreateBinding(), new EndpointAddress(uri));
            EndPointHelper.ApplyKnownTypes(factory.Endpoint);
            channel = factory.CreateChannel();
        }

        /// <summary>The service's option, unless set here (None: this client sends no schema updates).</summary>
        public AutoCreateOption AutoCreateOption
        {
            get { return autoCreateOption ?? (autoCreateOption = Call(c => c.GetAutoCreateOption())).Value; }
            set { autoCreateOption = value; }
        }

        public ModificationResult ModifyData(params ModificationStatement[] dmlStatements)
        {
            return Call(c => c.ModifyData(dmlStatements));
        }

        public SelectedData SelectData(params SelectStatement[] selects)
        {
            return Call(c => c.SelectData(selects));
        }

        public UpdateSchemaResult UpdateSchema(bool dontCreateIfFirstTableNotExist, params DBTable[] tables)
        {
            return Call(c => c.UpdateSchema(dontCreateIfFirstTableNotExist, tables));
        }

        public object Do(string command, object args)
        {
            return Call(c => c.Do(command, args));
        }

        private T Call<T>(Func<ICachedDataStoreService, OperationResult<T>> call)
        {
            OperationResult<T> result;
            // Mono's HttpWebRequest continues its awaits on the caller's synchronization context; a WinForms UI thread
            // that waits here for the answer would never run them, so the call goes out without the context.
            SynchronizationContext context = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                using (new OperationContextScope((IContextChannel)channel))
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("MyHeader", "urn:meheader.com", clientId));
                    result = call(channel);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
            if (result.ErrorType != null)
                throw new InvalidOperationException(result.ErrorType + ": " + result.ErrorMessage);
            return result.Result;
        }
    }
}
