/*
 * Generic read-by-Id contract, implemented by PersonBLL for Person.
 */
namespace IS.DaldeNia.BLL.NSI.Interface
{
    public interface IPersonBLL<T>
    {
        T GetById(long id);
    }
}
