using System;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// Event Arguments for the AutoLog hyper link click event
	/// </summary>
	public class AutoLogHyperLinkEventArgs : EventArgs
	{
		#region Fields
		private string _entryFullName;
		private int _entryId;
		#endregion Fields

		#region Properties
		public string EntryFullName
		{
			get
			{
				return _entryFullName;
			}
			set
			{
				_entryFullName = value;
			}
		}
		public int EntryId
		{
			get
			{
				return _entryId;
			}
			set
			{
				_entryId = value;
			}
		}
		#endregion 
        #region Constructors
		/// <summary>
		/// Public event args constructor
		/// </summary>
		/// <param name="entryFullName">The Entry full name.  For example: data access object/author2 or  security grid view</param>
		/// <param name="entryId">The unique entry id</param>
		public AutoLogHyperLinkEventArgs(string entryFullName, int entryId)
		{
			EntryFullName = entryFullName;
			EntryId = entryId;
		}
		#endregion Constructors
	}
}
