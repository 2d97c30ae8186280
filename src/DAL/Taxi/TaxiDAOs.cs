/*
 * Two read paths over the taxi permits view: a filtered register and a plain date range for one
 * inspectorate. TaxiViewNewDAO narrows the rows by archive state and then applies either its own
 * certificate cut-off or the base filter. TaxiViewDAO reads one inspectorate's certificates
 * between two dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Taxi;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Taxi
{
    /// <summary>
    /// Taxi permits register: the archive flag is matched; with IsFromView == false the
    /// certificates dated up to DateCertificate are kept, otherwise StartDate..EndDate applies.
    /// </summary>
    public class TaxiViewNewDAO : AbstractDAO<TaxiView>
    {
        public TaxiViewNewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        protected override string RegisterDateField
        {
            get { return "DateCertificate"; }
        }

        protected override IQueryable<TaxiView> Filter(IQueryable<TaxiView> query, BaseQueryParam param)
        {
            // Throws InvalidCastException when a plain BaseQueryParam is passed.
            var taxiParam = (TaxiQueryParam)param;
            if (taxiParam.IsArchive.HasValue)
            {
                query = query.Where(x => x.IsArchive == taxiParam.IsArchive.Value);
            }
            // Compared with false, so a null IsFromView takes the base path just as true does.
            if (taxiParam.IsFromView == false)
            {
                // This path returns without calling base.Filter, so the base conditions, the
                // register date range among them, are not applied. Rows with a null
                // DateCertificate fail the comparison and drop out.
                return taxiParam.DateCertificate.HasValue ? query.Where(x => x.DateCertificate <= taxiParam.DateCertificate) : query;
            }
            return base.Filter(query, param);
        }
    }

    public class TaxiViewDAO : AbstractDAO<TaxiView>, IAbstractRegisterDAO<TaxiView>
    {
        public TaxiViewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public List<TaxiView> Get(Inspectorate inspectorate, DateTime startDate, DateTime endDate)
        {
            // Both bounds are inclusive, and inspectorate must not be null. An endDate at midnight
            // leaves out later times on that day.
            return Set.Where(x => x.Inspectorate_Id == inspectorate.Id && x.DateCertificate >= startDate && x.DateCertificate <= endDate)
                .OrderBy(x => x.Id).ToList();
        }
    }
}
