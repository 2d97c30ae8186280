/*
 * Provides CRUD for special documents attached to operations, and finds the subtype of an
 * operation's GRZ document. GetSubtypeGRZByOperation looks through the operation's own documents
 * first and falls back to the parent operation's documents. It then prefers the block's subtype
 * and otherwise uses the internal subtype.
 */
using IS.DaldeNia.DAL.Operation;
using IS.DaldeNia.DAL.Operation.Interface;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Consts;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System.Collections.Generic;
using System.Linq;

namespace IS.DaldeNia.BLL.Operation
{
    public class OperationSpecialDocumentBLL : AbstractCRUDBLL<OperationSpecialDocument>
    {
        protected IOperationSpecialDocumentDAO operationSpecialDocumentDAO;
        protected IOperationSpecialDocumentDAO OperationSpecialDocumentDAO
        {
            get
            {
                // The DAO is created on first use by casting the CRUD DAO, so GetCRUDDAO must
                // return an object that implements IOperationSpecialDocumentDAO or the cast
                // throws.
                if (operationSpecialDocumentDAO == null)
                {
                    operationSpecialDocumentDAO = (IOperationSpecialDocumentDAO)GetCRUDDAO();
                }
                return operationSpecialDocumentDAO;
            }
        }
        public OperationSpecialDocumentBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
        }

        public override IAbstractDAO<OperationSpecialDocument> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<OperationSpecialDocumentDAO, IAbstractDAO<OperationSpecialDocument>>();
        }

        public string GetSubtypeGRZByOperation(long id, long? parent_Id)
        {
            var specDocs = OperationSpecialDocumentDAO.GetByOperationId(id);
            // When several GRZ documents exist, the first in the order returned by the DAO is
            // used.
            OperationSpecialDocument grz = specDocs.Where(x => x.SpecialDocumentType_Id == PlatformSpecialDocumentTypeConsts.Grz).FirstOrDefault();
            //если ГРЗ не найден и есть обращение
            if (grz == null && parent_Id.HasValue)
            {
                var parentSpecDocs = OperationSpecialDocumentDAO.GetByOperationId(parent_Id.Value);
                grz = parentSpecDocs.Where(x => x.SpecialDocumentType_Id == PlatformSpecialDocumentTypeConsts.Grz).FirstOrDefault();
            }
            // If no GRZ is found in either the operation or its parent, grz is null and the method
            // returns null. When Subtype is set, its SubtypeType is returned; otherwise the
            // internal subtype's value is returned, which may itself be null.
            if (grz?.SpecialDocument.SpecialDocumentBlock.Subtype == null)
            {
                return grz?.SpecialDocument.SpecialDocumentBlock.InternalSubtype?.SubtypeType;
            }
            return grz?.SpecialDocument.SpecialDocumentBlock.Subtype.SubtypeType;
        }
    }
}
