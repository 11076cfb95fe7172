/*
 * Exception carrying a spell-check ErrorCode and its message parameters, optionally wrapping an
 * inner exception. SpellChecker throws it for an unsupported language or a missing dictionary, and
 * its Active property catches it.
 */
using System;
using BrariVan.Application.Framework.AOM;
using BrariVan.Framework.ErrorHandling;

namespace BrariVan.Application.Framework.WinForms
{
	public class SpellCheckException : ApplicationErrorException
	{
		protected SpellCheckException() : base()
		{
		}

		public SpellCheckException(ErrorCode code, params object[] parameters) : base(code, parameters)
		{
		}
		
		public SpellCheckException(Exception wrappedException, ErrorCode code, params object[] parameters)
			:base(wrappedException, code, parameters)
		{}

		public SpellCheckException(Exception wrappedException)
			: base(wrappedException)
		{
		}

	}
}
