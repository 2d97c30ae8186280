using System;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// Makes DAOs on the unit of work of its BLL.
    /// </summary>
    public class DAOFactory
    {
        private readonly UnitOfWorkBase uow;

        public DAOFactory(UnitOfWorkBase uow)
        {
            this.uow = uow;
        }

        public TInterface GetDAO<TDAO, TInterface>() where TDAO : TInterface
        {
            return GetDAO<TDAO>();
        }

        public TDAO GetDAO<TDAO>()
        {
            return (TDAO)Activator.CreateInstance(typeof(TDAO), uow);
        }
    }
}
