using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Defines logic about a specific step within a guided task
    /// </summary>
    public class GuidedStep : INotifyPropertyChanged, ICloneable
    {
        int _captionMetadataId = -1;
        int _descriptionMetadataId = -1;
        int _instructionsMetadataId = -1;
        private GuidedTask _parentTask;
        private string _stepName;
        private bool _allowManualCompletion;        
        private bool _allowSystemExecution;
        private object _context;

        /// <summary>
        /// GuidedTask which this step belongs to
        /// </summary>
        public GuidedTask ParentTask
        {
            get { return _parentTask; }
            internal set
            {
                _parentTask = value;      
            }
        }
        /// <summary>
        /// Name of the step
        /// </summary>
        public string StepName
        {
            get { return _stepName; }
        }
        /// <summary>
        /// Metadata id of the string that contains the Caption for this step
        /// </summary>
        public int CaptionMetadataId
        {
            get { return _captionMetadataId; }
            set { if (_captionMetadataId != value) { _captionMetadataId = value; OnPropertyChanged("CaptionMetadataId"); } }
        }
        /// <summary>
        /// Metadata id of the string that contains an overwiev description of the step
        /// </summary>
        public int DescriptionMetadataId
        {
            get { return _descriptionMetadataId; }
            set { if (_descriptionMetadataId != value) { _descriptionMetadataId = value; OnPropertyChanged("DescriptionMetadataId"); } }
        }
        /// <summary>
        /// Metadata id of the string that contains the instructions for the step
        /// </summary>
        public int InstructionsMetadataId
        {
            get { return _instructionsMetadataId; }
            set { if (_instructionsMetadataId != value) { _instructionsMetadataId = value; OnPropertyChanged("InstructionsMetadataId"); } }
        }
        /// <summary>
        /// True/False flag identifying if the step is allowed to be completed manually.
        /// </summary>
        public bool AllowManualCompletion
        {
            get { return _allowManualCompletion; }
            set { if (_allowManualCompletion != value) { _allowManualCompletion = value; OnPropertyChanged("AllowManualCompletion"); } }
        }
        /// <summary>
        /// True/False flag identifying if the step is allowed to be completed by the system.
        /// </summary>
        public bool AllowSystemExecution
        {
            get { return _allowSystemExecution; }
            set { if (_allowSystemExecution != value) { _allowSystemExecution = value; OnPropertyChanged("AllowSystemExecution"); } }
        }
        /// <summary>
        /// The current context the step was started in (if any)
        /// </summary>
        public object Context
        {
            get { return _context; }
            set { if (_context != value) { _context = value; OnPropertyChanged("Context"); } }
        }
        /// <summary>
        /// Returns the full name for a step, which is of the form {Task Name}.{Step Name}
        /// </summary>
        public string FullName
        {
            get { return ParentTask.TaskName + "." + StepName; }
        }

        /// <summary>
        /// Returns the next step after this step within the current GuidedTask context
        /// </summary>
        public GuidedStep NextStep
        {
            get {
                LinkedListNode<GuidedStep> myNode = ParentTask.Steps.Find(this);
                LinkedListNode<GuidedStep> nextNode = myNode.Next;
                if (nextNode == null) return null;
                
                return nextNode.Value;
            }
        }

        /// <summary>
        /// Creates a new instance of the GuidedStep class
        /// </summary>
        /// <param name="parentTask">GuidedTask which this step belongs to</param>
        /// <param name="stepName">Name of the step</param>
        /// <param name="captionMetadataId">Metadata id of the caption of the step</param>
        /// <param name="descriptionMetadataId">Metadata id of the description of the step</param>
        /// <param name="instructionsMetadataId">Metadata id of the instructions for this step</param>
        public GuidedStep(GuidedTask parentTask, string stepName, int captionMetadataId, int descriptionMetadataId, int instructionsMetadataId)
        {
            _parentTask = parentTask;
            _stepName = stepName;
            _captionMetadataId = captionMetadataId;
            _descriptionMetadataId = descriptionMetadataId;
            _instructionsMetadataId = instructionsMetadataId; 
        }

        
        /// <summary>
        /// PropertyChanged event handler.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Clones the GuidedStep 
        /// </summary>
        /// <param name="parentTask">GuidedTask to which the step belongs</param>
        /// <returns>object</returns>
        public object Clone(GuidedTask parentTask)
        {            
            return new GuidedStep(parentTask, StepName, CaptionMetadataId, DescriptionMetadataId,InstructionsMetadataId)
                {
                    AllowManualCompletion = AllowManualCompletion,
                    AllowSystemExecution = AllowSystemExecution,
                    Context = Context
                };
        }
        
        /// <summary>
        /// Clones the GuidedStep assuming that it has no parent task
        /// </summary>
        /// <returns>object</returns>
        public object Clone()
        {
            return Clone(null);
        }
    }
}
