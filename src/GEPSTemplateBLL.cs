/*
 * Manages CRUD for GEPS templates, with rights limited by OnlyMainInspectorateValidateRightItem
 * and with custom view and edit strategies put in place at construction. On edit, once the base
 * mapping has succeeded, the submitted template text is checked against the template's stored
 * parameters. Every known [ParamName] marker is removed, and any bracket that remains fails the
 * preparation with an error showing the leftover text. List queries default to ascending order by
 * mnemonic.
 */
using IS.DaldeNia.BLL.Operation.SMEV.Strategy;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.SMEV;
using IS.DaldeNia.DAL.SMEV.GEPS.Interface;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.BLL.Infrastructure;
using IS.DaldeNia.Platform.BLL.Infrastructure.Enum;
using IS.DaldeNia.Platform.BLL.Interface;
using IS.DaldeNia.Platform.BLL.Param;
using IS.DaldeNia.Platform.BLL.Validate;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.Core.Data.Enum;
using IS.DaldeNia.Platform.Core.Data.Infrastructure.ParamQuery;
using IS.DaldeNia.Platform.DAL.Common;
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL
{
    public class GEPSTemplateBLL : AbstractCRUDBLL<GEPSTemplate>
    {
        public GEPSTemplateBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow, new OnlyMainInspectorateValidateRightItem())
        {
            // Both replacement strategies share this unit of work and the DAO from GetCRUDDAO, so
            // they read and write in the same context as the BLL.
            GetItemStrategyFactory().ReplaceStrategy(ExecuteType.View, new GEPSTemplateSelectItemStrategy(GetCRUDDAO(), uow));
            GetItemStrategyFactory().ReplaceStrategy(ExecuteType.Edit, new GEPSTemplateEditItemStrategy(GetCRUDDAO(), uow));
        }

        public override IAbstractDAO<GEPSTemplate> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<GEPSTemplateDAO, IAbstractDAO<GEPSTemplate>>();
        }

        protected override IAbstractGetAllDAO GetAllDAO()
        {
            return GetDAOFactory().GetDAO<GEPSTemplateDAO, IAbstractGetAllDAO>();
        }

        protected override SortingValue DefaultSortGetAll()
        {
            return new SortingValue("Mnemonic", OrderType.Asc);
        }
        /// <summary>
        /// Проверка текста на наличие незамененных параметров 
        /// </summary>
        /// <param name="text">Проверяемый текст</param>
        /// <param name="paramList">Список параметров</param>
        private string ReplaceParam(string text, List<GEPSTemplateParam> paramList)
        {
            var emptyText = text;
            foreach (var item in paramList)
            {
                // Removes each marker by plain, case-sensitive string replacement. For parameters
                // Name and Date, "Dear [Name], [Date]" becomes "Dear , ". An empty parameter list
                // returns the text unchanged.
                emptyText = emptyText.Replace("[" + item.ParamName + "]", string.Empty);
            }
            return emptyText;
        }

        protected override PrepareItemResult<GEPSTemplate> GetNewItemWithMapping(GEPSTemplate jsonItem, ExecuteType executeType, QueryParamDeserialize queryParamDeserialize)
        {
            var prepareItemResult = base.GetNewItemWithMapping(jsonItem, executeType, queryParamDeserialize);
            // Only edits with non-null text are checked, and only after a successful base mapping,
            // so an earlier failure keeps its own errors untouched.
            if (prepareItemResult.IsSuccessPrepare && executeType == ExecuteType.Edit && jsonItem.TemplateText != null)
            {
                var dao = GetDAOFactory().GetDAO<GEPSTemplateParamDAO, IGEPSTemplateParamDAO>();
                // Parameters are loaded by the incoming item's Id, so the check uses the
                // parameters stored for that template and not anything sent in the request.
                var text = ReplaceParam(jsonItem.TemplateText, dao.GetParams(jsonItem.Id));
                // Any leftover bracket fails the check. For example, "[Nmae]" is not removed and
                // fails, and a lone literal "[" or "]" in ordinary text fails as well.
                if (text.Contains("[") || text.Contains("]"))
                {
                    prepareItemResult.IsSuccessPrepare = false;
                    prepareItemResult.AddError($"В тексте указаны некорректные параметры. Текст после замены параметров:{Environment.NewLine}{text}");
                }
            }
            return prepareItemResult;
        }
    }
}
