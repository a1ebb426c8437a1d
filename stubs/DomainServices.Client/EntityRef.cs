// Stands in for WCF RIA Services' EntityRef: the entity on the one side of an association.
using System.Linq;

namespace System.ServiceModel.DomainServices.Client
{
    public sealed class EntityRef<TEntity> where TEntity : Entity
    {
        private readonly Entity _parent;
        private readonly Func<TEntity, bool> _filter;
        private TEntity _entity;
        private bool _assigned;

        public EntityRef(Entity parent, string memberName, Func<TEntity, bool> entityPredicate)
        {
            this._parent = parent;
            this._filter = entityPredicate;
        }

        // The entity that was set; until then the first one of the parent's context that the
        // filter passes.
        public TEntity Entity
        {
            get
            {
                if (this._assigned || this._parent.EntityContainer == null)
                {
                    return this._entity;
                }
                return this._parent.EntityContainer.GetEntitySet<TEntity>().FirstOrDefault(this._filter);
            }
            set
            {
                this._entity = value;
                this._assigned = true;
            }
        }
    }
}
