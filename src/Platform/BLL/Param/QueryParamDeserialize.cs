namespace IS.DaldeNia.Platform.BLL.Param
{
    /// <summary>
    /// Extra request parameters of a save; passed through to the mapping.
    /// </summary>
    public class QueryParamDeserialize
    {
    }
}
