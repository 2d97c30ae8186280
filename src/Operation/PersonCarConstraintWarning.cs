/*
 * Builds the warning that a person owns vehicles with constraints on them. CheckWarning loads the
 * person's constrained car views in a fresh read unit of work. GetWarning then turns them into one
 * message listing the plate, constraint type and date of each vehicle. With no cars the message
 * stays null, so the warning counts as empty. Errors are rethrown wrapped with the method name.
 */
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.DAL.Common;
using IS.DaldeNia.DAL.Registration;
using IS.DaldeNia.Platform.Core.Data;
using System;
using System.Collections.Generic;

namespace IS.DaldeNia.BLL.Operation
{
    public class PersonCarConstraintWarning : IPersonWarning
    {
        private long _personId;
        public PersonWarningType WarningType { get; } = PersonWarningType.HasCarConstraints;

        /// <summary>
        /// Keeping this constructor private means every instance has a person id supplied.
        /// </summary>
        private PersonCarConstraintWarning()
        {
        }
        public PersonCarConstraintWarning(long person_Id)
        {
            _personId = person_Id;
        }

        protected List<CarView> GetCarConstraint()
        {
            // The query uses its own unit of work, disposed when the list is returned, and not the
            // caller's one.
            using(UnitOfWork uow= new UnitOfWork(false))
            {
                return new CarViewWebDAO(uow).GetCarViewsWithConstraints(_personId);
            }
        }

        public WarningMessage GetWarning(List<CarView> carViews)
        {
            var result = new WarningMessage(this.WarningType);
            if (carViews.Count > 0)
            {
                result.Message = "У данного владельца имеется техника с наложенными ограничениями:";
                foreach (var carView in carViews)
                {
                    // Each car appends a new line with its plate, constraint name and constraint
                    // date in the current culture's short date format.
                    result.Message += string.Format("\r\nГРЗ: {0}; ограничение: {1} от {2:d}",
                        carView.GrzSerieNumber,
                        carView.ConstraintTypeName,
                        carView.ConstraintDate);
                }
            }
            return result;
        }

        public WarningMessage CheckWarning()
        {
            try
            {
                var carsViewsWithConstraint = GetCarConstraint();
                return GetWarning(carsViewsWithConstraint);
            }
            catch(Exception ex)
            {
                throw new Exception("Ошибка при формировании уведомления об ограничениях (метод PersonCarConstraintWarning.CheckWarning)", ex);
            }
        }
    }
}
