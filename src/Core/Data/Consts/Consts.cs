/*
 * Fixed Id values for operation types and option types, compared against OperationType_Id and
 * OptionType_Id.
 */
namespace IS.DaldeNia.Core.Data.Consts
{
    public static class PlatformOperationTypeConsts
    {
        public const long ProtocolResolution = 1;
        public const long AdministrativeAdmonishment = 2;
        public const long Presentment = 3;
    }

    public static class PlatformOptionTypeConsts
    {
        public const long WarningCarConstraintOnAddPersonToOperation = 1;
    }
}
