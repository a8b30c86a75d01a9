using UnityEngine;

namespace I2.Loc
{
    public struct TranslationRequest
    {
        public string       Term;
        public string       Text;

        public string       LanguageCode;
        /// <summary>
        /// The target language codes, in the same order Results uses.
        /// </summary>
        public string[]     TargetLanguagesCode;

        /// <summary>
        /// Array of translations ordered according to the languagesCode having the same size as the array
        /// </summary>
        public string[]     Results;
    }
}
