namespace BrariVan.Application.Framework.WinForms
{
	using System;

	/// <summary>
	/// Provides data changing event args that includes the datasource.
	/// </summary>
	public class GridDataChangingEventArgs : EventArgs
	{
		#region Fields
		private object _datasource;
		#endregion Fields

		#region Constructor
		public GridDataChangingEventArgs(object datasource)
		{
			this._datasource = datasource;
		}
		#endregion Constructor

		/// <summary>
		/// Gets the datasource
		/// </summary>
		public object DataSource
		{
			get { return this._datasource; }
		}
	}
}
