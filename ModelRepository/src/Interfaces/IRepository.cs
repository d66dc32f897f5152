/*
 * Base repository contract for lookup by key, save and delete, limited to Entity Framework
 * EntityObject types.
 */
using System.Data.Objects.DataClasses;

namespace Model.Repository.Interfaces
{
    public interface IRepository<TEntity, in TKey> where TEntity : EntityObject
    {
        TEntity Get(TKey id);
        void Save(TEntity entity);
        void Delete(TEntity entity);
    }
}
