/*
 * Data access for GEPS messages, templates and template parameters, and for SMS messages, each on
 * AbstractDAO. The two message DAOs only name MessageDate as their register date field.
 * GEPSTemplateParamDAO adds a read of one template's parameters.
 */
using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SMEV.GEPS.Interface;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.SMEV
{
    public class GEPSMessageWebDAO : AbstractDAO<GEPSMessageView>
    {
        public GEPSMessageWebDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        protected override string RegisterDateField
        {
            get { return "MessageDate"; }
        }
    }

    public class GEPSTemplateDAO : AbstractDAO<GEPSTemplate>
    {
        public GEPSTemplateDAO(UnitOfWorkBase uow) : base(uow)
        {
        }
    }

    public class GEPSTemplateParamDAO : AbstractDAO<GEPSTemplateParam>, IGEPSTemplateParamDAO
    {
        public GEPSTemplateParamDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        public List<GEPSTemplateParam> GetParams(long template_Id)
        {
            // Ordered by Id so the order is stable from call to call. A template with no
            // parameters gives an empty list.
            return Set.Where(x => x.Template_Id == template_Id).OrderBy(x => x.Id).ToList();
        }
    }

    public class SmsMessageViewNewDAO : AbstractDAO<SmsMessage>
    {
        public SmsMessageViewNewDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        protected override string RegisterDateField
        {
            get { return "MessageDate"; }
        }
    }
}
