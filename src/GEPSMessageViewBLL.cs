/*
 * Serves the read-only register of GEPS message views. The base class runs list queries with
 * RegisterQueryParam filters through the DAO that GetAllDAO returns, and sorts by message date,
 * oldest first, when the caller gives no sort.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL
{
    public class GEPSMessageViewBLL : BaseBLL<GEPSMessageView, RegisterQueryParam>
    {
        protected IAbstractGetAllDAO gEPSMessageDAO;

        public GEPSMessageViewBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            // The web message DAO is requested under IAbstractGetAllDAO, which is the only
            // interface the base class needs for list queries.
            return GetDAOFactory().GetDAO<GEPSMessageWebDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("MessageDate", OrderType.Asc);
        }
    }
}
