using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;

namespace IS.DaldeNia.BLL.Operation
{
    public class SubmittedDocumentTypeBLL : AbstractCRUDBLL<SubmittedDocumentType>
    {
        public SubmittedDocumentTypeBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow, new OnlyMainInspectorateValidateRightItem())
        {

        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<SubmittedDocumentTypeDAO, IAbstractGetAllDAO>();
        }

        /// <summary>
        /// Create, update and delete go through the same DAO as the list, so both see the same
        /// table.
        /// </summary>
        public override IAbstractDAO<SubmittedDocumentType> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<SubmittedDocumentTypeDAO, IAbstractDAO<SubmittedDocumentType>>();
        }


        /// <summary>
        /// Сортировка по умолчанию, производится в двух случаях
        ///     1 - при вызове метода без параметров сортировки
        ///     2 - при вызове метода с параметрами сортировки, но сортировки передаются пустые (т.е поля не заполнены)
        /// </summary>
        /// <returns></returns>
        protected override SortingValue DefaultSortGetAll()
        {
            // With no usable sort given, names come back in descending order, not alphabetical.
            return new SortingValue("Name", OrderType.Desc);
        }
    }
}
