using System.Collections.Generic;
using System.Linq;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.DAL.Registration
{
    public class CarViewWebDAO : AbstractDAO<CarView>
    {
        public CarViewWebDAO(UnitOfWorkBase uow) : base(uow)
        {
        }

        /// <summary>
        /// The person's vehicles that have a constraint, read at once.
        /// </summary>
        public List<CarView> GetCarViewsWithConstraints(long person_Id)
        {
            return Set.Where(x => x.Person_Id == person_Id && x.ConstraintTypeName != null).OrderBy(x => x.Id).ToList();
        }
    }
}
