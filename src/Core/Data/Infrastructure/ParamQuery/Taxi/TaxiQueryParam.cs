/*
 * Taxi register filter for TaxiViewNewDAO: a null IsArchive matches any row, and only an
 * IsFromView of false uses DateCertificate.
 */
using System;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Core.Data.Infrastructure.ParamQuery.Taxi
{
    public class TaxiQueryParam : RegisterQueryParam
    {
        public bool? IsArchive { get; set; }
        public bool? IsFromView { get; set; }
        public DateTime? DateCertificate { get; set; }
    }
}
