namespace BrariVan.Application.Framework.WinForms
{
	using System;

	public class GridDataChangedEventArgs : EventArgs
	{
		private string _query;
		private int _returnedRecords;
		private int _actualRecords;
		private int _executionTime;
		private int _queryExecutionTime;

		public GridDataChangedEventArgs(string query, int returnedRecords, int actualRecords, int executionTime, int queryExecutionTime)
		{
			this._query = query;
			this._returnedRecords = returnedRecords;
			this._actualRecords = actualRecords;
			this._executionTime = executionTime;
			this._queryExecutionTime = queryExecutionTime;
		}

		/// <summary>
		/// Gets the query string.
		/// </summary>
		public string Query {
			get { return this._query; }
		}

		/// <summary>
		/// Gets the returned records count.
		/// </summary>
		public int ReturnedRecords {
			get { return this._returnedRecords; }
		}
		
		/// <summary>
		/// Gets the actual records count.
		/// </summary>
		public int ActualRecords {
			get { return this._actualRecords; }
		}

		/// <summary>
		/// Gets the amount of time need to execute the query (in milliseconds)
		/// </summary>
		public int ExecutionTime { 
			get { return this._executionTime; }
		}

		/// <summary>
		/// Gets the time required to reconstruct query results.
		/// </summary>
		public int QueryExecutionTime { 
			get { return this._queryExecutionTime; }
		}
	}
}
