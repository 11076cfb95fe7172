/*
 * Shows a borderless, balloon-shaped form that points at a target control. The constructor clamps
 * and hosts the content control, and Show stores the target, anchor and beak settings.
 * UpdateLayout then moves the form so the beak point lands on the anchor point. GetGraphicsPath
 * builds the outline lazily through BalloonLayout, which also resizes the form and places the
 * content panel, and caches it until AnchorPosition or BeakPosition change. After each layout,
 * handlers on the target and its form repeat the layout whenever either moves or resizes, until
 * the target changes or the form closes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace BrariVan.Application.Framework.WinForms
{
	public partial class BrariVanBalloonForm : BrariVanForm
	{
		#region Constants
		const int ClientAreaMinimumWidth = 100;
		const int ClientAreaMinimumHeight = 100;
		const int ClientAreaMaximumWidth = 500;
		const int ClientAreaMaximumHeight = 500;
		#endregion

		#region Fields
		AnchorPosition _anchorPosition = AnchorPosition.MiddleRight;
		BeakPosition _beakPosition = BeakPosition.Auto;

		BalloonLayout _layout = new BalloonLayout();

		Control _targetControl;
		Point _anchorOffset;
		/// <summary>
		/// True while trackLayout is attached to the target control and its form; it keeps repeated
		/// UpdateLayout calls from attaching the handlers again.
		/// </summary>
		bool _layoutTrackingRegistered = false;
		
		/// <summary>
		/// Cached outline in form coordinates; null means GetGraphicsPath must rebuild it, which
		/// also resizes the form.
		/// </summary>
		GraphicsPath _path;
		Brush _backgroundBrush;
		Pen _borderPen = new Pen(SystemColors.WindowFrame);
		Size _clientAreaSize = Size.Empty;
		#endregion

		#region Events
		public event EventHandler<CustomBalloonLocationEventArgs> CustomBalloonLocation;
		#endregion

		#region Constructors
		private BrariVanBalloonForm() 
		{
			InitializeComponent();
		}

		public BrariVanBalloonForm(Control balloonControl) : this()
		{
			if (balloonControl == null)
			{
				throw new ArgumentNullException("balloonControl");
			}

			// Each side is clamped to 100..500, so a control of 80x600 gets a content area of
			// 100x500.
			int width = Math.Max(ClientAreaMinimumWidth, balloonControl.Width);
			width = Math.Min(width, ClientAreaMaximumWidth);
			int height = Math.Max(ClientAreaMinimumHeight, balloonControl.Height);
			height = Math.Min(ClientAreaMaximumHeight, height);
			_clientAreaSize = new Size(width, height);

			_balloonPanel.Controls.Add(balloonControl);
			// InitializeComponent sets BackColor, which can already have created a brush in
			// OnBackColorChanged, so that brush is disposed before it is replaced.
			if (_backgroundBrush != null)
			{
				_backgroundBrush.Dispose();
			}
			_backgroundBrush = new SolidBrush(this.BackColor);
		}
		#endregion

		#region Properties
		public AnchorPosition AnchorPosition
		{
			get { return _anchorPosition; }
			set
			{
				if (_anchorPosition != value)
				{
					_anchorPosition = value;
					// Only a changed value drops the cached outline, because an Auto beak position
					// depends on the anchor.
					ResetGraphicsPath();
				}
			}
		}

		public Point AnchorOffset
		{
			get { return _anchorOffset; }
			set { _anchorOffset = value; }
		}

		public BeakPosition BeakPosition
		{
			get { return _beakPosition; }
			set
			{
				if (_beakPosition != value)
				{
					_beakPosition = value;
					ResetGraphicsPath();
				}
			}
		}

		public Control TargetControl
		{
			get { return _targetControl; }
			set
			{
				if (_targetControl != value)
				{
					// Detaches the handlers from the old target and its form before switching; the
					// next UpdateLayout attaches them to the new target.
					UnregisterLayoutTracking();
					_targetControl = value;
				}
			}
		}
		#endregion

		#region Methods
		public void Show(Control targetControl)
		{
			Show(targetControl, AnchorPosition.MiddleRight);
		}

		public void Show(Control targetControl, AnchorPosition anchorPosition)
		{
			Show(targetControl, anchorPosition, Point.Empty);
		}

		public void Show(Control targetControl, AnchorPosition anchorPosition, Point anchorOffset)
		{
			Show(targetControl, anchorPosition, anchorOffset, BeakPosition.Auto);
		}

		public void Show(BalloonDescriptor balloonDescriptor)
		{
			Show(balloonDescriptor.TargetControl, balloonDescriptor.AnchorPosition, balloonDescriptor.AnchorOffset, balloonDescriptor.BeakPosition);
		}

		public void Show(Control targetControl, AnchorPosition anchorPosition, Point anchorOffset, BeakPosition beakPosition)
		{
			TargetControl = targetControl;
			AnchorPosition = anchorPosition;
			AnchorOffset = anchorOffset;
			BeakPosition = beakPosition;

			Show(true);
		}

		public void Show(bool updateLayout)
		{
			if (this.TargetControl != null)
			{
				if (updateLayout)
				{
					UpdateLayout();
				}

				if (!this.IsDisposed)
				{
					base.Show();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Set form's region
			GraphicsPath path = GetGraphicsPath();
			// Building the path may resize the form, so the region is taken from the path on every
			// paint; pixels outside the region are not shown.
			Region = GetRegionFromGraphicsPath(path);

			// Paint form's graphics path
			e.Graphics.FillPath(_backgroundBrush, path);
			e.Graphics.DrawPath(_borderPen, path);

			base.OnPaint(e);
		}

		protected override void OnBackColorChanged(EventArgs e)
		{
			base.OnBackColorChanged(e);

			if (_backgroundBrush != null)
			{
				_backgroundBrush.Dispose();
			}
			_backgroundBrush = new SolidBrush(this.BackColor);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			UnregisterLayoutTracking();
			base.OnFormClosed(e);
		}

		private Region GetRegionFromGraphicsPath(GraphicsPath path)
		{
			// Widening a clone with a one-pixel pen and uniting it with the path keeps the border
			// pixels drawn on the outline inside the region; the cached path itself is left
			// untouched.
			GraphicsPath outlinePath = (GraphicsPath)path.Clone();
			outlinePath.Widen(Pens.Black); // add one pixel wide outline to the region

			Region region = new Region(outlinePath);
			region.Union(path);
			outlinePath.Dispose();

			return region;
		}

		private void UpdateLayout()
		{
			// A handler may set Handled and then supply a Descriptor, which replaces the anchor,
			// offset, beak and optionally the target. It may instead supply only an AnchorPoint,
			// which is used with the current settings. If the event is not handled, the anchor
			// comes from the target control.
			CustomBalloonLocationEventArgs e = new CustomBalloonLocationEventArgs();
			
			RaiseCustomBalloonLocation(e);

			if (e.Handled)
			{
				if (e.Descriptor != null)
				{
					this.AnchorPosition = e.Descriptor.AnchorPosition;
					this.AnchorOffset = e.Descriptor.AnchorOffset;
					this.BeakPosition = e.Descriptor.BeakPosition;

					// With a new target, the anchor is computed from it; without one,
					// e.AnchorPoint is used with the descriptor's beak position.
					if (e.Descriptor.TargetControl != null)
					{
						TargetControl = e.Descriptor.TargetControl;
						this.Location = CalcBalloonLocation(GetAnchorPoint());
					}
					else
					{
						this.Location = CalcBalloonLocation(e.AnchorPoint);
					}

					this.Invalidate();
				}
				else
				{
					Location = CalcBalloonLocation(e.AnchorPoint);
				}
			}
			else
			{
				Location = CalcBalloonLocation(GetAnchorPoint());
			}

			RegisterLayoutTracking();
		}

		private Point CalcBalloonLocation(Point anchorPoint)
		{
			// GetGraphicsPath rebuilds the outline and resizes the form first if needed.
			// GetBeakPoint takes the point at index 5 of the path, or Point.Empty for shorter
			// paths, and the form is placed so that point lands on the anchor. For example, anchor
			// (400,300) and beak point (4,30) give location (396,270).
			Point beakPoint = BalloonLayout.GetBeakPoint(GetGraphicsPath());
			return new Point(anchorPoint.X - beakPoint.X, anchorPoint.Y - beakPoint.Y);
		}

		private GraphicsPath GetGraphicsPath()
		{
			if (_path == null) 
			{
				BeakPosition beakPosition = GetBeakPosition();
				_path = _layout.RecalculateLayout(_clientAreaSize, beakPosition);

				// Adjust the size of the balloon 
				Size balloonSize = Size.Round(_path.GetBounds().Size);
				// GetBounds is fractional, so it is rounded, and one pixel is added on each axis
				// so the outline's last column and row fit inside the form; bounds of 140x130 give
				// a 141x131 form.
				Size = new Size(balloonSize.Width + 1, balloonSize.Height + 1);

				// Adjust the position of the balloon control within the balloon form
				_balloonPanel.Location = _layout.ClientArea.Location;
				_balloonPanel.Size = _layout.ClientArea.Size;
			}
			
			return _path;
		}

		private void ResetGraphicsPath()
		{
			_path = null;
		}

		private void RegisterLayoutTracking()
		{
			if (!_layoutTrackingRegistered)
			{
				// Moving or resizing either the target or its form re-runs UpdateLayout. The
				// target must be on a form here, since FindForm's result is dereferenced. Making
				// that form the Owner keeps the balloon above it.
				_targetControl.Move += new EventHandler(trackLayout);
				_targetControl.SizeChanged += new EventHandler(trackLayout);

				Form owner = _targetControl.FindForm();
				owner.Move += new EventHandler(trackLayout);
				owner.SizeChanged += new EventHandler(trackLayout);

				// Always keep owner focused
				Owner = owner;
			}

			_layoutTrackingRegistered = true;
		}

		private void UnregisterLayoutTracking()
		{
			if (_layoutTrackingRegistered)
			{
				_targetControl.Move -= new EventHandler(trackLayout);
				_targetControl.SizeChanged -= new EventHandler(trackLayout);

				Form owner = _targetControl.FindForm();
				// The target may no longer be on a form when tracking is removed, so only a form
				// that is found is detached.
				if (owner != null)
				{
					owner.Move -= new EventHandler(trackLayout);
					owner.SizeChanged -= new EventHandler(trackLayout);
				}

				// Always keep owner focused when the balloon is displayed
				// This reference will not prevent target form from being closed
				Owner = null;
			}

			_layoutTrackingRegistered = false;
		}

		private BeakPosition GetBeakPosition()
		{
			BeakPosition beakPosition = _beakPosition;

			// Auto picks the beak side facing the target. Anchors on the target's left put the
			// beak on the balloon's right, and right or middle anchors put it on the left.
			// TopCenter places a bottom beak, and BottomCenter a top beak. _beakPosition itself
			// stays Auto.
			if (beakPosition == BeakPosition.Auto)
			{
				// Select beak position based on the AnchorPosition
				switch (AnchorPosition)
				{
					case AnchorPosition.TopLeft:
					case AnchorPosition.MiddleLeft:
					case AnchorPosition.BottomLeft:
						beakPosition = BeakPosition.RightTop;
						break;
					case AnchorPosition.TopRight:
					case AnchorPosition.MiddleCenter:
					case AnchorPosition.MiddleRight:
					case AnchorPosition.BottomRight:
						beakPosition = BeakPosition.LeftTop;
						break;
					case AnchorPosition.TopCenter:
						beakPosition = BeakPosition.BottomLeft;
						break;
					case AnchorPosition.BottomCenter:
						beakPosition = BeakPosition.TopLeft;
						break;
				}
			}

			return beakPosition;
		}

		private Point GetAnchorPoint()
		{
			Debug.Assert(_targetControl != null);

			// Bounds are relative to the parent, so the parent converts them to screen
			// coordinates, and the target must have a parent. A target at screen (200,100) with
			// size 80x24, anchored MiddleRight, gives (280,112) before AnchorOffset is added.
			Rectangle targetRectangle = _targetControl.Parent.RectangleToScreen(_targetControl.Bounds);

			Point anchorPoint = targetRectangle.Location; // initialize with TopLeft anchor point

			switch (AnchorPosition)
			{
				case AnchorPosition.TopCenter:
					anchorPoint.Offset(targetRectangle.Width / 2, 0);
					break;
				case AnchorPosition.TopRight:
					anchorPoint.Offset(targetRectangle.Width, 0);
					break;
				case AnchorPosition.MiddleLeft:
					anchorPoint.Offset(0, targetRectangle.Height / 2);
					break;
				case AnchorPosition.MiddleCenter:
					anchorPoint.Offset(targetRectangle.Width / 2, targetRectangle.Height / 2);
					break;
				case AnchorPosition.MiddleRight:
					anchorPoint.Offset(targetRectangle.Width, targetRectangle.Height / 2);
					break;
				case AnchorPosition.BottomLeft:
					anchorPoint.Offset(0, targetRectangle.Height);
					break;
				case AnchorPosition.BottomCenter:
					anchorPoint.Offset(targetRectangle.Width / 2, targetRectangle.Height);
					break;
				case AnchorPosition.BottomRight:
					anchorPoint.Offset(targetRectangle.Width, targetRectangle.Height);
					break;
				case AnchorPosition.TopLeft:
				default:
					break;
			}

			anchorPoint.Offset(_anchorOffset);

			return anchorPoint;
		}		

		private void trackLayout(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		protected virtual void RaiseCustomBalloonLocation(CustomBalloonLocationEventArgs e)
		{
			if (CustomBalloonLocation != null)
			{
				CustomBalloonLocation(this, e);
			}
		}
		#endregion

		#region Nested Types
		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_backgroundBrush != null)
				{
					_backgroundBrush.Dispose();
				}

				if (_borderPen != null)
				{
					_borderPen.Dispose();
				}

				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_balloonPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			//
			// _balloonPanel
			//
			_balloonPanel.Location = new Point(13, 13);
			_balloonPanel.Name = "_balloonPanel";
			_balloonPanel.Size = new Size(219, 204);
			_balloonPanel.TabIndex = 0;
			//
			// BrariVanBalloonForm
			//
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(242, 235, 227);
			ClientSize = new System.Drawing.Size(244, 229);
			ControlBox = false;
			this.Controls.Add(this._balloonPanel);
			this.ForeColor = SystemColors.ControlText;
			FormBorderStyle = FormBorderStyle.None;
			this.Name = "BrariVanBalloonForm";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			this.Text = "BrariVanBalloonForm";
			this.ResumeLayout(false);
		}
		#endregion

		IContainer components = null;
		Panel _balloonPanel;
	}
}
