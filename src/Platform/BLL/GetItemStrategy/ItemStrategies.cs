using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL.GetItemStrategy
{
    /// <summary>
    /// How a BLL reads one item for an action.
    /// </summary>
    public abstract class ItemStrategy<T> where T : BaseEntity
    {
        protected IAbstractDAO<T> dao;
        protected UnitOfWorkBase uow;

        protected ItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            this.dao = dao;
            this.uow = uow;
        }

        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }

        public abstract T GetItem(T item);
    }

    /// <summary>
    /// The stored item with the Id of the given one.
    /// </summary>
    public class SelectItemStrategy<T> : ItemStrategy<T> where T : BaseEntity
    {
        public SelectItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        public override T GetItem(T item)
        {
            return dao.GetById(item.Id);
        }
    }

    /// <summary>
    /// The stored item, prepared for the edit form by CreateItem.
    /// </summary>
    public class EditItemStrategy<T> : ItemStrategy<T> where T : BaseEntity
    {
        public EditItemStrategy(IAbstractDAO<T> dao, UnitOfWorkBase uow) : base(dao, uow)
        {
        }

        public override T GetItem(T item)
        {
            return CreateItem(item);
        }

        protected virtual T CreateItem(T item)
        {
            return dao.GetById(item.Id);
        }
    }

    /// <summary>
    /// The strategy of each action: View selects, Edit creates the edit item; a BLL may replace
    /// either.
    /// </summary>
    public class ItemStrategyFactory<T> where T : BaseEntity
    {
        private readonly Dictionary<ExecuteType, ItemStrategy<T>> strategies = new Dictionary<ExecuteType, ItemStrategy<T>>();

        public ItemStrategyFactory(IAbstractDAO<T> dao, UnitOfWorkBase uow)
        {
            strategies[ExecuteType.View] = new SelectItemStrategy<T>(dao, uow);
            strategies[ExecuteType.Edit] = new EditItemStrategy<T>(dao, uow);
        }

        public void ReplaceStrategy(ExecuteType executeType, ItemStrategy<T> strategy)
        {
            strategies[executeType] = strategy;
        }

        public ItemStrategy<T> GetStrategy(ExecuteType executeType)
        {
            return strategies[executeType];
        }
    }
}
