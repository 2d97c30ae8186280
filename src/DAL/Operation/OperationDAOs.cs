/*
 * Data access for operations and related tables, each class built on AbstractDAO over the unit of
 * work's context. Most classes add a single query. EcisExportDAO records an operation's export
 * through separate find, create and update calls. The two OperationView DAOs differ only in
 * whether the register keeps or drops the param's inspectorate.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Operation.Interface;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.DAL.Operation
{
    public class OperationDAO : AbstractDAO<Platform.Core.Data.Operation>
    {
        public OperationDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }

    public class EcisExportDAO : AbstractDAO<EcisExport>
    {
        public EcisExportDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// Checks only whether an export exists, which tells whether Create or Update applies.
        /// </summary>
        public bool FindByOperationId(long operation_Id)
        {
            return Set.Any(x => x.Operation_Id == operation_Id);
        }

        public void Create(long operation_Id, long? inspector_Id, string fileName)
        {
            Create(new EcisExport { Operation_Id = operation_Id, Inspector_Id = inspector_Id, FileName = fileName });
        }

        public void Update(long operation_Id, long? inspector_Id, string fileName)
        {
            // First throws when the operation has no export row, so FindByOperationId must return
            // true before this is called. When there are several rows, only the first one found is
            // changed.
            var export = Set.First(x => x.Operation_Id == operation_Id);
            export.Inspector_Id = inspector_Id;
            export.FileName = fileName;
        }
    }

    public class OperationSpecialDocumentDAO : AbstractDAO<OperationSpecialDocument>, IOperationSpecialDocumentDAO
    {
        public OperationSpecialDocumentDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public List<OperationSpecialDocument> GetByOperationId(long operation_Id)
        {
            // Both Include paths load SpecialDocument and its block. Either subtype stays null
            // when its nullable Id is null.
            return Set.Where(x => x.Operation_Id == operation_Id)
                .Include(x => x.SpecialDocument.SpecialDocumentBlock.Subtype)
                .Include(x => x.SpecialDocument.SpecialDocumentBlock.InternalSubtype)
                .ToList();
        }
    }

    public class PercentDiscountTypeDAO : AbstractDAO<PercentDiscountType>, IPercentDiscountTypeDAO
    {
        public PercentDiscountTypeDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public IEnumerable<string> Get(long typeOperation, long operationType_Id)
        {
            // ToList runs the query at once; the list is empty when no row matches the pair.
            return Set.Where(x => x.TypeOperation == typeOperation && x.OperationType_Id == operationType_Id)
                .Select(x => x.Percent).ToList();
        }
    }

    public class SubmittedDocumentTypeDAO : AbstractDAO<SubmittedDocumentType>
    {
        public SubmittedDocumentTypeDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }

    /// <summary>
    /// Operations register of the param's inspectorate, when it is given.
    /// </summary>
    public class OperationViewNewDAO : AbstractDAO<OperationView>
    {
        public OperationViewNewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// Name of the date property the base register filter uses for this view.
        /// </summary>
        protected override string RegisterDateField
        {
            get { return "OperationDate"; }
        }

        protected override IQueryable<OperationView> Filter(IQueryable<OperationView> query, BaseQueryParam param)
        {
            // The cast throws InvalidCastException unless the param is a RegisterQueryParam.
            var inspectorate_Id = ((RegisterQueryParam)param).Inspectorate_Id;
            query = base.Filter(query, param);
            // Without an inspectorate Id, every inspectorate is kept. Subclasses override
            // ByInspectorate to change the condition, not whether it applies.
            return inspectorate_Id.HasValue ? ByInspectorate(query, inspectorate_Id.Value) : query;
        }

        protected virtual IQueryable<OperationView> ByInspectorate(IQueryable<OperationView> query, long inspectorate_Id)
        {
            return query.Where(x => x.Inspectorate_Id == inspectorate_Id);
        }
    }

    /// <summary>
    /// Operations register of every inspectorate but the param's one.
    /// </summary>
    public class OperationOtherInspectorateViewNewDAO : OperationViewNewDAO
    {
        public OperationOtherInspectorateViewNewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        protected override IQueryable<OperationView> ByInspectorate(IQueryable<OperationView> query, long inspectorate_Id)
        {
            // The condition is inverted: the param's inspectorate is the one left out.
            return query.Where(x => x.Inspectorate_Id != inspectorate_Id);
        }
    }
}
