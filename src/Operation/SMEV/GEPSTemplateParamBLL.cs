/*
 * Business-layer access to GEPS template parameters. General listing goes through the platform
 * base class via GetAllDAO. GetParams asks the same DAO type, viewed as IGEPSTemplateParamDAO, for
 * the parameters of one template.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.DAL.SMEV.GEPS.Interface;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Operation.SMEV
{
    public class GEPSTemplateParamBLL : BaseBLL<GEPSTemplateParam>
    {
        public GEPSTemplateParamBLL(List<UserRights> userRights, UnitOfWorkBase uow)
            : base(userRights, uow)
        {

        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<GEPSTemplateParamDAO, IAbstractGetAllDAO>();
        }

        /// <summary>
        /// Gets the DAO from the factory on each call and returns its list as is.
        /// </summary>
        public List<GEPSTemplateParam> GetParams(long template_Id)
        {
            return GetDAOFactory().GetDAO<GEPSTemplateParamDAO, IGEPSTemplateParamDAO>().GetParams(template_Id);
        }
    }
}
