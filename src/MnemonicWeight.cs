namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Implements a weight to assign to each letter
    /// </summary>
    public enum MnemonicWeight
    {
        /// <summary>
        /// Letter cannot be used as a reusable mnemonic
        /// </summary>
        NotUsable = 0,

        /// <summary>
        /// Lower case vowel letter
        /// </summary>
        LowerCaseVowel = 1,

        /// <summary>
        /// Lower case consonant letter
        /// </summary>
        LowerCaseConsonant = 2,
        
        /// <summary>
        /// Number
        /// </summary>
        Number = 3,
        
        /// <summary>
        /// Capitalized letter
        /// </summary>
        CapitalizedLetter = 4
    }

}
