using System;
using System.Drawing;
using System.Windows.Forms;

namespace DRAVEVIO.Robotics.Tps.Controls
{
	/// <summary>
	/// Picture button: shows its up image, and its down image while pressed.
	/// </summary>
	public class TpsCtrlPicButtonEx : Control
	{
		private Image _upImage = null;
		private Image _downImage = null;
		private TpsCtrlPicButtonExConnectionLinePos _connectionLinePos = TpsCtrlPicButtonExConnectionLinePos.positionNone;
		private bool _pressed = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="TpsCtrlPicButtonEx"/> class.
		/// </summary>
		public TpsCtrlPicButtonEx() : base()
		{
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// Gets or sets the image shown when not pressed; the button takes its size.
		/// </summary>
		public Image UpImage
		{
			get
			{
				return this._upImage;
			}

			set
			{
				this._upImage = value;
				if (value != null)
				{
					this.Size = value.Size;
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the image shown while pressed.
		/// </summary>
		public Image DownImage
		{
			get
			{
				return this._downImage;
			}

			set
			{
				this._downImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the side on which a connection line is drawn.
		/// </summary>
		public TpsCtrlPicButtonExConnectionLinePos ConnectionLinePos
		{
			get
			{
				return this._connectionLinePos;
			}

			set
			{
				this._connectionLinePos = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Paints the image for the state, a frame and the connection line.
		/// </summary>
		/// <param name="pe">Paint event.</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			try
			{
				pe.Graphics.Clear(this.BackColor);
				Image image = (this._pressed && this._downImage != null) ? this._downImage : this._upImage;
				if (image != null)
				{
					pe.Graphics.DrawImage(image, 0, 0, image.Width, image.Height);
				}
				pe.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, this.Width - 1, this.Height - 1);
				if (this._connectionLinePos == TpsCtrlPicButtonExConnectionLinePos.positionLeft)
				{
					pe.Graphics.FillRectangle(Brushes.Black, 0, 0, 2, this.Height);
				}
				base.OnPaint(pe);
			}
			catch (Exception ex)
			{
				ExceptionHelp.HandleException(this, "OnPaint", ex);
			}
		}

		/// <summary>
		/// Shows the down image.
		/// </summary>
		/// <param name="e">Mouse event.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this._pressed = true;
			this.Invalidate();
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Shows the up image again.
		/// </summary>
		/// <param name="e">Mouse event.</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			this._pressed = false;
			this.Invalidate();
			base.OnMouseUp(e);
		}

		/// <summary>
		/// Sides for the connection line.
		/// </summary>
		public enum TpsCtrlPicButtonExConnectionLinePos
		{
			/// <summary>
			/// No line.
			/// </summary>
			positionNone,
			/// <summary>
			/// A line on the left side.
			/// </summary>
			positionLeft
		}
	}
}
