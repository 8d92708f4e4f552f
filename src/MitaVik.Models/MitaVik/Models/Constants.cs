/*
 * Defines the two album index type codes and maps a code to its display name.
 */
using System;
using MitaVik.Strings;

namespace MitaVik.Models
{
    /// <summary>
    /// 常量
    /// </summary>
    public class Constants
    {
        public static string GetAlbumIndexTypeName(Int32 indexTypeValue)
        {
            // Any code other than 5 or 10, for example 0, falls through to string.Empty.
            if (indexTypeValue == ByCUE)
            {
                return StringResources.CueIndexTypeName();
            }
            else if (indexTypeValue == Separate)
            {
                return StringResources.SeparateIndexTypeName();
            }

            return string.Empty;
        }

        #region ---- 专辑索引类型 ----

        /// <summary>
        /// Exposed as properties rather than const, so they cannot serve as switch case labels.
        /// </summary>
        public static Int32 ByCUE
        {
            get { return 5; }
        }

        public static Int32 Separate
        {
            get { return 10; }
        }

        #endregion ---- 专辑索引类型 ----
    }
}
