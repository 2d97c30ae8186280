/*
 * Gives CRUD access to platform Operation entities through OperationDAO, and also exposes them as
 * IOperationBLL. One constructor takes only the rights and the unit of work. The other also passes
 * the acting inspector and inspectorate on to the base class.
 */
using IS.DaldeNia.BLL.Operation.Interface;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
    public class OperationBLL : AbstractCRUDBLL<Platform.Core.Data.Operation>, IOperationBLL<Platform.Core.Data.Operation>
    {
        public OperationBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {

        }
        public OperationBLL(System.Collections.Generic.List<UserRights> userRights, UnitOfWorkBase uow, Inspector inspector, Inspectorate inspectorate)
            : base(userRights, uow, inspector, inspectorate)
        {
        }
        public override IAbstractDAO<Platform.Core.Data.Operation> GetCRUDDAO()
        {
            // The factory is asked for OperationDAO by its concrete type alone, with no interface
            // type argument, and the result is returned as the CRUD DAO.
            return GetDAOFactory().GetDAO<OperationDAO>();
        }
    }
}
