// Stands in for WCF RIA Services' EntityCollection: the entities on the many side of an association.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace System.ServiceModel.DomainServices.Client
{
    public sealed class EntityCollection<TEntity> : IEnumerable<TEntity> where TEntity : Entity
    {
        private readonly Entity _parent;
        private readonly Func<TEntity, bool> _filter;
        private readonly Action<TEntity> _attach;
        private readonly Action<TEntity> _detach;
        private readonly List<TEntity> _added = new List<TEntity>();

        public EntityCollection(Entity parent, string memberName, Func<TEntity, bool> entityPredicate, Action<TEntity> attachAction, Action<TEntity> detachAction)
        {
            this._parent = parent;
            this._filter = entityPredicate;
            this._attach = attachAction;
            this._detach = detachAction;
        }

        // The attach and detach actions call back into Add and Remove; the entity is already
        // in or out by then, so that second call does nothing.
        public void Add(TEntity entity)
        {
            if (!this.Contains(entity))
            {
                this._added.Add(entity);
                this._attach(entity);
            }
        }

        public void Remove(TEntity entity)
        {
            if (this.Contains(entity))
            {
                this._added.Remove(entity);
                this._detach(entity);
            }
        }

        public IEnumerator<TEntity> GetEnumerator()
        {
            IEnumerable<TEntity> tracked = this._parent.EntityContainer == null
                ? Enumerable.Empty<TEntity>()
                : this._parent.EntityContainer.GetEntitySet<TEntity>().Where(this._filter);
            return this._added.Union(tracked).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
