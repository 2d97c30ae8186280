using System;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data.Domain.Operation.Views
{
    /// <summary>
    /// An operation with its ECIS export; Inspector_Id and FileName are null until it is exported.
    /// </summary>
    public class EcisExportOperationView : BaseEntity
    {
        public long? OperationType_Id { get; set; }
        public DateTime OperationDate { get; set; }
        public long? Inspector_Id { get; set; }
        public string FileName { get; set; }
    }
}
