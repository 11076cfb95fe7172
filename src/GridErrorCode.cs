/*
 * Declares the grid's error codes as fixed static instances, each pairing a code string with the
 * default message given in its attribute.
 */
namespace BrariVan.Application.Framework.WinForms
{
	using BrariVan.Framework.ErrorHandling;

	/// <summary>
	/// Defines a framework grid error code.
	/// </summary>
	public sealed class GridErrorCode : ErrorCode
	{
		/// <summary>
		/// Private, so the static fields below are the only grid error codes.
		/// </summary>
		private GridErrorCode(string code)
			: base(code)
		{
		}

		[DefaultErrorMessage("Layout string is not a not valid grid view file.")]
		public static readonly GridErrorCode InvalidViewLayout = new GridErrorCode("WinForms.Grid.001");

		[DefaultErrorMessage("Unable to revert view.")]
		public static readonly GridErrorCode UnableToRevertView = new GridErrorCode("WinForms.Grid.002");
	}
}
