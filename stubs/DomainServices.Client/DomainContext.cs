// Stands in for WCF RIA Services' DomainContext and EntityQuery: builds named queries, sends them
// through the DomainClient and merges what comes back into the context's entity sets.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace System.ServiceModel.DomainServices.Client
{
    public abstract class DomainContext
    {
        private EntityContainer _entityContainer;

        protected DomainContext(DomainClient domainClient)
        {
            this.DomainClient = domainClient;
        }

        public DomainClient DomainClient { get; }

        public EntityContainer EntityContainer
        {
            get
            {
                return this._entityContainer ??= this.CreateEntityContainer();
            }
        }

        protected abstract EntityContainer CreateEntityContainer();

        // Checks that this context has the named method and that each parameter value passes
        // the attributes on that parameter; null parameters means none.
        protected void ValidateMethod(string methodName, IDictionary<string, object> parameters)
        {
            MethodInfo method = this.GetType().GetMethod(methodName)
                ?? throw new MissingMethodException(this.GetType().Name, methodName);
            foreach (ParameterInfo parameter in method.GetParameters())
            {
                object value = parameters?[parameter.Name];
                Validator.ValidateValue(value, new ValidationContext(this) { MemberName = parameter.Name }, parameter.GetCustomAttributes<ValidationAttribute>());
            }
        }

        protected EntityQuery<TEntity> CreateQuery<TEntity>(string queryName, IDictionary<string, object> parameters, bool hasSideEffects, bool isComposable) where TEntity : Entity
        {
            return new EntityQuery<TEntity>(queryName, hasSideEffects, isComposable);
        }

        // Synchronous: returns the loaded entities, each the one instance the context tracks.
        public IEnumerable<TEntity> Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
        {
            EntitySet<TEntity> entitySet = this.EntityContainer.GetEntitySet<TEntity>();
            return this.DomainClient.Query(query).Select(entitySet.Load).ToList();
        }
    }

    public sealed class EntityQuery<TEntity> where TEntity : Entity
    {
        internal EntityQuery(string queryName, bool hasSideEffects, bool isComposable)
        {
            this.QueryName = queryName;
            this.HasSideEffects = hasSideEffects;
            this.IsComposable = isComposable;
        }

        public string QueryName { get; }

        public bool HasSideEffects { get; }

        public bool IsComposable { get; }
    }
}
