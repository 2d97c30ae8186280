/*
 * Sort direction of a listing, and the action a BLL call performs.
 */
namespace IS.DaldeNia.Platform.BLL.Infrastructure.Enum
{
    public enum OrderType
    {
        Asc,
        Desc
    }

    public enum ExecuteType
    {
        View,
        Create,
        Edit,
        Delete
    }
}
