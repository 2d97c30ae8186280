/*
 * Entity and view classes of the domain, each keyed by the Id of BaseEntity. The stored types are
 * registered as tables in DaldeNiaContext. OperationView, TaxiView and PersonView are filled by
 * SQL queries over the Operation, Taxi and Person tables, so their properties must match those
 * columns. Foreign keys are plain long properties whose names end in _Id.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.Core.Data
{
    /// <summary>
    /// Registered as a table in the context; MessageDate is the register date field of
    /// GEPSMessageWebDAO.
    /// </summary>
    public class GEPSMessageView : BaseEntity
    {
        public DateTime MessageDate { get; set; }
    }

    public class GEPSTemplate : BaseEntity
    {
        public string Mnemonic { get; set; }
        public string TemplateText { get; set; }
        /// <summary>
        /// The template's parameters as "[Name], [Name]", built on reading; not stored.
        /// </summary>
        [NotMapped]
        public string ParamString { get; set; }
    }

    public class GEPSTemplateParam : BaseEntity
    {
        /// <summary>
        /// Links the parameter to its GEPSTemplate; GEPSTemplateParamDAO.GetParams reads a
        /// template's parameters in Id order.
        /// </summary>
        public long Template_Id { get; set; }
        public string ParamName { get; set; }
    }

    public class OperationType : BaseEntity
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// A discount percent, as text, for an operation type within another operation type.
    /// </summary>
    public class PercentDiscountType : BaseEntity
    {
        public long OperationType_Id { get; set; }
        /// <summary>
        /// The ForeignKey attribute ties the navigation to OperationType_Id; EF's naming convention
        /// would not match the underscored name.
        /// </summary>
        [ForeignKey("OperationType_Id")]
        public OperationType OperationType { get; set; }
        /// <summary>
        /// PercentDiscountTypeDAO.Get matches this value together with OperationType_Id, and the
        /// pair selects the percents.
        /// </summary>
        public long TypeOperation { get; set; }
        public string Percent { get; set; }
    }

    public class SubmittedDocumentType : BaseEntity
    {
        public string Name { get; set; }
    }

    public class SmsMessage : BaseEntity
    {
        public DateTime MessageDate { get; set; }
        public string Phone { get; set; }
        public string Text { get; set; }
        public int Status { get; set; }
    }

    public class Person : BaseEntity
    {
        public string Name { get; set; }
        public string Phone { get; set; }
    }

    public class PersonView : BaseEntity
    {
        public string Name { get; set; }
        public string Phone { get; set; }
    }

    public class Taxi : BaseEntity
    {
        public DateTime? DateCertificate { get; set; }
        public DateTime? EndDateCertificate { get; set; }
        public bool IsArchive { get; set; }
        public long? Inspectorate_Id { get; set; }
    }

    public class TaxiView : BaseEntity
    {
        /// <summary>
        /// Register date field of TaxiViewNewDAO and the range field of TaxiViewDAO.Get; null dates
        /// fail both comparisons.
        /// </summary>
        public DateTime? DateCertificate { get; set; }
        public DateTime? EndDateCertificate { get; set; }
        public bool IsArchive { get; set; }
        public long? Inspectorate_Id { get; set; }
    }

    public class CarView : BaseEntity
    {
        public long Person_Id { get; set; }
        public string GrzSerieNumber { get; set; }
        /// <summary>
        /// CarViewWebDAO treats a non-null ConstraintTypeName as a vehicle with a constraint.
        /// </summary>
        public string ConstraintTypeName { get; set; }
        public DateTime? ConstraintDate { get; set; }
    }

    public class OperationView : BaseEntity
    {
        public DateTime OperationDate { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// Not stored: the OperationView query computes it as Price minus Paid. For example, Price
        /// 1000 and Paid 300 give 700.
        /// </summary>
        public decimal RestWeb { get; set; }
        public decimal Paid { get; set; }
        public long? Inspectorate_Id { get; set; }
    }

    /// <summary>
    /// The export of an operation to ECIS: who exported it and in which file.
    /// </summary>
    public class EcisExport : BaseEntity
    {
        public long Operation_Id { get; set; }
        /// <summary>
        /// Nullable; EcisExportDAO.Create and Update accept null for it.
        /// </summary>
        public long? Inspector_Id { get; set; }
        public string FileName { get; set; }
    }
}
