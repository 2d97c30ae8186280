/*
 * Empty marker interface for operation BLLs, generic in the item type.
 */
namespace IS.DaldeNia.BLL.Operation.Interface
{
    public interface IOperationBLL<T>
    {
    }
}
