using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Components;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Components.Internal
{
	/// <summary>
	/// Provides a full screen UI for number entry, with a keypad and step buttons
	/// </summary>
	[CLSCompliant(false)]
	public class TelvarenNumericEntryScreen : TelvarenScreen
	{
		/// <summary>
		/// One screen instance is shared by every caller of Show, so only one numeric entry screen
		/// can be open at a time.
		/// </summary>
		private static TelvarenNumericEntryScreen __numericEntryScreen;

		private TelvarenLabel lblPrompt;
		private TelvarenLabel lblValue;
		private TelvarenLabel lblStatus;
		private TelvarenButton btnOk;
		private TelvarenButton btnCancel;
		private TelvarenButton btnStepUp;
		private TelvarenButton btnStepDown;
		private TelvarenGroupBox grpKeypad;

		private string _text = String.Empty;
		private bool _replaceOnType;
		private System.Globalization.CultureInfo _culture = TelvarenApplication.Culture;
		private double _min;
		private double _max;
		private double _step;
		private int _decimalPlaces;
		private TelvarenNumericValidator _validator;

		/// <summary>
		/// C'tor
		/// </summary>
		public TelvarenNumericEntryScreen()
			: base(false)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Static method to handle showing the numeric entry screen.
		/// </summary>
		/// <param name="parent"><see cref="ITelvarenScreenContainer"/> to show screen on</param>
		/// <param name="value">Number to edit</param>
		/// <param name="min">Smallest number accepted</param>
		/// <param name="max">Largest number accepted</param>
		/// <param name="step">Change made by the step buttons</param>
		/// <param name="decimalPlaces">Decimals shown</param>
		/// <param name="validator">Validator of the entered text.  Pass null for no validator</param>
		/// <param name="onClosed">Delegate called when the screen closes, with the result and number</param>
		public static void Show(ITelvarenScreenContainer parent, double value, double min, double max, double step,
			int decimalPlaces, TelvarenNumericValidator validator, TelvarenNumericEditCompletedHandler onClosed)
		{
			// The texts are fixed when the screen is constructed, so a culture change means a new
			// instance, as for the text entry screen.
			if ((__numericEntryScreen == null) || __numericEntryScreen.IsDisposed || (__numericEntryScreen._culture != TelvarenApplication.Culture))
			{
				if (__numericEntryScreen != null && __numericEntryScreen.IsClosed)
				{
					__numericEntryScreen.Dispose();
				}
				__numericEntryScreen = new TelvarenNumericEntryScreen();
			}

			TelvarenNumericEntryScreen screen = __numericEntryScreen;
			screen.Initialize(value, min, max, step, decimalPlaces, validator);

			parent.ShowScreen(screen,
				result =>
				{
					try
					{
						if (onClosed != null)
						{
							// Anything but OK, or an OK forced through Cancel on text that is not a
							// number, hands back the original value.
							double number;
							onClosed(result, (result == TelvarenDialogResult.OK && screen.TryGetValue(out number)) ? number : value);
						}
					}
					catch (Exception ex)
					{
						TelvarenApplication.LogCriticalException("ShowScreen", ex);
					}
				});
		}

		/// <summary>
		/// Cancel the <see cref="TelvarenNumericEntryScreen"/> screen
		/// </summary>
		/// <param name="result">The result to pass back to onClosed</param>
		public static void Cancel(TelvarenDialogResult result)
		{
			try
			{
				// Calling Cancel when no screen is showing has no effect.
				__numericEntryScreen.Close(result);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The entered text as a number; false when it is not one
		/// </summary>
		public bool TryGetValue(out double number)
		{
			return double.TryParse(_text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
		}

		private void Initialize(double value, double min, double max, double step, int decimalPlaces, TelvarenNumericValidator validator)
		{
			_min = min;
			_max = max;
			_step = step;
			_decimalPlaces = Math.Max(0, decimalPlaces);
			_validator = validator;

			this.lblPrompt.Text = string.Format("{0} {1} - {2}", Strings.EnterANumberBetween, Format(min), Format(max));
			SetText(Format(value));
			// As the text entry screen selects its text, the first digit typed replaces the value.
			_replaceOnType = true;
		}

		private string Format(double value)
		{
			return value.ToString("F" + _decimalPlaces, CultureInfo.CurrentCulture);
		}

		private void SetText(string text)
		{
			_text = text;
			_replaceOnType = false;
			this.lblValue.Text = text;
			this.lblStatus.Text = String.Empty;
			this.lblStatus.Visible = false;
		}

		private void ShowStatus(string message)
		{
			this.lblStatus.Text = message;
			this.lblStatus.Visible = true;
		}

		/// <summary>
		/// Returns null when the text is a number in range that the validator accepts, else the
		/// message to show.
		/// </summary>
		private string Validate()
		{
			double number;
			if (!TryGetValue(out number))
			{
				return Strings.InvalidEntry;
			}

			if (number < _min || number > _max)
			{
				return string.Format("{0} {1} - {2}", Strings.ValueOutOfRange, Format(_min), Format(_max));
			}

			return (_validator != null) ? _validator(_text) : null;
		}

		private void btnOk_Click( object sender, EventArgs e )
		{
			try
			{
				string message = Validate();
				if (message == null)
				{
					Close(TelvarenDialogResult.OK);
				}
				else
				{
					ShowStatus(message);
				}
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnOk_Click", ex );
			}
		}

		private void btnCancel_Click( object sender, EventArgs e )
		{
			try
			{
				Close(TelvarenDialogResult.Canceled);
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnCancel_Click", ex );
			}
		}

		private void Step(double change)
		{
			double number;
			if (!TryGetValue(out number))
			{
				number = _min;
			}

			SetText(Format(Math.Max(_min, Math.Min(_max, number + change))));
		}

		private void btnStepUp_Click( object sender, EventArgs e )
		{
			try
			{
				Step(_step);
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnStepUp_Click", ex );
			}
		}

		private void btnStepDown_Click( object sender, EventArgs e )
		{
			try
			{
				Step(-_step);
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnStepDown_Click", ex );
			}
		}

		/// <summary>
		/// Digit keys type their digit and the point key the decimal separator (once); the minus
		/// key changes the sign and the backspace key removes the last character. The first digit
		/// or point typed after Show replaces the shown value, and backspace then clears it.
		/// </summary>
		private void key_Click( object sender, EventArgs e )
		{
			try
			{
				string key = (string)((TelvarenButton)sender).Tag;
				NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
				string text = (_replaceOnType && key != KeySign) ? String.Empty : _text;

				if (key == KeyBackspace)
				{
					SetText((text.Length > 0) ? text.Substring(0, text.Length - 1) : text);
				}
				else if (key == KeySign)
				{
					SetText(text.StartsWith(nfi.NegativeSign) ? text.Substring(nfi.NegativeSign.Length) : nfi.NegativeSign + text);
				}
				else if (key == KeyPoint)
				{
					SetText((text.IndexOf(nfi.NumberDecimalSeparator) < 0) ? text + nfi.NumberDecimalSeparator : text);
				}
				else
				{
					SetText(text + key);
				}
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "key_Click", ex );
			}
		}

		private const string KeyPoint = "point";
		private const string KeySign = "sign";
		private const string KeyBackspace = "backspace";

		private void InitializeComponent()
		{
			NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
			this.lblPrompt = new TelvarenLabel();
			this.lblValue = new TelvarenLabel();
			this.lblStatus = new TelvarenLabel();
			this.btnOk = new TelvarenButton();
			this.btnCancel = new TelvarenButton();
			this.btnStepUp = new TelvarenButton();
			this.btnStepDown = new TelvarenButton();
			this.grpKeypad = new TelvarenGroupBox();
			this.SuspendLayout();

			this.lblPrompt.Bounds = new Rectangle(10, 10, 560, 40);
			this.lblPrompt.Name = "lblPrompt";
			this.lblValue.Bounds = new Rectangle(10, 60, 560, 50);
			this.lblValue.BackColor = Color.White;
			this.lblValue.Name = "lblValue";
			this.lblStatus.Bounds = new Rectangle(10, 120, 560, 40);
			this.lblStatus.ForeColor = Color.Red;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Visible = false;

			this.btnOk.Bounds = new Rectangle(600, 10, 180, 60);
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = Strings.OK;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.Bounds = new Rectangle(600, 80, 180, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Strings.Cancel;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.btnStepUp.Bounds = new Rectangle(600, 180, 180, 60);
			this.btnStepUp.Name = "btnStepUp";
			this.btnStepUp.Text = "+";
			this.btnStepUp.Click += new EventHandler(this.btnStepUp_Click);
			this.btnStepDown.Bounds = new Rectangle(600, 250, 180, 60);
			this.btnStepDown.Name = "btnStepDown";
			this.btnStepDown.Text = "-";
			this.btnStepDown.Click += new EventHandler(this.btnStepDown_Click);

			this.grpKeypad.Bounds = new Rectangle(10, 170, 560, 380);
			this.grpKeypad.Name = "grpKeypad";
			string[] keys = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", KeyPoint, KeySign, KeyBackspace };
			string[] texts = { "7", "8", "9", "4", "5", "6", "1", "2", "3", "0", nfi.NumberDecimalSeparator, "+/" + nfi.NegativeSign, "<-" };
			for (int i = 0; i < keys.Length; i++)
			{
				TelvarenButton key = new TelvarenButton();
				key.Bounds = new Rectangle(10 + (i % 3) * 180, 10 + (i / 3) * 72, 170, 64);
				key.Name = "btnKey" + i;
				key.Tag = keys[i];
				key.Text = texts[i];
				key.Click += new EventHandler(this.key_Click);
				this.grpKeypad.Controls.Add(key);
			}

			this.Controls.Add(this.lblPrompt);
			this.Controls.Add(this.lblValue);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnStepUp);
			this.Controls.Add(this.btnStepDown);
			this.Controls.Add(this.grpKeypad);
			this.Size = new Size(800, 600);
			this.ResumeLayout(false);
		}
	}
}
