using System;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// A class that holds guided step meta data.  This class is typically
	/// used to create a collection of guided steps for a set of tasks.
	/// </summary>
	public class GuidedTask : ICloneable
	{
		private string _taskName;
		private int _captionMetadataId;
		private GuidedStepCollection _steps;
		private bool _isCompleted;
		private bool _isNew;

		/// <summary>
		/// Creates a new GuidedTask
		/// </summary>
		/// <param name="taskName">The name of the guided task.</param>
		/// <param name="captionMetadataId">The metadata id for the caption text</param>
		public GuidedTask(string taskName, int captionMetadataId)
		{
			_taskName = taskName;
			_captionMetadataId = captionMetadataId;
			_steps = new GuidedStepCollection();
		}
		
		/// <summary>
		/// Creates a new GuidedTask
		/// </summary>
		/// <param name="taskName">The name of the guided task.</param>
		/// <param name="captionMetadataId">The metadata id for the caption text</param>
		/// <param name="isNew">When true, specifies that the task is to be executed only for new items.
		/// When false, specifies that for new items, the task is not executed.</param>
		public GuidedTask(string taskName, int captionMetadataId, bool isNew)
			: this(taskName, captionMetadataId)
		{
			_isNew = isNew;
		}

		/// <summary>
		/// The name of the guided task. This value is immutable.
		/// </summary>
		public string TaskName
		{
			get { return _taskName; }
		}

		/// <summary>
		/// The metadata id for the caption text. This value is immutable.
		/// </summary>
		public int CaptionMetadataId
		{
			get { return _captionMetadataId; }
		}

		/// <summary>
		/// A collection of metadata regarding the individual steps that will be executed.
		/// </summary>
		public virtual GuidedStepCollection Steps
		{
			get { return _steps; }
		}

		/// <summary>
		/// Determines when this guided task should be flagged as completed
		/// </summary>
		public bool IsCompleted
		{
			get { return _isCompleted; }
			set { _isCompleted = value; }
		}

		/// <summary>
		/// Determines if this task should be executed for new objects.  If this is false
		/// then the task won't be executed for new items. The default value for
		/// this property is false.
		/// </summary>
		public bool IsNew
		{
			get { return _isNew; }
		}

		/// <summary>
		/// Returns a deep copy of this class state.
		/// </summary>
		/// <returns>A deep copy of this object.</returns>
		public object Clone()
		{
			GuidedTask guidedTask = new GuidedTask(TaskName, CaptionMetadataId, IsNew);
			guidedTask.IsCompleted = IsCompleted;
			foreach (GuidedStep guidedStep in Steps)
			{
				guidedTask.Steps.AddLast((GuidedStep)guidedStep.Clone(guidedTask));
			}
			return guidedTask;
		}
	}
}
