using System.Collections.Generic;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.DAL.Operation.Interface
{
    public interface IOperationSpecialDocumentDAO
    {
        /// <summary>
        /// The operation's special documents with their document, block and subtypes loaded.
        /// </summary>
        List<OperationSpecialDocument> GetByOperationId(long operation_Id);
    }

    public interface IPercentDiscountTypeDAO
    {
        IEnumerable<string> Get(long typeOperation, long operationType_Id);
    }
}
