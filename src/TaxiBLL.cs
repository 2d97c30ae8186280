/*
 * Serves the taxi register, filtered by TaxiQueryParam and sorted by certificate end date, newest
 * first, by default. Before a list query the parameter is normalised: archive defaults to false,
 * and date bounds are widened to whole days. Depending on IsFromView, either only the certificate
 * date is widened or the start and end dates are. Get returns taxi views for an inspectorate and
 * period directly from TaxiViewDAO.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Taxi;
using IS.DaldeNia.DAL.Taxi;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Common;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL
{
    public class TaxiBLL : BaseBLL<Taxi, TaxiQueryParam>
    {
        public TaxiBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {
        }
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<TaxiViewNewDAO, IAbstractGetAllDAO>();
        }
        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("EndDateCertificate", OrderType.Desc);
        }
        protected override BaseQueryParam SetDefaultValuesBaseQueryParamForGetAll(BaseQueryParam param)
        {
            // Any other parameter type is rejected with an exception, since the cast below and the
            // taxi-specific fields need TaxiQueryParam.
            if(!(param is TaxiQueryParam))
            {
                throw new Exception("param не является типом TaxiQueryParam.");
            }
            var taxiParam = (TaxiQueryParam)param;
            taxiParam.IsArchive = taxiParam.IsArchive ?? false;
            // Only an explicit false widens the certificate date to the end of its day. Null or
            // true takes the other branch, where a start of 10 May 14:30 becomes 10 May 00:00 and
            // an end date of 12 May becomes the end of 12 May.
            if (taxiParam.IsFromView != null && !taxiParam.IsFromView.Value)
            {
                taxiParam.DateCertificate = taxiParam.DateCertificate.EndOfDay();
            }
            else
            {
                taxiParam.StartDate = taxiParam.StartDate.StartOfDay();
                taxiParam.EndDate = taxiParam.EndDate.EndOfDay();
            }
            return base.SetDefaultValuesBaseQueryParamForGetAll(taxiParam);
        }
        public List<TaxiView> Get(Inspectorate inspectorate, DateTime startDate, DateTime endDate)
        {
            // This path skips the register defaults above, so the dates reach the DAO exactly as
            // passed in.
            return GetDAOFactory().GetDAO<TaxiViewDAO, IAbstractRegisterDAO<TaxiView>>().Get(inspectorate, startDate, endDate);
        }
    }
}
