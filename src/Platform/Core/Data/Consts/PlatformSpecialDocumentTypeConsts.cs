namespace IS.DaldeNia.Platform.Core.Data.Consts
{
    public static class PlatformSpecialDocumentTypeConsts
    {
        /// <summary>
        /// Государственный регистрационный знак.
        /// </summary>
        public const long Grz = 1;
    }
}
