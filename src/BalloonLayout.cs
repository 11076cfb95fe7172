using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrariVan.Application.Framework.WinForms
{
	class BalloonLayout
	{
		#region Constants
		private const int DefaultBeakMargin = 20;
		private const int DefaultCornerRadius = 7;
		private const int DefaultBeakOffset = 10;
		private const int DefaultClientAreaPadding = 10;
		#endregion

		#region Fields
		BeakPosition _beakPosition;
		GraphicsPath _path;

		int _cornerRadius = DefaultCornerRadius;
		int _beakOffset = DefaultBeakOffset;
		int _beakMargin = DefaultBeakMargin;
		int _clientAreaPadding = DefaultClientAreaPadding;
		Rectangle _clientArea = Rectangle.Empty;
		#endregion

		#region Constructors
		public BalloonLayout() { }
		#endregion

		#region Properties
		public int CornerRadius
		{
			get { return _cornerRadius; }
			set { _cornerRadius = value; }
		}

		public int ClientAreaPadding
		{
			get { return _clientAreaPadding; }
			set { _clientAreaPadding = value; }
		}

		public Rectangle ClientArea
		{
			get { return _clientArea; }
		}
		#endregion

		#region Methods
		public static Point GetBeakPoint(GraphicsPath path)
		{
			Point beakPoint = Point.Empty;

			if (path != null && path.PathPoints.Length > 5)
			{
				beakPoint = Point.Round(path.PathPoints[5]);
			}

			return beakPoint;
		}

		/// <summary>
		/// Determines the balloon bounds based on the balloon control's dimensions and orientation of the balloon's beak.
		/// </summary>
		/// <param name="clientArea">On input this argument contains the balloon control's bounds: its position would be relative to 
		/// the form that hosts the ballon control. On output, the method sets the position of the balloon control to be relative to 
		/// the new owner form of the balloon control (the form in modal mode).</param>
		/// <param name="beakPosition">The orientation of the balloon's beak.</param>
		/// <returns>Returns the balloon control's bounds within its owner form. That includes the area for the beak.</returns>
		private Rectangle GetBalloonBounds(ref Rectangle clientArea, BeakPosition beakPosition)
		{
			Point adjustPoint = new Point(ClientAreaPadding, ClientAreaPadding);
			int increaseWidthBy = 2 * ClientAreaPadding;
			int increaseHeightBy = 2 * ClientAreaPadding;

			switch (beakPosition)
			{
				case BeakPosition.TopLeft:
				case BeakPosition.TopCenter:
				case BeakPosition.TopRight:
					adjustPoint.Offset(0, _beakMargin);
					increaseHeightBy += _beakMargin;
					break;
				case BeakPosition.RightTop:
				case BeakPosition.RightCenter:
				case BeakPosition.RightBottom:
					increaseWidthBy += _beakMargin;
					break;
				case BeakPosition.BottomRight:
				case BeakPosition.BottomCenter:
				case BeakPosition.BottomLeft:
					increaseHeightBy += _beakMargin;
					break;
				case BeakPosition.LeftBottom:
				case BeakPosition.LeftCenter:
				case BeakPosition.LeftTop:
					adjustPoint.Offset(_beakMargin, 0);
					increaseWidthBy += _beakMargin;
					break;
			}

			Rectangle balloonBounds = new Rectangle(0, 0, clientArea.Width + increaseWidthBy - 1, clientArea.Height + increaseHeightBy - 1);
			clientArea.Location = new Point(clientArea.Location.X + adjustPoint.X, clientArea.Location.Y + adjustPoint.Y);

			return balloonBounds;
		}

		public GraphicsPath RecalculateLayout(Size clientAreaSize, BeakPosition beakPosition)
		{
			GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

			bool updateBeakOffset = false;
			_beakOffset = DefaultBeakOffset;
			_clientArea = new Rectangle(Point.Empty, clientAreaSize);

			Rectangle balloonBounds = GetBalloonBounds(ref _clientArea, beakPosition);

			Matrix matrix = new Matrix();
			int beakHeight = _beakMargin;
			Point[] beakPoints = new Point[] { Point.Empty, Point.Empty, Point.Empty };

			switch (beakPosition)
			{				
				case BeakPosition.TopCenter:
					_beakOffset = ((balloonBounds.Width - _cornerRadius * 2) / 2) + 1; // Offset the beak to the middle of the balloon
					break;
				case BeakPosition.TopRight:
					updateBeakOffset = true;
					break;
				case BeakPosition.RightTop:
					balloonBounds.Size = new Size(balloonBounds.Height, balloonBounds.Width);
					matrix.Translate(balloonBounds.Height, 0);
					matrix.Rotate(90.0f);
					break;
				case BeakPosition.RightCenter:
					balloonBounds.Size = new Size(balloonBounds.Height, balloonBounds.Width);
					matrix.Translate(balloonBounds.Height, 0);
					matrix.Rotate(90.0f);
					_beakOffset = ((balloonBounds.Width - _cornerRadius * 2) / 2) + 1; // Offset the beak to the middle of the balloon
					break;
				case BeakPosition.RightBottom:
					balloonBounds.Size = new Size(balloonBounds.Height, balloonBounds.Width);
					matrix.Translate(balloonBounds.Height, 0);
					matrix.Rotate(90.0f);
					updateBeakOffset = true;
					break;
				case BeakPosition.BottomRight:
					matrix.Translate(balloonBounds.Width, balloonBounds.Height);
					matrix.Rotate(180.0f);
					break;
				case BeakPosition.BottomCenter:
					matrix.Translate(balloonBounds.Width, balloonBounds.Height);
					matrix.Rotate(180.0f);
					_beakOffset = ((balloonBounds.Width - _cornerRadius * 2) / 2) + 1; // Offset the beak to the middle of the balloon
					break;
				case BeakPosition.BottomLeft:
					matrix.Translate(balloonBounds.Width, balloonBounds.Height);
					matrix.Rotate(180.0f);
					updateBeakOffset = true;
					break;
				case BeakPosition.LeftBottom:
					balloonBounds.Size = new Size(balloonBounds.Height, balloonBounds.Width);
					matrix.Translate(0, balloonBounds.Width);
					matrix.Rotate(-90.0f);
					break;
				case BeakPosition.LeftCenter:
					balloonBounds.Size = new Size(balloonBounds.Height, balloonBounds.Width);
					matrix.Translate(0, balloonBounds.Width);
					matrix.Rotate(-90.0f);
					_beakOffset = ((balloonBounds.Width - _cornerRadius * 2) / 2) + 1; // Offset the beak to the middle of the balloon
					break;
				case BeakPosition.LeftTop:
					balloonBounds.Size = new Size(balloonBounds.Height, balloonBounds.Width);
					matrix.Translate(0, balloonBounds.Width);
					matrix.Rotate(-90.0f);
					updateBeakOffset = true;
					break;
				case BeakPosition.TopLeft:
				default:
					//
					// Do nothing, this is the default orientation
					//
					break;
			}

			int beakOffset = _beakOffset;
			int beakOffsetMinimum = ((balloonBounds.Width - _cornerRadius * 2) / 2) + 1;
			int adjust = _cornerRadius;

			if (updateBeakOffset)
			{
				// Compute beak offset from right to left
				beakOffset = balloonBounds.Width - adjust * 2 - beakOffset + 1;
			}

			if (beakOffset < beakOffsetMinimum)
			{
				beakPoints[0] = new Point((int)(beakOffset + adjust), (int)(balloonBounds.Y + beakHeight));
				beakPoints[1] = new Point((int)(beakOffset + adjust), (int)(balloonBounds.Y));
				beakPoints[2] = new Point((int)(beakOffset + beakHeight + adjust), (int)(balloonBounds.Y + beakHeight));
			}
			else if (beakOffset > beakOffsetMinimum)
			{
				beakPoints[0] = new Point((int)(beakOffset - beakHeight + adjust), (int)(balloonBounds.Y + beakHeight));
				beakPoints[1] = new Point((int)(beakOffset + adjust), (int)(balloonBounds.Y));
				beakPoints[2] = new Point((int)(beakOffset + adjust), (int)(balloonBounds.Y + beakHeight));
			}
			else
			{
				//
				// Set the beak for the ballon to be drawn in the middle
				//
				beakPoints[0] = new Point((int)(beakOffset - beakHeight + adjust), (int)(balloonBounds.Y + beakHeight));
				beakPoints[1] = new Point((int)(beakOffset + adjust), (int)(balloonBounds.Y));
				beakPoints[2] = new Point((int)(beakOffset + beakHeight + adjust), (int)(balloonBounds.Y + beakHeight));
			}

			// Build the path by adding all graphics elements to the whole path

			int size = 2 * CornerRadius;
			path.AddArc(balloonBounds.Left, balloonBounds.Top + beakHeight, size, size, 180, 90);

			path.AddLine(beakPoints[0], beakPoints[1]);
			path.AddLine(beakPoints[1], beakPoints[2]);

			path.AddArc(balloonBounds.Width - size, balloonBounds.Top + beakHeight, size, size, -90, 90);
			path.AddArc(balloonBounds.Width - size, balloonBounds.Bottom - size, size, size, 0, 90);
			path.AddArc(balloonBounds.Left, balloonBounds.Bottom - size, size, size, 90, 90);

			path.CloseAllFigures();
			path.Transform(matrix);
			matrix.Dispose();

			_path = path;
			_beakPosition = beakPosition;

			return _path;
		}
		#endregion		
	}
}
