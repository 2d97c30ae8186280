/*
 * After the base strategy creates a GEPS template, fills the returned template's ParamString with
 * a readable list of the template's parameter names, loaded from the parameter DAO.
 */
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.DAL.SMEV.GEPS.Interface;
using IS.DaldeNia.Platform.BLL.GetItemStrategy;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.Operation.SMEV.Strategy
{
    public class GEPSTemplateEditItemStrategy : EditItemStrategy<GEPSTemplate>
    {
        public GEPSTemplateEditItemStrategy(IAbstractDAO<GEPSTemplate> dao, UnitOfWorkBase uow)
            : base(dao, uow)
        {
        }

        protected override GEPSTemplate CreateItem(GEPSTemplate item)
        {
            var r = base.CreateItem(item);

            var templateParamList =
                GetDAOFactory().GetDAO<GEPSTemplateParamDAO, IGEPSTemplateParamDAO>().GetParams(item.Id);

            // Wraps each name in brackets and joins them with a comma and a space. For example,
            // names A and B give "[A], [B]", and no parameters give an empty string.
            r.ParamString = string.Join(", ", templateParamList.Select(x => "[" + x.ParamName + "]"));

            return r;
        }
    }
}
