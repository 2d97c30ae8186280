using System;

namespace IS.DaldeNia.Platform.Common
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The first moment of the day; null stays null.
        /// </summary>
        public static DateTime? StartOfDay(this DateTime? date)
        {
            return date?.Date;
        }

        /// <summary>
        /// The last moment of the day; null stays null.
        /// </summary>
        public static DateTime? EndOfDay(this DateTime? date)
        {
            return date?.Date.AddDays(1).AddTicks(-1);
        }
    }
}
