using System;
using Microsoft.EntityFrameworkCore;

namespace IS.DaldeNia.Platform.DAL.Common
{
    /// <summary>
    /// One database context for the DAOs of one piece of work; SaveChanges commits it.
    /// </summary>
    public abstract class UnitOfWorkBase : IDisposable
    {
        protected UnitOfWorkBase(DbContext context)
        {
            Context = context;
        }

        public DbContext Context { get; }

        public void SaveChanges()
        {
            Context.SaveChanges();
        }

        public void Dispose()
        {
            Context.Dispose();
        }
    }
}
