using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.Platform.BLL
{
    /// <summary>
    /// Listing of T: the defaults are put into the query param, then the listing DAO returns the
    /// page, the total count and the sums.
    /// </summary>
    public class BaseBLL<T, TQueryParam> where T : BaseEntity where TQueryParam : BaseQueryParam
    {
        protected List<UserRights> _userRights;
        protected UnitOfWorkBase uow;
        private readonly List<SummaryQueryParam> fieldsForSum = new List<SummaryQueryParam>();

        public BaseBLL(List<UserRights> userRights, UnitOfWorkBase uow)
        {
            _userRights = userRights;
            this.uow = uow;
        }

        protected DAOFactory GetDAOFactory()
        {
            return new DAOFactory(uow);
        }

        protected virtual IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<AbstractDAO<T>, IAbstractGetAllDAO>();
        }

        protected virtual SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Id", OrderType.Asc);
        }

        /// <summary>
        /// The default sort is used when the caller gives no sort or only empty sort fields.
        /// </summary>
        protected virtual BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            if (param.Sorts == null || param.Sorts.All(x => string.IsNullOrEmpty(x.Field)))
            {
                param.Sorts = new List<SortingValue> { DefaultSortGetAll() };
            }
            return param;
        }

        protected void AddFieldsForSum(List<SummaryQueryParam> fields)
        {
            fieldsForSum.AddRange(fields);
        }

        public GetAllResult GetAll(TQueryParam param)
        {
            return GetAllDAO().GetAll(SetDefaultValuesBaseQueryParamForGetAll(param), fieldsForSum);
        }
    }

    public class BaseBLL<T> : BaseBLL<T, BaseQueryParam> where T : BaseEntity
    {
        public BaseBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
        }
    }
}
