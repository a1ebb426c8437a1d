// Stands in for WCF RIA Services' DomainClient and WebDomainClient: a query goes out as an HTTP GET
// to {service URI}/{query name} and comes back as a QueryResult written by DataContractSerializer.
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization;

namespace System.ServiceModel.DomainServices.Client
{
    public abstract class DomainClient
    {
        public abstract IEnumerable<TEntity> Query<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity;
    }

    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private static readonly HttpClient Http = new HttpClient();

        public WebDomainClient(Uri serviceUri)
        {
            this.ServiceUri = serviceUri;
        }

        public Uri ServiceUri { get; }

        public override IEnumerable<TEntity> Query<TEntity>(EntityQuery<TEntity> query)
        {
            using HttpResponseMessage response = Http.Send(new HttpRequestMessage(HttpMethod.Get, this.ServiceUri + "/" + query.QueryName));
            response.EnsureSuccessStatusCode();
            var result = (QueryResult<TEntity>)new DataContractSerializer(typeof(QueryResult<TEntity>)).ReadObject(response.Content.ReadAsStream());
            return result.RootResults;
        }
    }

    [DataContract(Namespace = "DomainServices")]
    public sealed class QueryResult<T>
    {
        [DataMember]
        public IEnumerable<T> RootResults { get; set; }
    }

    [DataContract(Namespace = "DomainServices")]
    public sealed class DomainServiceFault
    {
    }

    [DataContract(Namespace = "DomainServices")]
    public sealed class ChangeSetEntry
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class)]
    public sealed class RoundtripOriginalAttribute : Attribute
    {
    }
}

namespace System.ServiceModel.Web
{
    // Stands in for WCF's WebGetAttribute, which no package serves for .NET: marks an operation
    // that is called with an HTTP GET.
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class WebGetAttribute : Attribute
    {
    }
}
