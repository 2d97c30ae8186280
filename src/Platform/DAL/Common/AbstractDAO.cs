/*
 * Generic data access over one EF Core entity set, reached through a unit of work's context.
 * GetAll builds one no-tracking query and passes it through the overridable Filter. It counts and
 * sums over the filtered rows, then sorts and pages only the rows it returns, so Total and Sums
 * cover every match and not just the page. Create, Update and Delete only change the context, and
 * nothing is written until the unit of work's SaveChanges.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// EF Core DAO of T: CRUD, and a listing sorted and summed by field paths given as text.
    /// </summary>
    public class AbstractDAO<T> : IAbstractDAO<T> where T : BaseEntity
    {
        protected UnitOfWorkBase uow;

        public AbstractDAO(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        protected DbSet<T> Set
        {
            get { return uow.Context.Set<T>(); }
        }

        /// <summary>
        /// The date column that a register param's StartDate..EndDate applies to; none by default.
        /// </summary>
        protected virtual string RegisterDateField
        {
            get { return null; }
        }

        protected virtual IQueryable<T> Filter(IQueryable<T> query, BaseQueryParam param)
        {
            var register = param as RegisterQueryParam;
            // A plain BaseQueryParam, or a subclass that does not override RegisterDateField,
            // passes through unfiltered.
            if (register != null && RegisterDateField != null)
            {
                if (register.StartDate.HasValue)
                {
                    // The field name is spliced into a Dynamic LINQ expression and the date is
                    // passed as @0. Both bounds are inclusive, so a StartDate equal to EndDate
                    // keeps the rows at exactly that moment.
                    query = query.Where(RegisterDateField + " >= @0", register.StartDate.Value);
                }
                if (register.EndDate.HasValue)
                {
                    query = query.Where(RegisterDateField + " <= @0", register.EndDate.Value);
                }
            }
            return query;
        }

        public GetAllResult GetAll(BaseQueryParam param, List<SummaryQueryParam> sums)
        {
            var query = Filter(Set.AsNoTracking(), param);
            // The count is taken before sorting and paging: with 5 matches, Skip 1 and Take 1,
            // Total is still 5.
            var result = new GetAllResult { Total = query.Count() };
            foreach (var sum in sums)
            {
                // Each field path is projected and summed over the filtered, unpaged rows; a field
                // asked for twice overwrites its first entry.
                result.Sums[sum.Field] = query.Select(sum.Field).Sum();
            }
            // Sorts is read here, so it must be non-null. Sorts with an empty field are dropped:
            // Name asc plus Date desc gives "Name, Date desc".
            var ordering = string.Join(", ", param.Sorts.Where(x => !string.IsNullOrEmpty(x.Field))
                .Select(x => x.Field + (x.OrderType == OrderType.Desc ? " desc" : "")));
            // With no usable sort, rows come back in whatever order the database returns.
            if (ordering.Length > 0)
            {
                query = query.OrderBy(ordering);
            }
            if (param.Skip.HasValue)
            {
                query = query.Skip(param.Skip.Value);
            }
            if (param.Take.HasValue)
            {
                query = query.Take(param.Take.Value);
            }
            result.Rows = query.ToList();
            return result;
        }

        public T GetById(long id)
        {
            return Set.Find(id);
        }

        public void Create(T item)
        {
            Set.Add(item);
        }

        /// <summary>
        /// Copies the stored values of the item onto the stored row of its Id.
        /// </summary>
        public void Update(T item)
        {
            uow.Context.Entry(Set.Find(item.Id)).CurrentValues.SetValues(item);
        }

        public void Delete(long id)
        {
            Set.Remove(Set.Find(id));
        }
    }
}
