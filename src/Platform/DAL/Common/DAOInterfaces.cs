using System;
using System.Collections;
using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// One page of a listing, the count of all rows that the filters keep, and the asked sums by
    /// field.
    /// </summary>
    public class GetAllResult
    {
        public IList Rows { get; set; }
        public int Total { get; set; }
        public Dictionary<string, object> Sums { get; } = new Dictionary<string, object>();
    }

    public interface IAbstractGetAllDAO
    {
        GetAllResult GetAll(BaseQueryParam param, List<SummaryQueryParam> sums);
    }

    public interface IAbstractDAO<T> : IAbstractGetAllDAO
    {
        T GetById(long id);
        void Create(T item);
        void Update(T item);
        void Delete(long id);
    }

    public interface IAbstractRegisterDAO<T>
    {
        List<T> Get(Inspectorate inspectorate, DateTime startDate, DateTime endDate);
    }
}
