/*
 * Gives Person the shared CRUD logic of AbstractCRUDBLL and chooses only the DAO.
 */
using System.Collections.Generic;
using IS.DaldeNia.BLL.NSI.Interface;
using IS.DaldeNia.Core.Data;
using IS.DaldeNia.Platform.BLL;
using IS.DaldeNia.Platform.Core.Data;
using IS.DaldeNia.Platform.DAL.Common;

namespace IS.DaldeNia.BLL.NSI
{
    public class PersonBLL : AbstractCRUDBLL<Person>, IPersonBLL<Person>
    {
        /// <summary>
        /// Built without a rights item, so CheckRight allows every change.
        /// </summary>
        public PersonBLL(List<UserRights> userRights, UnitOfWorkBase uow) : base(userRights, uow)
        {
        }

        /// <summary>
        /// GetAllDAO returns this DAO too, so listing and saving use one DAO.
        /// </summary>
        public override IAbstractDAO<Person> GetCRUDDAO()
        {
            return GetDAOFactory().GetDAO<AbstractDAO<Person>, IAbstractDAO<Person>>();
        }
    }
}
