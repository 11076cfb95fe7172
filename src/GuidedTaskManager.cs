using System;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	/// <summary>
	/// A class that handles the orchestration of a guided task, completion, cancellation,
	/// transparent levels, etc. This class uses the singleton pattern and is invoked through the Instance property.
	/// Be sure to attach to at least the TaskCompleted event, otherwise you won't be able to receive notifications
	/// on a completed task!
	/// </summary>
	public sealed class GuidedTaskManager
	{
		#region Events

		/// <summary>
		/// Event that is raised whenever a task is started.
		/// </summary>
		public event System.EventHandler<GuidedTaskEventArgs> TaskStarted;

		/// <summary>
		/// Event that is raised whenever a task is completed.
		/// </summary>
		public event System.EventHandler<GuidedTaskEventArgs> TaskCompleted;

		/// <summary>
		/// Event that is raised whenever a task is cancellled
		/// </summary>
		public event System.EventHandler<GuidedTaskEventArgs> TaskCancelled;

		/// <summary>
		/// Event that is raised when the balloon needs to be created. The sender is the guided task manager.
		/// </summary>
		public event System.EventHandler<CustomBalloonLocationEventArgs> CustomBalloonLocation;

		#endregion Events

		#region Member Variables

		private static GuidedTaskManager _instance;

		private GuidedStep _currentStep;
		private IGuidedStepHost _stepHost;
		private Form _targetForm;
		private GuidedStepBalloonForm _balloonForm;

		#endregion Member Variables

		#region Constructors

		/// <summary>
		/// Private constructor. Only singleton pattern instance can access this!
		/// </summary>
		private GuidedTaskManager()
		{ }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the instance of the guided task manager singleton.
		/// </summary>
		public static GuidedTaskManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new GuidedTaskManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Gets the current step associated with this manager.
		/// </summary>
		public GuidedStep CurrentStep
		{
			get { return _currentStep; }
		}

		/// <summary>
		/// Gets the balloon associated with this manager.
		/// </summary>
		public GuidedStepBalloonForm BalloonForm
		{
			get { return _balloonForm; }
		}

		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Executes a guided task.
		/// </summary>
		/// <param name="guidedTask">The task that will be executed.</param>
		/// <param name="stepHost">The form that the balloon will surround and act upon.</param>
		public void ExecuteTask(GuidedTask guidedTask, IGuidedStepHost stepHost)
		{
			if (guidedTask == null)
			{
				throw new ArgumentException("guidedTask cannot be null", "guidedTask");
			}


			if ((guidedTask.Steps == null) || (guidedTask.Steps.Count == 0))
			{
				throw new ArgumentException("guidedTask has no steps", "guidedTask");
			}

			if (stepHost == null)
			{
				throw new ArgumentException("stepHost cannot be null", "stepHost");
			}

			if (!(stepHost is Control))
			{
				throw new ArgumentException("stepHost must be a Control", "stepHost");
			}

			if (_currentStep != null)
			{
				throw new GuidedTaskException(String.Format("Task {0} is already running!", _currentStep.ParentTask.TaskName));
			}

			ExecuteStep(guidedTask.Steps.First.Value, stepHost);
			OnTaskStarted(guidedTask);
		}

		/// <summary>
		/// Completes the current step and moves to the next one. If there isn't a next step then
		/// this method completes the associated task.
		/// </summary>
		public void CompleteCurrentStep()
		{
			CompleteCurrentStep(null);
		}

		public void CompleteCurrentStep(IGuidedStepHost nextStepHost)
		{
			CompleteCurrentStep(nextStepHost, null);
		}

		/// <summary>
		/// Completes the current step and moves to the next one. If there isn't a next step then
		/// this method completes the associated task.
		/// </summary>
		/// <param name="context">The current context of the step being completed, used to initialize the next guided asistant step.</param>
		public void CompleteCurrentStep(IGuidedStepHost nextStepHost, object context)
		{
			if (_currentStep == null)
			{
				throw new GuidedTaskException("Attempting to complete a null guided step!");
			}

			if ((nextStepHost != null) && !(nextStepHost is Control))
			{
				throw new GuidedTaskException("nextStepHost must be a Control");
			}

			nextStepHost = _stepHost.UnregisterStepHandlers(_currentStep) ?? nextStepHost;
			CloseBalloon();

			GuidedStep nextStep = _currentStep.NextStep;
			if (nextStep != null)
			{
				nextStep.Context = context;
				ExecuteStep(nextStep, nextStepHost ?? _stepHost);
			}
			else
			{
				CompleteTask(_currentStep.ParentTask);
			}
		}

		/// <summary>
		/// Removes setting for the target form. Used at the end of a screen. It detaches the events for it.
		/// </summary>
		public void DetachTargetForm()
		{
			if (_targetForm != null)
			{
				_targetForm.FormClosed -= OnTargetFormClosed;
			}
		}

		/// <summary>
		/// Cancels the current step. By calling this a task completed is not raised, but TaskCancelled is raised instead.
		/// </summary>
		public void CancelCurrentTask()
		{
			if (_currentStep != null)
			{
				_stepHost.UnregisterStepHandlers(_currentStep);
				GuidedTask task = _currentStep.ParentTask;
				CleanUp();
				OnTaskCancelled(task);
			}
			else
			{
				throw new GuidedTaskException("No currently running guided task exist!");
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Sets the state to completed for a task.
		/// </summary>
		/// <param name="task">The task that has been completed.</param>
		private void CompleteTask(GuidedTask task)
		{
			CleanUp();
			task.IsCompleted = true;
			OnTaskCompleted(task);
		}

		/// <summary>
		/// Performs some common clean up tasks for a task.
		/// </summary>
		private void CleanUp()
		{
			CloseBalloon();
			_currentStep = null;
			SetStepTarget(null);
		}

		/// <summary>
		/// Executes a guided step
		/// </summary>
		/// <param name="guidedStep">The step to execute</param>
		/// <param name="stepHost">The form that the step will operate on</param>
		private void ExecuteStep(GuidedStep guidedStep, IGuidedStepHost stepHost)
		{
			_currentStep = guidedStep;
			SetStepTarget(stepHost);
			var descriptor = _stepHost.RegisterStepHandlers(guidedStep);
			if (descriptor != null && descriptor.TargetControl != null)
			{
				ShowBalloon(guidedStep, descriptor);
			}
			else
			{
				CancelCurrentTask();
				throw new GuidedTaskException(String.Format("Guided step host '{0}' failed to provide target targetControl for step '{1}'", stepHost, guidedStep.FullName));
			}
		}

		private void SetStepTarget(IGuidedStepHost stepHost)
		{
			_stepHost = stepHost;
			Form form = stepHost != null ? ((Control)stepHost).FindForm() : null;
			if (_targetForm != form)
			{
				if (_targetForm != null)
				{
					_targetForm.FormClosed -= OnTargetFormClosed;
				}
				_targetForm = form;
				if (_targetForm != null)
				{
					_targetForm.FormClosed += OnTargetFormClosed;
				}
			}
		}

		/// <summary>
		/// Shows the balloon that surrounds the target control.
		/// </summary>
		/// <param name="guidedStep">The step that is to be worked on. It is used for get the caption.</param>
		/// <param name="balloonDescriptor">The balloon descriptor that describes the balloon. It also contains the target control.</param>
		private void ShowBalloon(GuidedStep guidedStep, BalloonDescriptor balloonDescriptor)
		{
			CloseBalloon();
			_balloonForm = new GuidedStepBalloonForm(
				new GuidedStepBalloonControl(guidedStep)
			);
			_balloonForm.Abort += _balloonForm_Abort;
			_balloonForm.Complete += _balloonForm_Complete;
			_balloonForm.Execute += _balloonForm_Execute;
			_balloonForm.CustomBalloonLocation += _balloonForm_CustomBalloonLocation;
			_balloonForm.Show(balloonDescriptor);
		}
		
		void _balloonForm_CustomBalloonLocation(object sender, CustomBalloonLocationEventArgs e)
		{
			if (CustomBalloonLocation != null)
			{
				CustomBalloonLocation(sender, e);
			}
		}

		/// <summary>
		/// Closes the balloon that is surrounding the target control.
		/// </summary>
		private void CloseBalloon()
		{
			if (_balloonForm != null)
			{
				_balloonForm.Abort -= _balloonForm_Abort;
				_balloonForm.Complete -= _balloonForm_Complete;
				_balloonForm.Execute -= _balloonForm_Execute;
				_balloonForm.CustomBalloonLocation -= _balloonForm_CustomBalloonLocation;
				_balloonForm.Close();
				_balloonForm = null;
			}
		}

		/// <summary>
		/// Triggers the event that indicates that a task has started.
		/// </summary>
		/// <param name="guidedTask"></param>
		private void OnTaskStarted(GuidedTask guidedTask)
		{
			if (TaskStarted != null)
			{
				TaskStarted(this, new GuidedTaskEventArgs(guidedTask));
			}
		}

		/// <summary>
		/// Triggers the event that indicates that a task has completed.
		/// </summary>
		/// <param name="guidedTask"></param>
		private void OnTaskCompleted(GuidedTask guidedTask)
		{
			if (TaskCompleted != null)
			{
				TaskCompleted(this, new GuidedTaskEventArgs(guidedTask));
			}
		}

		/// <summary>
		/// Triggers the event that indicates that a task has been cancelled.
		/// </summary>
		/// <param name="guidedTask"></param>
		private void OnTaskCancelled(GuidedTask guidedTask)
		{
			if (TaskCancelled != null)
			{
				TaskCancelled(this, new GuidedTaskEventArgs(guidedTask));
			}
		}

		private void _balloonForm_Complete(object sender, EventArgs e)
		{
			CompleteCurrentStep();
		}

		private void _balloonForm_Abort(object sender, EventArgs e)
		{
			CancelCurrentTask();
		}

		private void _balloonForm_Execute(object sender, EventArgs e)
		{
			if (_stepHost != null)
			{
				_stepHost.PerformStep(_currentStep);
			}
		}

		private void OnTargetFormClosed(object sender, FormClosedEventArgs e)
		{
			CancelCurrentTask();
		}
		#endregion Private Methods
	}
}
