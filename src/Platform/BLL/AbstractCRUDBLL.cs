/*
 * Base for BLLs that change one entity type: a subclass supplies the DAO, and this class builds
 * reads, saves and deletes on it. A save runs the rights check, then GetNewItemWithMapping, then
 * Create or Update, then one SaveChanges on the shared unit of work. When a step fails, the chain
 * stops and that step's result is returned. Reads of a single item go through an
 * ItemStrategyFactory that is made once per BLL from the same DAO.
 */
using System.Collections.Generic;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Platform.BLL.Infrastructure;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// Reading, saving and deleting of T through its CRUD DAO; changes are checked against the
    /// rights item when one is given.
    /// </summary>
    public abstract class AbstractCRUDBLL<T> : BaseBLL<T> where T : BaseEntity
    {
        /// <summary>
        /// Null means no check, and CheckRight then allows every action.
        /// </summary>
        protected IValidateRightItem validateRightItem;
        /// <summary>
        /// Null unless the constructor that takes an inspector and an inspectorate is used.
        /// </summary>
        protected Inspector inspector;
        protected Inspectorate inspectorate;
        /// <summary>
        /// Created on first use by GetItemStrategyFactory and kept, so strategies replaced on it
        /// stay in place for the BLL's lifetime.
        /// </summary>
        private ItemStrategyFactory<T> itemStrategyFactory;

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
        }

        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, IValidateRightItem validateRightItem) : base(userRights, uow)
        {
            this.validateRightItem = validateRightItem;
        }

        /// <summary>
        /// This overload leaves validateRightItem null, so changes are not checked.
        /// </summary>
        protected AbstractCRUDBLL(List<UserRights> userRights, UnitOfWorkBase uow, Inspector inspector, Inspectorate inspectorate) : base(userRights, uow)
        {
            this.inspector = inspector;
            this.inspectorate = inspectorate;
        }

        public abstract IAbstractDAO<T> GetCRUDDAO();

        /// <summary>
        /// Listing uses the CRUD DAO too, so GetAll and SaveItem work on the same table.
        /// </summary>
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetCRUDDAO();
        }

        protected ItemStrategyFactory<T> GetItemStrategyFactory()
        {
            // ??= builds the factory once; GetCRUDDAO must already work the first time this runs.
            return itemStrategyFactory ??= new ItemStrategyFactory<T>(GetCRUDDAO(), uow);
        }

        /// <summary>
        /// The item to store: a new item as given, or the edited values for the stored item of
        /// that Id.
        /// </summary>
        protected virtual PrepareItemResult<T> GetNewItemWithMapping(T jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            // The default passes the item through unchanged. An override can set IsSuccessPrepare
            // to false and add errors to stop the save.
            return new PrepareItemResult<T> { Item = jsonItem, IsSuccessPrepare = true };
        }

        public T GetById(long id)
        {
            return GetCRUDDAO().GetById(id);
        }

        public T GetItem(T item, ExecuteType executeType)
        {
            // By default only View and Edit have strategies. Create or Delete throws
            // KeyNotFoundException unless a strategy was added through ReplaceStrategy.
            return GetItemStrategyFactory().GetStrategy(executeType).GetItem(item);
        }

        /// <summary>
        /// Creates or edits the item and saves; nothing is stored when the rights or the mapping
        /// refuse it, and the result carries the errors.
        /// </summary>
        public PrepareItemResult<T> SaveItem(T item, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            // Rights come first. When they are refused, the mapping is not called and the result
            // holds only the rights error.
            var result = CheckRight(executeType);
            if (result.IsSuccessPrepare)
            {
                // The mapping result replaces the rights result, so its errors are the only ones
                // returned on this path.
                result = GetNewItemWithMapping(item, executeType, queryParamDeserialize);
            }
            if (result.IsSuccessPrepare)
            {
                // Every type other than Create, View and Delete included, goes to Update.
                if (executeType == ExecuteType.Create)
                {
                    GetCRUDDAO().Create(result.Item);
                }
                else
                {
                    GetCRUDDAO().Update(result.Item);
                }
                // One SaveChanges per call. Exceptions from the DAO or SaveChanges are not caught,
                // so they reach the caller instead of the errors list.
                uow.SaveChanges();
            }
            return result;
        }

        public PrepareItemResult<T> Delete(long id)
        {
            var result = CheckRight(ExecuteType.Delete);
            if (result.IsSuccessPrepare)
            {
                // Item stays null in the returned result; only the rights check can refuse a
                // delete.
                GetCRUDDAO().Delete(id);
                uow.SaveChanges();
            }
            return result;
        }

        private PrepareItemResult<T> CheckRight(ExecuteType executeType)
        {
            // For example, a rights item that accepts changes only from the main inspectorate
            // returns false for Edit when no right's inspectorate is main, and the error below is
            // added.
            var result = new PrepareItemResult<T> { IsSuccessPrepare = validateRightItem == null || validateRightItem.Validate(_userRights, executeType) };
            if (!result.IsSuccessPrepare)
            {
                result.AddError("Недостаточно прав для изменения записи.");
            }
            return result;
        }
    }
}
