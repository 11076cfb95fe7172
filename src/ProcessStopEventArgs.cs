using System;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Provides a determination flag for a loop progress event.
	/// </summary>
	public class ProcessStopEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of <see cref="ProcessStopEventArgs"/>
		/// </summary>
		/// <param name="moveToNextPage">Is there another page to move to?</param>
		public ProcessStopEventArgs(bool moveToNextPage)
		{
			this.moveToNextPage = moveToNextPage;
		}

		private bool moveToNextPage;

		/// <summary>
		/// Is the next page to be moved to?
		/// </summary>
		public bool MoveToNextPage
		{
			get
			{
				return moveToNextPage;
			}
			set
			{
				moveToNextPage = value;
			}
		}
	}
}
