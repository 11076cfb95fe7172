/*
 * Wraps grid failures in an application error exception that carries an error code, such as a
 * GridErrorCode, its message format parameters and, where given, a caught exception.
 */
namespace BrariVan.Application.Framework.WinForms
{
	using System;
	using BrariVan.Application.Framework.AOM;
	using BrariVan.Framework.ErrorHandling;
	using System.Xml.XPath;

	/// <summary>
	/// Represents a Grid Exception
	/// </summary>
	[Serializable]
	public class GridException : ApplicationErrorException
	{
		protected GridException() : base() { }
		public GridException(ErrorCode code, params object[] parameters)
			: base(code, parameters)
		{
		}

		/// <summary>
		/// Keeps the caught exception inside while reporting the given grid code.
		/// </summary>
		public GridException(System.Exception wrappedException, ErrorCode code, params object[] parameters)
			: base(wrappedException, code, parameters)
		{
		}

		public GridException(System.Exception wrappedException)
			: base(wrappedException)
		{
		}
	}
}
