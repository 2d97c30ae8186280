/*
 * When a GEPS template is read, takes the base strategy's result and adds ParamString. ParamString
 * lists the template's parameter names in brackets, loaded through the parameter DAO by the id of
 * the requested item.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.DAL.SMEV.GEPS.Interface;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Platform.DAL.Common;
using IS.DaldeNia.Platform.Core.Data;

namespace IS.DaldeNia.BLL.Operation.SMEV.Strategy
{
    public class GEPSTemplateSelectItemStrategy : SelectItemStrategy<GEPSTemplate>
    {
        public GEPSTemplateSelectItemStrategy(IAbstractDAO<GEPSTemplate> dao, UnitOfWorkBase uow)
            : base(dao, uow)
        {
        }

        public override GEPSTemplate GetItem(GEPSTemplate item)
        {
            var r = base.GetItem(item);

            var templateParamList =
                GetDAOFactory().GetDAO<GEPSTemplateParamDAO, IGEPSTemplateParamDAO>().GetParams(item.Id);

            // Uses the same format as at creation. A null name still yields "[]", because C#
            // concatenates null as an empty string.
            r.ParamString = string.Join(", ", templateParamList.Select(x => "[" + x.ParamName + "]"));

            return r;
        }
    }
}
