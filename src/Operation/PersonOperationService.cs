/*
 * Decides which warnings to show when a person is added to an operation. CheckWarnings starts a
 * new warning service and reads the car-constraint option for the current inspector's
 * inspectorate. It adds the car-constraint warning only when that option's value is "1", then
 * returns the non-empty messages. Any failure is rethrown wrapped with the method name.
 */
using IS.DaldeNia.BLL.Operation;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Core.Data;
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
    public class PersonOperationService : BaseBLL<PersonView>, IPersonOperationService
    {
        private IPersonWarningService _personWarningService;
        private Inspector _currentInspector;

        /// <summary>
        /// The current inspector must have an inspectorate id, because
        /// GetOptionWarningCarConstraint reads Inspectorate_Id.Value, which throws when it is null.
        /// </summary>
        public PersonOperationService(Inspector currentInspector, List<UserRights> userRights, UnitOfWorkBase uow): base (userRights, uow)
        {
            _currentInspector = currentInspector;
            // This instance is replaced at the start of every CheckWarnings call.
            _personWarningService = new PersonWarningService();
        }

        protected Platform.Core.Data.Option GetOptionWarningCarConstraint()
        {
            return new OptionDAO(uow).Get(_currentInspector.Inspectorate_Id.Value, Core.Data.Consts.PlatformOptionTypeConsts.WarningCarConstraintOnAddPersonToOperation);
        }

        protected bool IsShowWarningCarConstraint(Platform.Core.Data.Option option)
        {
            // A missing option, or one of another type, gives false. So does any value other than
            // exactly "1", such as "true" or " 1".
            if (option != null && option.OptionType_Id == Core.Data.Consts.PlatformOptionTypeConsts.WarningCarConstraintOnAddPersonToOperation)
            {
                return option?.ValueData == "1";
            }
            return false;
        }

        protected void AddCarConstraintWarnings(long person_Id, Platform.Core.Data.Option option)
        {
            if (IsShowWarningCarConstraint(option))
            {
                // Each CheckWarnings call starts a new warning service, so the warning is for this
                // person only.
                _personWarningService.AddWarning(new PersonCarConstraintWarning(person_Id));
            }
        }

        public System.Collections.Generic.ICollection<WarningMessage> CheckWarnings(long person_Id)
        {
            try
            {
                _personWarningService = new PersonWarningService();
                AddCarConstraintWarnings(person_Id, GetOptionWarningCarConstraint());
                return _personWarningService.MakeWarnings();
            }
            catch (Exception ex)
            {
                throw new Exception("Ошибка при проверке предупреждений (метод PersonOperationService.CheckWarnings)", ex);
            }
        }
    }// class
}
