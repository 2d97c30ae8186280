/*
 * Supports the ECIS export view of operations. It provides a check of which operation types count
 * as administrative violations, and a save that records export details for a list of operations.
 * EcisExportSave works in its own new unit of work rather than the one given to the constructor.
 * For each operation id it updates an existing export record or creates a new one, then commits
 * once at the end.
 */
using IS.DaldeNia.Core.Data.Consts;
using IS.DaldeNia.Core.Data.Domain.Operation.Views;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
    public class EcisExportOperationViewBLL : BaseBLL<EcisExportOperationView>
    {
        public EcisExportOperationViewBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
        }

        public bool IsAdministrationViolation(long? typeOperation)
        {
            // True only for these three types; a null or any other type gives false.
            return typeOperation == PlatformOperationTypeConsts.ProtocolResolution ||
                   typeOperation == PlatformOperationTypeConsts.AdministrativeAdmonishment ||
                   typeOperation == PlatformOperationTypeConsts.Presentment;
        }

        public void EcisExportSave(List<long> listid, long? inspector_id, string fileName)
        {
            using (UnitOfWork uow = new UnitOfWork(false))
            {
                EcisExportDAO ecisExportDAO = new EcisExportDAO(uow);

                foreach (var operationId in listid)
                {
                    if (ecisExportDAO.FindByOperationId(operationId))
                    {
                        ecisExportDAO.Update(operationId, inspector_id, fileName);
                    }
                    else
                    {
                        ecisExportDAO.Create(operationId, inspector_id, fileName);
                    }
                }
                // SaveChanges is called once, after the loop, so an exception raised for any id
                // skips it for the whole batch.
                uow.SaveChanges();
            }
        }
    }
}
