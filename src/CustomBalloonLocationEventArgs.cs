/*
 * Carries a CustomBalloonLocation handler's answer: Handled turns off the default anchor, and then
 * Descriptor replaces the placement settings or AnchorPoint gives the point the beak should touch.
 */
using System;
using System.Drawing;


namespace BrariVan.Application.Framework.WinForms
{
	public class CustomBalloonLocationEventArgs : EventArgs
	{
		bool _handled;
		Point _anchorPoint;
		BalloonDescriptor _descriptor;

		#region Constructors
		public CustomBalloonLocationEventArgs() { }
		#endregion

		#region Properties
		public bool Handled
		{
			get { return _handled; }
			set { _handled = value; }
		}

		public Point AnchorPoint
		{
			get { return _anchorPoint; }
			set { _anchorPoint = value; }
		}

		public BalloonDescriptor Descriptor
		{
			get { return _descriptor; }
			set { _descriptor = value; }
		}
		#endregion
	}
}
