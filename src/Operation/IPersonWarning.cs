/*
 * A single warning check, tagged with its type, that produces one warning message.
 */
namespace IS.DaldeNia.BLL.Operation
{
    public interface IPersonWarning
    {
        PersonWarningType WarningType { get; }

        WarningMessage CheckWarning();
    }
}
