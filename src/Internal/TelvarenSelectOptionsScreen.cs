using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Components;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.UserInterface;

namespace Cognex.Telvaren.Components.Internal
{
	/// <summary>
	/// Provides a full screen UI for choosing one of a list of options
	/// </summary>
	[CLSCompliant(false)]
	public class TelvarenSelectOptionsScreen : TelvarenScreen
	{
		/// <summary>
		/// One screen instance is shared by every caller of Show, so only one select option screen
		/// can be open at a time.
		/// </summary>
		private static TelvarenSelectOptionsScreen __selectOptionsScreen;

		private TelvarenButton btnOk;
		private TelvarenButton btnCancel;
		private TelvarenGroupBox grpOptions;
		private TelvarenButton[] _optionButtons = new TelvarenButton[0];
		private string[] _options = new string[0];
		private int _selectedIndex = -1;
		private System.Globalization.CultureInfo _culture = TelvarenApplication.Culture;

		/// <summary>
		/// C'tor
		/// </summary>
		public TelvarenSelectOptionsScreen()
			: base(false)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Static method to handle showing the select option screen.
		/// </summary>
		/// <param name="parent"><see cref="ITelvarenScreenContainer"/> to show screen on</param>
		/// <param name="selectedIndex">Index of the option marked at first</param>
		/// <param name="options">Texts of the options</param>
		/// <param name="onClosed">Delegate called when the screen closes, with the result, index and text</param>
		public static void Show(ITelvarenScreenContainer parent, int selectedIndex, string[] options,
			TelvarenSelectOptionCompletedHandler onClosed)
		{
			// The texts are fixed when the screen is constructed, so a culture change means a new
			// instance, as for the text entry screen.
			if ((__selectOptionsScreen == null) || __selectOptionsScreen.IsDisposed || (__selectOptionsScreen._culture != TelvarenApplication.Culture))
			{
				if (__selectOptionsScreen != null && __selectOptionsScreen.IsClosed)
				{
					__selectOptionsScreen.Dispose();
				}
				__selectOptionsScreen = new TelvarenSelectOptionsScreen();
			}

			TelvarenSelectOptionsScreen screen = __selectOptionsScreen;
			string[] choices = (options == null) ? new string[0] : options;
			screen.Initialize(selectedIndex, choices);

			parent.ShowScreen(screen,
				result =>
				{
					try
					{
						if (onClosed != null)
						{
							// Anything but OK hands back the original choice.
							int index = (result == TelvarenDialogResult.OK) ? screen.SelectedIndex : selectedIndex;
							onClosed(result, index, (index >= 0 && index < choices.Length) ? choices[index] : null);
						}
					}
					catch (Exception ex)
					{
						TelvarenApplication.LogCriticalException("ShowScreen", ex);
					}
				});
		}

		/// <summary>
		/// Cancel the <see cref="TelvarenSelectOptionsScreen"/> screen
		/// </summary>
		/// <param name="result">The result to pass back to onClosed</param>
		public static void Cancel(TelvarenDialogResult result)
		{
			try
			{
				// Calling Cancel when no screen is showing has no effect.
				__selectOptionsScreen.Close(result);
			}
			catch
			{
			}
		}

		/// <summary>
		/// The index of the option chosen, or -1
		/// </summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
		}

		private void Initialize(int selectedIndex, string[] options)
		{
			_options = options;

			foreach (TelvarenButton button in _optionButtons)
			{
				button.Dispose();
			}

			_optionButtons = new TelvarenButton[_options.Length];
			int height = Math.Max(30, Math.Min(60, (this.grpOptions.Height - 10) / Math.Max(1, _options.Length)));
			for (int i = 0; i < _options.Length; i++)
			{
				TelvarenButton button = new TelvarenButton();
				button.Bounds = new Rectangle(10, 5 + i * height, this.grpOptions.Width - 20, height - 4);
				button.Name = "btnOption" + i;
				button.Text = _options[i];
				button.Tag = i;
				button.Click += new EventHandler(this.option_Click);
				this.grpOptions.Controls.Add(button);
				_optionButtons[i] = button;
			}

			Select(selectedIndex);
		}

		private void Select(int index)
		{
			_selectedIndex = (index >= 0 && index < _options.Length) ? index : -1;
			for (int i = 0; i < _optionButtons.Length; i++)
			{
				_optionButtons[i].Latched = (i == _selectedIndex);
			}
			this.btnOk.Enabled = (_selectedIndex >= 0);
		}

		private void option_Click( object sender, EventArgs e )
		{
			try
			{
				Select((int)((TelvarenButton)sender).Tag);
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "option_Click", ex );
			}
		}

		private void btnOk_Click( object sender, EventArgs e )
		{
			try
			{
				Close(TelvarenDialogResult.OK);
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

		private void InitializeComponent()
		{
			this.btnOk = new TelvarenButton();
			this.btnCancel = new TelvarenButton();
			this.grpOptions = new TelvarenGroupBox();
			this.SuspendLayout();

			this.grpOptions.Bounds = new Rectangle(10, 10, 570, 580);
			this.grpOptions.Name = "grpOptions";
			this.btnOk.Bounds = new Rectangle(600, 10, 180, 60);
			this.btnOk.Name = "btnOk";
			this.btnOk.Text = Strings.OK;
			this.btnOk.Click += new EventHandler(this.btnOk_Click);
			this.btnCancel.Bounds = new Rectangle(600, 80, 180, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Text = Strings.Cancel;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

			this.Controls.Add(this.grpOptions);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.Size = new Size(800, 600);
			this.ResumeLayout(false);
		}
	}
}
