/*
 * Plain description of a balloon's placement, held in four independent properties that are stored
 * without any checks.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
    /// <summary>
    /// Where a balloon is shown: the control it points at, the anchor on that control and the beak's side.
    /// </summary>
    public class BalloonDescriptor
    {
        private Control _targetControl;
        /// <summary>
        /// These defaults apply until they are set: anchor MiddleRight, an offset of Point.Empty
        /// (0, 0) and a beak side chosen automatically.
        /// </summary>
        private AnchorPosition _anchorPosition = AnchorPosition.MiddleRight;
        private Point _anchorOffset;
        private BeakPosition _beakPosition = BeakPosition.Auto;

        /// <summary>
        /// Leaves TargetControl null until it is assigned.
        /// </summary>
        public BalloonDescriptor()
        {
        }

        public BalloonDescriptor(Control targetControl)
        {
            _targetControl = targetControl;
        }

        public Control TargetControl
        {
            get { return _targetControl; }
            set { _targetControl = value; }
        }

        public AnchorPosition AnchorPosition
        {
            get { return _anchorPosition; }
            set { _anchorPosition = value; }
        }

        public Point AnchorOffset
        {
            get { return _anchorOffset; }
            set { _anchorOffset = value; }
        }

        public BeakPosition BeakPosition
        {
            get { return _beakPosition; }
            set { _beakPosition = value; }
        }
    }
}
