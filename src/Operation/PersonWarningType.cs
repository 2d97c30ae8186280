/*
 * Kinds of person warning; the only member has the explicit value 1.
 */
namespace IS.DaldeNia.BLL.Operation
{
    public enum PersonWarningType
    {
        HasCarConstraints = 1
    }
}
