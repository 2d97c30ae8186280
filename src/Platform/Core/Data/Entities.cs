/*
 * Shared platform entities: the Id base, the user's rights, inspectors and inspectorates,
 * operations with their options and special documents, and the sort description of listings.
 * Special documents form a chain from the operation link through the document and its block to up
 * to two subtypes. ForeignKey attributes tie each link to its _Id property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;

namespace IS.DaldeNia.Platform.Core.Data
{
    /// <summary>
    /// Base of every stored entity and view row.
    /// </summary>
    public class BaseEntity
    {
        /// <summary>
        /// Zero until stored; by EF convention the database assigns it on insert.
        /// </summary>
        public long Id { get; set; }
    }

    /// <summary>
    /// A right of the current user, handed in by the caller; it is held in one inspectorate.
    /// </summary>
    public class UserRights
    {
        /// <summary>
        /// May be null; OnlyMainInspectorateValidateRightItem skips rights whose inspectorate is
        /// null.
        /// </summary>
        public Inspectorate Inspectorate { get; set; }
    }

    public class Inspector : BaseEntity
    {
        public long? Inspectorate_Id { get; set; }
    }

    public class Inspectorate : BaseEntity
    {
        /// <summary>
        /// Users who hold a right in a main inspectorate may change items guarded by
        /// OnlyMainInspectorateValidateRightItem.
        /// </summary>
        public bool IsMain { get; set; }
    }

    public class Operation : BaseEntity
    {
        public long? Parent_Id { get; set; }
        public long? OperationType_Id { get; set; }
        public DateTime OperationDate { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// OperationView subtracts Paid from Price to get RestWeb.
        /// </summary>
        public decimal Paid { get; set; }
        public long? Inspectorate_Id { get; set; }
    }

    public class Option : BaseEntity
    {
        /// <summary>
        /// A null value never matches OptionDAO.Get, which takes a non-null Id.
        /// </summary>
        public long? Inspectorate_Id { get; set; }
        public long OptionType_Id { get; set; }
        public string ValueData { get; set; }
    }

    public class OperationSpecialDocument : BaseEntity
    {
        public long Operation_Id { get; set; }
        public long SpecialDocumentType_Id { get; set; }
        public long SpecialDocument_Id { get; set; }
        [ForeignKey("SpecialDocument_Id")]
        public SpecialDocument SpecialDocument { get; set; }
    }

    public class SpecialDocument : BaseEntity
    {
        public long SpecialDocumentBlock_Id { get; set; }
        [ForeignKey("SpecialDocumentBlock_Id")]
        public SpecialDocumentBlock SpecialDocumentBlock { get; set; }
    }

    public class SpecialDocumentBlock : BaseEntity
    {
        /// <summary>
        /// Both subtype links are optional and point at the same subtype type.
        /// </summary>
        public long? Subtype_Id { get; set; }
        [ForeignKey("Subtype_Id")]
        public SpecialDocumentSubtype Subtype { get; set; }
        public long? InternalSubtype_Id { get; set; }
        [ForeignKey("InternalSubtype_Id")]
        public SpecialDocumentSubtype InternalSubtype { get; set; }
    }

    public class SpecialDocumentSubtype : BaseEntity
    {
        public string SubtypeType { get; set; }
    }

    /// <summary>
    /// One sort of a listing: a field path such as "OperationType.Name" and its direction.
    /// </summary>
    public class SortingValue
    {
        public SortingValue(string field, OrderType orderType)
        {
            Field = field;
            OrderType = orderType;
        }

        /// <summary>
        /// A null or empty Field counts as no sort in BaseBLL; when every field is empty, the
        /// listing is sorted by Id ascending.
        /// </summary>
        public string Field { get; set; }
        public OrderType OrderType { get; set; }
    }
}
