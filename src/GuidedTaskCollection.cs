using System.Collections.Generic;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// A collection of guided tasks
	/// </summary>
	public class GuidedTaskCollection : List<GuidedTask>
	{
		#region Constructors

		public GuidedTaskCollection()
		{ }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets a guided task in this collection by task name, or null if none matches.
		/// </summary>
		public GuidedTask this[string taskName]
		{
			get
			{
				foreach (GuidedTask guidedTask in this)
					if (guidedTask.TaskName == taskName)
						return guidedTask;
				return null;
			}
		}

		#endregion Properties
	}
}
