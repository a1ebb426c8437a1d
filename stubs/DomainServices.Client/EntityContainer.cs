// Stands in for WCF RIA Services' EntityContainer, EntitySet and EntitySetOperations: one set of
// tracked entities per type, one entity per identity.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.ServiceModel.DomainServices.Client
{
    [Flags]
    public enum EntitySetOperations
    {
        None = 0,
        Add = 1,
        Edit = 2,
        Remove = 4,
        All = Add | Edit | Remove
    }

    public abstract class EntityContainer
    {
        private readonly Dictionary<Type, object> _entitySets = new Dictionary<Type, object>();

        /// <summary>
        /// supportedOperations is not used, so every set here behaves alike; in RIA Services it
        /// decides which of add, edit and remove the set allows.
        /// </summary>
        protected void CreateEntitySet<TEntity>(EntitySetOperations supportedOperations) where TEntity : Entity
        {
            this._entitySets.Add(typeof(TEntity), new EntitySet<TEntity>(this));
        }

        public EntitySet<TEntity> GetEntitySet<TEntity>() where TEntity : Entity
        {
            if (!this._entitySets.TryGetValue(typeof(TEntity), out object entitySet))
            {
                throw new InvalidOperationException($"This container has no set of {typeof(TEntity).Name}.");
            }
            return (EntitySet<TEntity>)entitySet;
        }
    }

    public sealed class EntitySet<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly List<TEntity> _entities = new List<TEntity>();

        internal EntitySet(EntityContainer entityContainer)
        {
            this.EntityContainer = entityContainer;
        }

        public EntityContainer EntityContainer { get; }

        // Tracks a loaded entity; where one with the same identity is tracked already, that one
        // stays and is returned.
        internal TEntity Load(TEntity entity)
        {
            object identity = entity.GetIdentity();
            TEntity tracked = this._entities.FirstOrDefault(e => Equals(e.GetIdentity(), identity));
            if (tracked != null)
            {
                return tracked;
            }
            entity.EntityContainer = this.EntityContainer;
            this._entities.Add(entity);
            return entity;
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            return this._entities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
