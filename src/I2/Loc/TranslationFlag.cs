using UnityEngine;

namespace I2.Loc
{
    /// <summary>
    /// Byte-sized flag values; 255 has every bit set, so it covers both Normal and Touch.
    /// </summary>
    public enum TranslationFlag:byte
    {
        /// <summary>
        /// AutoTranslated_Normal  = (byte)0x01
        /// </summary>
        AutoTranslated_Normal   = 1,
        /// <summary>
        /// AutoTranslated_Touch  = (byte)0x02
        /// </summary>
        AutoTranslated_Touch    = 2,
        /// <summary>
        /// AutoTranslated_All  = (byte)0xFF
        /// </summary>
        AutoTranslated_All      = 255
    }
}
