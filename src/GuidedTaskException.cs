using System;
using System.Runtime.Serialization;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// The exception thrown when an exception is encountered in the GuidedTaskManager, GuidedTask,
	/// GuidedStep, GuidedStepBalloonControl, etc.
	/// </summary>
	public class GuidedTaskException : ApplicationException
	{
		/// <summary>
		/// Creates a new GuidedTaskException
		/// </summary>
		public GuidedTaskException()
			: base()
		{ }

		/// <summary>
		/// Creates a new GuidedTaskException.
		/// </summary>
		/// <param name="message">An error message.</param>
		public GuidedTaskException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Creates a new GuidedTaskException.
		/// </summary>
		/// <param name="message">An error message.</param>
		/// <param name="innerException">The exception that caused this exception.</param>
		public GuidedTaskException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Creates a new GuidedTaskException.
		/// </summary>
		/// <param name="info">The serialized object data.</param>
		/// <param name="context">The serialization context.</param>
		public GuidedTaskException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
