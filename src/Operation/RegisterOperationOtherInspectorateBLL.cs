using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.DAL.Operation;

namespace IS.DaldeNia.BLL.Operation
{
    /// <summary>
    /// <para>БЛЛ Сводные операции меняющие состояния</para>
    /// </summary>
    public class RegisterOperationOtherInspectorateBLL : BaseBLL<OperationView, RegisterQueryParam>
    {
        public RegisterOperationOtherInspectorateBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {

        }

        /// <summary>
        /// Supplies the source of the default-sorted register; the base class applies paging and
        /// sorting on top of it.
        /// </summary>
        protected override IAbstractGetAllDAO GetAllDAO()
        {
            // The register reads from the other-inspectorate operations view DAO, so rows are
            // listed but never edited through this class.
            return GetDAOFactory().GetDAO<OperationOtherInspectorateViewNewDAO, IAbstractGetAllDAO>();
        }

        /// <summary>
        /// Сортировка по умолчанию, производится в двух случаях
        ///     1 - при вызове метода без параметров сортировки
        ///     2 - при вызове метода с параметрами сортировки, но сортировки передаются пустые (т.е поля не заполнены)
        /// </summary>
        /// <returns></returns>
        protected override SortingValue DefaultSortGetAll()
        {
            // Rows come back oldest operation first when the caller gives no sort or only empty
            // sort fields, so paging stays stable in date order.
            return new SortingValue("OperationDate", OrderType.Asc);
        }
    }
}
