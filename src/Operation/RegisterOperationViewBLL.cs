/*
 * Serves the register of operation views, filtered by RegisterQueryParam and read through
 * OperationViewNewDAO, with ascending operation date as the default sort. The constructor
 * registers sums over the Price, RestWeb and Paid fields with the base class.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
    public class RegisterOperationViewBLL : BaseBLL<OperationView, RegisterQueryParam>
    {
        public RegisterOperationViewBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
            // The fields are named by strings, so renaming any of these OperationView properties
            // needs the same change here.
            AddFieldsForSum(new List<SummaryQueryParam>
            {
                new SummaryQueryParam("Price", SummaryType.Sum),
                new SummaryQueryParam("RestWeb", SummaryType.Sum),
                new SummaryQueryParam("Paid", SummaryType.Sum)
            });
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<OperationViewNewDAO, IAbstractGetAllDAO>();
        }
        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("OperationDate", OrderType.Asc);
        }
    }
}
