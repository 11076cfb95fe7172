using System;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// A class that provides convenience properties to a guided task event.
	/// </summary>
	public class GuidedTaskEventArgs : EventArgs
	{
		private GuidedTask _guidedTask;

		/// <summary>
		/// Creates a new GuidedTaskEventArgs
		/// </summary>
		/// <param name="guidedTask">The task that action just occurred on.</param>
		public GuidedTaskEventArgs(GuidedTask guidedTask)
		{
			_guidedTask = guidedTask;
		}

		/// <summary>
		/// Gets or sets the task that is the argument to this event.
		/// </summary>
		public GuidedTask Task
		{
			get { return _guidedTask; }
			set { _guidedTask = value; }
		}
	}
}
