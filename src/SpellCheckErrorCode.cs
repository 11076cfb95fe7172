using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
	// Summary:
	//     Represents a Spell check error code.
	public sealed class SpellCheckErrorCode : ErrorCode
	{
		// Summary:
		//     Creates an instance of an Spell Check error code
		//
		// Parameters:
		//   code:
		//     Specifies the textual Id of the error code
		//
		// Returns:
		//     A new instance
		private SpellCheckErrorCode(string code) : base (code)
		{
		}

		// Summary:
		//     Unsupported Language.		
		[DefaultErrorMessageAttribute("Current language is not supported by the spell checking component.")]
		public static readonly SpellCheckErrorCode UnSupportedLanguage = new SpellCheckErrorCode("WinForms.SpellCheck.001");

		// Summary:
		//     Dictionary not found.		
		[DefaultErrorMessageAttribute("The dictionary for the current language was not found.")]
		public static readonly SpellCheckErrorCode DictionaryNotFound = new SpellCheckErrorCode("WinForms.SpellCheck.002");
    }
}
