/*
 * Parameter objects for listing calls: BaseQueryParam carries sorts and optional paging,
 * RegisterQueryParam adds a date range and an inspectorate id, and SummaryQueryParam names one
 * field to aggregate with its kind.
 */
using System;
using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data.Enum;

namespace IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery
{
    /// <summary>
    /// Sorts and paging of a listing; Skip and Take are not applied when null.
    /// </summary>
    public class BaseQueryParam
    {
        public List<SortingValue> Sorts { get; set; }
        public int? Skip { get; set; }
        public int? Take { get; set; }
    }

    public class RegisterQueryParam : BaseQueryParam
    {
        /// <summary>
        /// In AbstractDAO.Filter both bounds are inclusive, and each one applies only when it is
        /// set.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public long? Inspectorate_Id { get; set; }
    }

    public class SummaryQueryParam
    {
        public SummaryQueryParam(string field, SummaryType summaryType)
        {
            Field = field;
            SummaryType = summaryType;
        }

        public string Field { get; set; }
        public SummaryType SummaryType { get; set; }
    }
}
