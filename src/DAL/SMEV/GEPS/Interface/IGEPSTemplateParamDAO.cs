/*
 * Read contract for a template's parameters, implemented by GEPSTemplateParamDAO.
 */
using System.Collections.Generic;
using IS.DaldeNia.Core.Data;

namespace IS.DaldeNia.DAL.SMEV.GEPS.Interface
{
    public interface IGEPSTemplateParamDAO
    {
        List<GEPSTemplateParam> GetParams(long template_Id);
    }
}
