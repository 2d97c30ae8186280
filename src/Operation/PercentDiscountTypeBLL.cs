/*
 * Manages percent discount types with CRUD restricted by OnlyMainInspectorateValidateRightItem.
 * Lists default to ascending order by the name of the related operation type. The same
 * PercentDiscountTypeDAO serves listing, CRUD and the discount lookup, and is obtained from the
 * factory each time under a different interface.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.DAL.Operation.Interface;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
    public class PercentDiscountTypeBLL : AbstractCRUDBLL<PercentDiscountType>
    {
        public PercentDiscountTypeBLL(List<UserRights> userRights, UnitOfWorkBase uow):
            base(userRights, uow, new OnlyMainInspectorateValidateRightItem())
        {

        }
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<PercentDiscountTypeDAO, IAbstractGetAllDAO>();
        }
        public override IAbstractDAO<PercentDiscountType> GetCRUDDAO()
        {
            return GetDAOFactory()
                .GetDAO<PercentDiscountTypeDAO, IAbstractDAO<PercentDiscountType>>();
        }
        protected override SortingValue DefaultSortGetAll()
        {
            // The sort key is a nested property path, so it depends on the DAO being able to order
            // by the operation type's name.
            return new SortingValue("OperationType.Name", OrderType.Asc);
        }

        public IEnumerable<string> GetDiscountByOperation(long operationType, long operationtypeId)
        {
            var dao = GetDAOFactory().GetDAO<PercentDiscountTypeDAO, IPercentDiscountTypeDAO>();
            // Returns whatever strings the DAO's Get yields for the two ids; this method adds no
            // filtering or rights check of its own.
            return dao.Get(operationType, operationtypeId);
        }
    }
}
