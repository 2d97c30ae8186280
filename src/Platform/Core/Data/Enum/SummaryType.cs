/*
 * Aggregate kinds a listing may request; only Sum is defined.
 */
namespace IS.DaldeNia.Platform.Core.Data.Enum
{
    public enum SummaryType
    {
        Sum
    }
}
