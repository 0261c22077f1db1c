using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.Components;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Components.Properties;
using Cognex.Telvaren.Implementation;

namespace Cognex.Telvaren.Components.Internal
{
	/// <summary>
	/// Provides a full screen UI for text entry
	/// </summary>
	[CLSCompliant(false)]
	public class TelvarenTextEntryScreen : TelvarenScreen
	{
		/// <summary>
		/// Delegate called when editing has completed
		/// </summary>
		/// <param name="result">Result of the edit</param>
		/// <param name="newValue">Edited text</param>
		public delegate void EditCompletedHandler(TelvarenDialogResult result, string newValue);

		/// <summary>
		/// Delegate used to validate text.  Returns null if valid, otherwise an error message
		/// </summary>
		/// <param name="text">Text to validate</param>
		public delegate string Validator(string text);

		///<summary>Subclass of text boxes to fire events when the selection may have changed</summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
		public class SelectionChangedTextBox : TextBox
		{
			/// <summary/>
			private Timer _timer;

			///<summary> Called when the selection may have changed, but delay to account for left arrow key </summary>
			public event EventHandler SelectionMayHaveChanged;

			///<summary/>
			public SelectionChangedTextBox()
			{
				// The delay lets the text box finish moving the caret after a Left arrow before
				// listeners read the selection.
				_timer = new Timer();
				_timer.Tick += new EventHandler(this.OnFireEvent);
				// The delay is 400 ms.
				_timer.Interval = 400; 
			}

			///<summary> 
			/// Clean up any resources being used.
			///</summary>
			protected override void Dispose(bool disposing)
			{
				if (disposing && (_timer != null))
				{
					// The timer is stopped and unhooked before disposal so that no tick can reach
					// a disposed text box.
					_timer.Enabled = false;
					_timer.Tick -= new EventHandler(this.OnFireEvent);
					_timer.Dispose();
					_timer = null;
				}

				base.Dispose(disposing);
			}

			/// <summary>
			/// Called when a key is released
			/// </summary>
			/// <param name="e">Event arguments</param>
			protected override void OnKeyUp(KeyEventArgs e)
			{
				base.OnKeyUp(e);

				if (e.KeyCode == Keys.Left)
				{
					StartFireSelectionMayHaveChanged();
				}
				else
				{
					FireSelectionMayHaveChanged();
				}
			}

			/// <summary>
			/// Called when the mouse is released
			/// </summary>
			/// <param name="e">Event arguments</param>
			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);

				FireSelectionMayHaveChanged();
			}

			/// <summary>
			/// Start the timer which will fire the selection change event, to account fot delay caused by left arrow key
			/// </summary>
			private void StartFireSelectionMayHaveChanged()
			{
				if (_timer != null)
				{
					// Turning the timer off and on restarts the full interval, so repeated Left
					// presses raise one event 400 ms after the last press.
					_timer.Enabled = false;
					_timer.Enabled = true;
				}
			}

			/// <summary>
			/// Method called when the timer is fired
			/// </summary>
			/// <param name="sender">unused</param>
			/// <param name="e">Unused</param>
			private void OnFireEvent(object sender, EventArgs e)
			{
				try
				{
					FireSelectionMayHaveChanged();
				}
				catch (Exception ex)
				{
					TelvarenApplication.LogCriticalException("OnFireEvent", ex);
				}
			}

			/// <summary>
			/// Method to raise the event
			/// </summary>
			private void FireSelectionMayHaveChanged()
			{
				if (_timer != null)
				{
					// Stopping the timer here means an immediate fire also cancels any pending
					// delayed fire, so the event is not raised twice.
					_timer.Enabled = false;
				}

				if (this.SelectionMayHaveChanged != null)
				{
					this.SelectionMayHaveChanged(this, System.EventArgs.Empty);
				}

			}
		}

		#region Internal Members

		/// <summary>
		/// One screen instance is shared by every caller of Show, so only one text entry screen can
		/// be open at a time.
		/// </summary>
		private static TelvarenTextEntryScreen __textEntryScreen = new TelvarenTextEntryScreen();

		/// <summary>
		/// Static method to handle showing the text entry screen.  This screen cannot
		/// be shown if a text entry screen is already shown
		/// </summary>
		/// <param name="parent"><see cref="ITelvarenScreenContainer"/> to show screen on</param>
		/// <param name="prompt">Text prompt to display when editing</param>
		/// <param name="text">Text to edit</param>
		/// <param name="password">password</param>
		/// <param name="maxLength">Max length of text.  &lt;= 0 = no limit</param>
		/// <param name="validator">Text validator to use when editing text.  Pass null for no validator</param>
		/// <param name="onClosed">Delegate called when text is edited.  Passes the result and text</param>
		public static void Show(ITelvarenScreenContainer parent, string prompt, string text,
			bool password, int maxLength, Validator validator, EditCompletedHandler onClosed)
		{
			// The Asian character processor and the localized resources are fixed when the screen
			// is constructed, so a culture change means the old instance is disposed and a new one
			// is built for the new culture.
			if ((__textEntryScreen == null) || (__textEntryScreen._culture != TelvarenApplication.Culture))
			{
				if (__textEntryScreen != null)
				{
					__textEntryScreen.Dispose();
					__textEntryScreen = null;
				}
				__textEntryScreen = new TelvarenTextEntryScreen();
			}

			// If no instance is available, the caller still gets its onClosed callback, with
			// Aborted and the original text, so it is never left waiting.
			if (__textEntryScreen == null)
			{
				// Very odd happening where it is returning null here.
				try
				{
					if (onClosed != null)
					{
						onClosed(TelvarenDialogResult.Aborted, text);
					}
				}
				catch (Exception ex)
				{
					TelvarenTrace.TraceError("Exception in TelvarenTextEntryScreen.Show\r\n" + ex.ToString());
				}
				return;
			}

			// The edit box stays hidden while it is loaded and the screen is shown, then appears
			// only after the screen has been refreshed.
			__textEntryScreen.txtEntry.Visible = false;
			__textEntryScreen.Initialize(prompt, text, password, maxLength, validator);

			parent.ShowScreen(__textEntryScreen,
				result =>
				{
					try
					{
						if (result == TelvarenDialogResult.OK)
						{
							text = __textEntryScreen.Text;
						}

						if (onClosed != null)
						{
							// The callback gets the edited text after OK and the original text
							// for any other result.
							onClosed(result, text);
						}
					}
					catch (Exception ex)
					{
						TelvarenApplication.LogCriticalException("ShowScreen", ex);
					}
				}
				);

			__textEntryScreen.Refresh();

			__textEntryScreen.txtEntry.Visible = true;
			__textEntryScreen.txtEntry.Refresh();
			// Needed for devices that act strange with the softKeyBar ID screen overlaying the keyboard
			__textEntryScreen.txtEntry.Focus();
		}

		/// <summary>
		/// Cancel the <see cref="TelvarenTextEntryScreen"/> screen
		/// </summary>
		/// <param name="result">The result to pass back to onClosed</param>
		public static void Cancel(TelvarenDialogResult result)
		{
			try
			{
				// Any exception from closing is swallowed, so calling Cancel when no screen is
				// showing has no effect.
				__textEntryScreen.Close(result);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Handle going to <see cref="TelvarenControl.Focus"/> here, since default action
		/// is to focus on the first control in <see cref="ITelvarenScreenContainer.Controls"/>
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnGotFocus(EventArgs e)
		{
			try
			{
				// Transfer focus to the text entry control
				this.txtEntry.Focus();
			}
			catch (Exception ex)
			{
				TelvarenApplication.LogCriticalException("OnGotFocus", ex);
			}
		}

		#endregion

		#region Private Fields

		private Validator _textValidator;
		private ITelvarenAsianCharacterProcessor _asianLangProcessor;

		private System.ComponentModel.IContainer components;
		private SelectionChangedTextBox txtEntry;
		private TelvarenLabel lblPrompt;
		private TelvarenLabel lblStatus;
		private TelvarenButton btnCancel;
		private TelvarenButton btnOk;
		private TelvarenGroupBox grpKeyboard;
		private TelvarenButton btnCapsLock;
		private TelvarenButton btnShift;
		private TelvarenButton btnSpacebar;
		private TelvarenButton btnBackspace;
		private TelvarenButton btnAlt;
		private TelvarenButton btnRight;
		private TelvarenButton btnLeft;
		private TelvarenGroupBox grpEditControl;
		private TelvarenKeyStrip telvarenKeyStrip1;
		private TelvarenKeyStrip telvarenKeyStrip2;
		private TelvarenKeyStrip telvarenKeyStrip3;
		private TelvarenKeyStrip telvarenKeyStrip4;

		private string _text = String.Empty;
		private System.Globalization.CultureInfo _culture = TelvarenApplication.Culture;
		#endregion

		/// <summary>
		/// C'tor
		/// </summary>
		public TelvarenTextEntryScreen()
			: base(false)
		{
			InitializeComponent();

			this.Resize += OnSizeChanged; 

			// The processor is chosen once, from the culture at construction time. For any other
			// language it stays null, and every Asian code path is skipped.
			if ( TelvarenApplication.Culture.TwoLetterISOLanguageName == "ja" )
			{
				_asianLangProcessor = new TelvarenCharacterProcessorJapanese();
			}
			else if ( TelvarenApplication.Culture.TwoLetterISOLanguageName == "zh" )
			{
				_asianLangProcessor = new TelvarenCharacterProcessorChinese();
			}
			else if ( TelvarenApplication.Culture.TwoLetterISOLanguageName == "ko" )
			{
				_asianLangProcessor = new TelvarenCharacterProcessorKorean();
			}
		}

		/// <summary>
		/// Initialize screen
		/// </summary>
		/// <param name="prompt">prompt</param>
		/// <param name="text">text</param>
		/// <param name="password">password</param>
		/// <param name="maxLength">maximum length</param>
		/// <param name="validator">callback to check validity</param>
		public void Initialize(string prompt, string text, bool password, int maxLength, Validator validator)
		{
			if ( prompt == null )
			{
				prompt = String.Empty;
			}

			if ( text == null )
			{
				text = String.Empty;
			}
			_text = text;

			this.lblPrompt.Text = prompt;
			// A maxLength of zero or less means a limit of 255 characters, not unlimited.
			this.txtEntry.MaxLength = ((maxLength <= 0) ? 255 : maxLength);

			// Longer input is cut to fit the limit, so a 300-character value with no limit given
			// is shown as its first 255 characters.
			this.txtEntry.Text = (text.Length > this.txtEntry.MaxLength) ? text.Substring(0, this.txtEntry.MaxLength) : text;

			// '\0' turns off masking, so reused instances show plain text again after a password
			// edit.
			this.txtEntry.PasswordChar = password ? '*' : '\0';

			this.txtEntry.SelectAll();

			_textValidator = validator;

			// Shift is a one-shot key and must not carry over from a previous edit. Caps lock and
			// alt keep their state.
			this.SetShiftState( false ); // Defaults to uppercase text
			ValidateText();

			if ( _asianLangProcessor != null )
			{
                // The processor is resynced with the new text and selection so that any
                // composition left from the previous edit is dropped.
                _asianLangProcessor.CheckText( this.txtEntry.Text, this.txtEntry.SelectionStart, this.txtEntry.SelectionLength );
                this.HandleAsianSuggestions();
			}
		}

		/// <summary>
		/// Event handling method for size change - when the size of the screen changes
		/// or when it is initialized, make sure that the controls are the right size
		/// and in the right location
		/// </summary>
		/// <param name="sender">Used to minimize the number of methods needed to handle this</param>
		/// <param name="e">Needed to minimize the number of methods needed to handle this</param>
		[SuppressMessage( "Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Cognex.Telvaren.Controls.TelvarenControl.set_Text(System.String)" )]
		private void OnSizeChanged( object sender, EventArgs e )
		{
			// If it is not service, autosize the control.  This is needed for CF
			// because it is slightly different on different devices
			if ( this.grpKeyboard.Anchor != AnchorStyles.Top )
			{
				this.grpKeyboard.Anchor = AnchorStyles.Top;
			}

			const int minWidth = 800;
			const int desiredWidth = 772;

			int x;
			if ( this.ClientSize.Width < minWidth )
			{
				this.grpKeyboard.Location = new Point( 2, this.grpKeyboard.Location.Y );
				this.grpKeyboard.Width = ( this.ClientSize.Width - 4 );
			}
			else
			{
				this.grpKeyboard.Width = desiredWidth;
				// The keyboard is centred in the client area. For example, at a width of 1024 the
				// x position is (1024 - 772) / 2 = 126.
				x = Convert.ToInt32( Math.Round( ( this.ClientSize.Width - this.grpKeyboard.Width ) / 2.0, 0 ) );
				this.grpKeyboard.Location = new Point( x, this.grpKeyboard.Location.Y );
			}

			// On screens shorter than 480 pixels, OK and Cancel become 50x50 icon buttons at the
			// top right. Emptying the OK text makes this block run only once.
			if ( this.ClientSize.Height < 480 && this.btnOk.Text.Length > 0 ) // only remove it once
			{
				this.btnOk.Text = "";

				// These sizes come from the shared static instance, not from this instance.
				this.lblPrompt.Width = __textEntryScreen.Width - 100;
				if ( this.btnCancel != null )
				{
					this.btnCancel.Text = "";
					this.btnCancel.Bounds = new Rectangle( __textEntryScreen.Width - 50, 0, 50, 50 );
					this.btnOk.Bounds = new Rectangle( __textEntryScreen.Width - 100, 0, 50, 50 );
					this.btnOk.BringToFront();
					this.btnCancel.BringToFront();
				}
				else
				{
					this.btnOk.Bounds = new Rectangle( __textEntryScreen.Width - 50, 0, 50, 50 );
					this.btnOk.BringToFront();
				}
			}
		}

		/// <summary>
		/// accessor to the text
		/// </summary>
		public string Text
		{
			get { return _text; }
			set { this.txtEntry.Text = value; }
		}

		/// <summary>
		/// Event handling method for KeyPress events in the text entry area.  If
		/// '\r' then close the screen with result <see cref="TelvarenDialogResult.OK"/>.
		/// On escape, close with <see cref="TelvarenDialogResult.Canceled"/>
		/// </summary>
		/// <param name="sender">Used to minimize the number of methods needed to handle this</param>
		/// <param name="e">Needed to minimize the number of methods needed to handle this</param>
		[SuppressMessage( "Microsoft.Globalization", "CA1305:SpecifyIFormatProvider", MessageId = "System.Convert.ToInt32(System.String)" )]
		[SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" )]
		// Suppress message for if statements - would have to decompose all the key press events in the asian processor to get rid of this
		private void txtEntry_KeyPress( object sender, KeyPressEventArgs e )
		{
			try
			{
				if ( e.KeyChar == '\r' )
				{
					// Enter validates first and closes only if validation left OK enabled.
					// Otherwise the key is swallowed and the error stays visible.
					ValidateText();
					e.Handled = true;
					if ( this.btnOk.Enabled ) // Note that the button is disabled if there's a validation failure.
					{
						Close( TelvarenDialogResult.OK );
					}
				}
				else if ( e.KeyChar == '\x1b' )
				{
					e.Handled = true;
					Close( TelvarenDialogResult.Canceled );
				}
				else if ( !this.btnAlt.Latched && _asianLangProcessor != null )
				{
					if ( _text == null )
					{
						_text = String.Empty;
					}
					// If the processor consumes the character, it owns the composed text and the
					// text box is rewritten from its state. If not, the text box inserts the
					// character itself.
					e.Handled = _asianLangProcessor.ProcessNextChar( e.KeyChar, _text, this.txtEntry.SelectionStart, this.txtEntry.SelectionLength );

					if ( e.Handled )
					{
						UpdateAsianText();
					}
					else
					{
						this.HandleAsianSuggestions();
					}
				}
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "txtEntry_KeyPress", ex );
			}
		}

		/// <summary>
		/// Event handling method for TextChanged events in the text entry area. Validates the text
		/// </summary>
		/// <param name="sender">Used to minimize the number of methods needed to handle this</param>
		/// <param name="e">Needed to minimize the number of methods needed to handle this</param>
		private void txtEntry_TextChanged( object sender, EventArgs e )
		{
			try
			{
				if ( _asianLangProcessor != null )
				{
					// CheckText returns false when the text box no longer matches the processor's
					// state. In that case the processor's version is written back.
					if ( !_asianLangProcessor.CheckText( this.txtEntry.Text, this.txtEntry.SelectionStart, this.txtEntry.SelectionLength ) )
					{
						this.UpdateAsianText();
					}
				}
				// _text is copied only after any Asian rewrite, so it holds the final text.
				_text = this.txtEntry.Text;
				ValidateText();
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "txtEntry_TextChanged", ex );
			}
		}

		private void txtEntry_SelectionMayHaveChanged( object sender, EventArgs e )
		{
			try
			{
                if ( _asianLangProcessor != null )
                {
                    // Selection moves made by arrows or taps are reported to the processor,
                    // because they can end or move a composition.
                    if ( !_asianLangProcessor.CheckText( this.txtEntry.Text, this.txtEntry.SelectionStart, this.txtEntry.SelectionLength ) )
                    {
                        this.UpdateAsianText();
                    }
                }
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "txtEntry_SelectionMayHaveChanged", ex );
			}
		}

		private void ValidateText()
		{
			if ( _textValidator != null )
			{
				string message = _textValidator( this.txtEntry.Text );
				// If valid, clear out the error message text.
				if ( message == null )
				{
					this.lblStatus.Text = String.Empty;
					this.lblStatus.Visible = false;
					this.btnOk.Enabled = true;
				}
				else
				{
					this.lblStatus.Text = message;
					this.lblStatus.Visible = true;
					this.btnOk.Enabled = false;
				}
			}
			else
			{
				// Just clear out any status
				this.lblStatus.Text = String.Empty;
				this.lblStatus.Visible = false;
				this.btnOk.Enabled = true;
			}
		}

		/// <summary>
		/// Event handling method for click events on the OK button.  Closes the
		/// screen with result <see cref="TelvarenDialogResult.OK"/>
		/// </summary>
		/// <param name="sender">Used to minimize the number of methods needed to handle this</param>
		/// <param name="e">Needed to minimize the number of methods needed to handle this</param>
		private void btnOk_Click( object sender, EventArgs e )
		{
			try
			{
				Close( TelvarenDialogResult.OK );
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnOk_Click", ex );
			}
		}

		/// <summary>
		/// Event handling method for click events on the cancel button.  Close
		/// with result <see cref="TelvarenDialogResult.Canceled"/>
		/// </summary>
		/// <param name="sender">Used to minimize the number of methods needed to handle this</param>
		/// <param name="e">Needed to minimize the number of methods needed to handle this</param>
		private void btnCancel_Click( object sender, EventArgs e )
		{
			try
			{
				Close( TelvarenDialogResult.Canceled );
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnCancel_Click", ex );
			}
		}

		/// <summary>
		/// Event handling method for click events on the alt button.
		/// </summary>
		/// <param name="sender">unused</param>
		/// <param name="e">unused</param>
		private void btnAlt_Click( object sender, EventArgs e )
		{
			try
			{
				this.SetAltState( ( this.btnAlt.Latched == false ) );
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnAlt_Click", ex );
			}
		}

		/// <summary>
		/// Event handling method for click events on the caps lock button.
		/// </summary>
		/// <param name="sender">unused</param>
		/// <param name="e">unused</param>
		private void btnCapsLock_Click( object sender, EventArgs e )
		{
			try
			{
				this.SetCapsLockState( ( this.btnCapsLock.Latched == false ) );
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "btnCapsLock_Click", ex );
			}
		}

		/// <summary>
		/// Event handling method for click events on the shift button.
		/// </summary>
		/// <param name="sender">unused</param>
		/// <param name="e">unused</param>
		private void btnShift_Click( object sender, EventArgs e )
		{
			try
			{
				this.SetShiftState( ( this.btnShift.Latched == false ) );
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( String.Empty, ex );
			}
		}

		/// <summary>
		/// Utility method used to set the shift key on all key strips
		/// </summary>
		/// <param name="bShift">receives the flag reference, decides what to do</param>
		private void SetShiftState( bool bShift )
		{
			if ( this.btnShift.Latched != bShift ) //changed
			{
				this.telvarenKeyStrip1.Shift = bShift;
				this.telvarenKeyStrip2.Shift = bShift;
				this.telvarenKeyStrip3.Shift = bShift;
				this.telvarenKeyStrip4.Shift = bShift;

				this.btnShift.Latched = bShift;
			}
		}

		/// <summary>
		/// Utility method used to set the alt key on all key strips
		/// </summary>
		/// <param name="bAlt">receives the flag reference, decides what to do</param>
		private void SetAltState( bool bAlt )
		{
			if ( this.btnAlt.Latched != bAlt ) //changed
			{
				this.telvarenKeyStrip1.Alt = bAlt;
				this.telvarenKeyStrip2.Alt = bAlt;
				this.telvarenKeyStrip3.Alt = bAlt;
				this.telvarenKeyStrip4.Alt = bAlt;

                this.btnAlt.Latched = bAlt;
			}

			// Latching alt discards any composition in progress and resyncs the processor with the
			// plain text in the box.
			if ( bAlt && _asianLangProcessor != null )
			{
				_asianLangProcessor.Clear();
				_asianLangProcessor.CheckText( this.txtEntry.Text, this.txtEntry.SelectionStart, this.txtEntry.SelectionLength );
				this.UpdateAsianText();
			}
		}

		/// <summary>
		/// Utility method used to set the caps lock key on all key strips
		/// </summary>
		/// <param name="bCapsLock">receives the flag reference, decides what to do</param>
		private void SetCapsLockState( bool bCapsLock )
		{
			if ( this.btnCapsLock.Latched != bCapsLock ) //changed
			{
				this.telvarenKeyStrip1.CapsLock = bCapsLock;
				this.telvarenKeyStrip2.CapsLock = bCapsLock;
				this.telvarenKeyStrip3.CapsLock = bCapsLock;
				this.telvarenKeyStrip4.CapsLock = bCapsLock;

				this.btnCapsLock.Latched = bCapsLock;
			}
		}

		/// <summary>
		/// Utility method used to send the key presses to the text box
		/// </summary>
		/// <param name="sender">reference to the object which sent the event</param>
		/// <param name="e">contains arguments for the event</param>
		private void SendMyKey( object sender, EventArgs e )
		{
			try
			{
				Keys key = Keys.None;
				bool isCharacter = false;
				if ( e is KeyPressEventArgs )
				{
					key = (Keys) ( ( e as KeyPressEventArgs ) ).KeyChar;
					// Each key strip character releases shift, which makes shift a one-shot key.
					this.SetShiftState( false );
					isCharacter = true;
				}
				else if ( sender is TelvarenButton )
				{
					TelvarenButton bn = sender as TelvarenButton;

					if ( bn != null )
					{
						if ( bn == this.btnLeft ) //left arrow
						{
							key = Keys.Left;
						}
						else if ( bn == this.btnRight ) //right arrow
						{
							key = Keys.Right;
						}
						else if ( bn == this.btnBackspace ) //backspace
						{
							key = Keys.Back;
						}
						else if ( !string.IsNullOrEmpty( bn.Text ) && bn.Text.Length > 0 )
						{
							// For a button with text, such as the spacebar, the first character of
							// its text is sent.
							key = (Keys) bn.Text[0];
							isCharacter = true;
						}
					}
				}

				if ( key != Keys.None )
				{
					// Arrow keys have no character form, so they are sent as key down and key up.
					// Backspace and all characters go as WM_CHAR, where Keys.Back has the same
					// value as the backspace character.
					if ( ( isCharacter == false ) && ( key == Keys.Right || key == Keys.Left ) )
					{
						// For the left and right arrows, the post needs to send a key-down and key-up to the UI so that
						// shortcut key processing will occur if this is a device on the scanner.
						TelvarenNativeMethods.PostMessage( this.txtEntry.Handle, TelvarenNativeMethods.WM_KEYDOWN, (int) key, 1 );
						TelvarenNativeMethods.PostMessage( this.txtEntry.Handle, TelvarenNativeMethods.WM_KEYUP, (int) key, 1 );
					}
					else
					{
						TelvarenNativeMethods.PostMessage( this.txtEntry.Handle, TelvarenNativeMethods.WM_CHAR, (int) key, 0 );
					}
				}
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "SendMyKey", ex );
			}
		}

		/// <summary>
		/// Keeps the keyboard group within the bounds of the screen
		/// </summary>
		/// <param name="sender">Don't care</param>
		/// <param name="e">Don't care</param>
		private void grpKeyboard_Resize( object sender, EventArgs e )
		{ 
			try
			{
				// The keyboard is capped at 772x309 and otherwise leaves margins. For example, an
				// 800x480 screen gives 772x309, and a 700x400 screen gives 672x229.
				int tempW = Math.Min( this.Width - 28, 772 );
				int tempH = Math.Min( this.Height - 171, 309 );

				Size newSize = new Size( tempW, tempH );

				if ( this.grpKeyboard.Size != newSize )
				{
					this.grpKeyboard.Size = newSize;
				}
			}
			catch ( Exception ex )
			{
				TelvarenApplication.LogCriticalException( "grpKeyboard_Resize", ex );
			}
		}

		/// <summary>
		/// Update the in-progress Asian text; don't update the validation text, as it's
		/// not people's fault if it passes it in an intermediate, nonvalid state.
		/// </summary>
		private void UpdateAsianText()
		{
			// TextChanged is unhooked while the processor's text is written back. Otherwise the
			// handler would call CheckText again on intermediate text and could recurse.
			this.txtEntry.TextChanged -= txtEntry_TextChanged;
			this.txtEntry.Text = _asianLangProcessor.CurrentText;
			// A start of -1 from the processor means no selection, which is mapped to the caret at
			// position 0.
			this.txtEntry.SelectionStart = ( _asianLangProcessor.SelectedTextStart != -1 ) ? _asianLangProcessor.SelectedTextStart : 0;
			this.txtEntry.SelectionLength = _asianLangProcessor.SelectedText.Length;
			HandleAsianSuggestions();
			this.txtEntry.TextChanged += txtEntry_TextChanged;

			if ( _text != this.txtEntry.Text )
			{
				// Only update and validate if the text has changed.  If only
				// the selection changed, then we don't need to update the text
				// and validate it
				_text = this.txtEntry.Text;
				ValidateText();
			}
		}

		/// <summary>
		/// Tell the user if there are suggestions that he/she shouldn't miss them
		/// </summary>
		private void HandleAsianSuggestions()
		{
			if ( _asianLangProcessor.Suggestions != null )
			{
				// The strip is assigned only when the suggestions differ, which avoids repainting
				// the top key row on every keystroke.
				if ( this.telvarenKeyStrip1.TextEx != _asianLangProcessor.Suggestions )
				{
					this.telvarenKeyStrip1.TextEx = _asianLangProcessor.Suggestions;
				}
			}
			else
			{
				// Clearing TextEx returns the first strip to its normal keys when there are no
				// suggestions.
				this.telvarenKeyStrip1.TextEx = null;
			}
		}

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed</param>
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit dispose, not from the finalizer
			// path.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( TelvarenTextEntryScreen ) );
			this.txtEntry = new SelectionChangedTextBox();
			this.lblPrompt = new TelvarenLabel();
			this.lblStatus = new TelvarenLabel();
			this.btnCancel = new TelvarenButton();
			this.btnOk = new TelvarenButton();
			this.grpKeyboard = new TelvarenGroupBox();
			this.telvarenKeyStrip1 = new TelvarenKeyStrip();
			this.telvarenKeyStrip2 = new TelvarenKeyStrip();
			this.telvarenKeyStrip3 = new TelvarenKeyStrip();
			this.telvarenKeyStrip4 = new TelvarenKeyStrip();
			this.btnRight = new TelvarenButton();
			this.btnLeft = new TelvarenButton();
			this.btnAlt = new TelvarenButton();
			this.btnSpacebar = new TelvarenButton();
			this.btnShift = new TelvarenButton();
			this.btnCapsLock = new TelvarenButton();
			this.btnBackspace = new TelvarenButton();
			this.grpEditControl = new TelvarenGroupBox();
			this.grpKeyboard.SuspendLayout();
			this.grpEditControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtEntry
			// 
			resources.ApplyResources( this.txtEntry, "txtEntry" );
			this.txtEntry.BackColor = Color.LightGray;
			this.txtEntry.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtEntry.Name = "txtEntry";
			this.txtEntry.TextChanged += new EventHandler( this.txtEntry_TextChanged );
			this.txtEntry.SelectionMayHaveChanged += new EventHandler( this.txtEntry_SelectionMayHaveChanged );
			this.txtEntry.KeyPress += new KeyPressEventHandler( this.txtEntry_KeyPress );
			// 
			// lblPrompt
			// 
			resources.ApplyResources( this.lblPrompt, "lblPrompt" );
			this.lblPrompt.BackColor = Color.FromArgb( 48, 48, 48 );
			this.lblPrompt.Border.Shape = TelvarenBorderShape.Rectangle;
			this.lblPrompt.Border.Size = 0;
			this.lblPrompt.TelvarenImage = null;
			this.lblPrompt.ForeColor = Color.LightGoldenrodYellow;
			this.lblPrompt.Image = null;
			this.lblPrompt.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.lblPrompt.Name = "lblPrompt";
			this.lblPrompt.TextAlign = TelvarenAlignment.MiddleCenter;
			// 
			// lblStatus
			// 
			resources.ApplyResources( this.lblStatus, "lblStatus" );
			this.lblStatus.BackColor = Color.LightGray;
			this.lblStatus.Border.Effect = TelvarenBorderEffect.None;
			this.lblStatus.Border.IndentSize = 2;
			this.lblStatus.TelvarenImage = null;
			this.lblStatus.ForeColor = Color.DarkRed;
			this.lblStatus.Image = null;
			this.lblStatus.ImageAlign = TelvarenAlignment.MiddleRight;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.TextAlign = TelvarenAlignment.MiddleLeft;
			// 
			// btnCancel
			// 
			resources.ApplyResources( this.btnCancel, "btnCancel" );
			this.btnCancel.BackColor = Color.FromArgb( 90, 98, 119 );
			this.btnCancel.TelvarenDisabledImage = null;
			this.btnCancel.DisabledForeColor = Color.Gray;
			this.btnCancel.DisabledImage = null;
			this.btnCancel.ForeColor = Color.LightGoldenrodYellow;
			this.btnCancel.Image = Resources.XMark;
			this.btnCancel.ImageAlign = TelvarenAlignment.MiddleRight;
			this.btnCancel.LatchColor = Color.FromArgb( 0, 128, 0 );
			this.btnCancel.Latched = false;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Pushed = false;
			this.btnCancel.PushedBackgroundImage = null;
			this.btnCancel.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnCancel.TextDecoration.DropShadow = true;
			this.btnCancel.Click += new EventHandler( this.btnCancel_Click );
			// 
			// btnOk
			// 
			resources.ApplyResources( this.btnOk, "btnOk" );
			this.btnOk.BackColor = Color.FromArgb( 90, 98, 119 );
			this.btnOk.TelvarenDisabledImage = null;
			this.btnOk.DisabledForeColor = Color.Gray;
			this.btnOk.DisabledImage = null;
			this.btnOk.ForeColor = Color.LightGoldenrodYellow;
			this.btnOk.Image = Resources.CheckMark;
			this.btnOk.ImageAlign = TelvarenAlignment.MiddleRight;
			this.btnOk.LatchColor = Color.FromArgb( 0, 128, 0 );
			this.btnOk.Latched = false;
			this.btnOk.Name = "btnOk";
			this.btnOk.Pushed = false;
			this.btnOk.PushedBackgroundImage = null;
			this.btnOk.TextAlign = TelvarenAlignment.MiddleLeft;
			this.btnOk.TextDecoration.DropShadow = true;
			this.btnOk.Click += new EventHandler( this.btnOk_Click );
			// 
			// grpKeyboard
			// 
			resources.ApplyResources( this.grpKeyboard, "grpKeyboard" );
			this.grpKeyboard.BackColor = Color.FromArgb( 64, 64, 64 );
			this.grpKeyboard.Controls.Add( this.telvarenKeyStrip1 );
			this.grpKeyboard.Controls.Add( this.telvarenKeyStrip2 );
			this.grpKeyboard.Controls.Add( this.telvarenKeyStrip3 );
			this.grpKeyboard.Controls.Add( this.telvarenKeyStrip4 );
			this.grpKeyboard.Controls.Add( this.btnRight );
			this.grpKeyboard.Controls.Add( this.btnLeft );
			this.grpKeyboard.Controls.Add( this.btnAlt );
			this.grpKeyboard.Controls.Add( this.btnSpacebar );
			this.grpKeyboard.Controls.Add( this.btnShift );
			this.grpKeyboard.Controls.Add( this.btnCapsLock );
			this.grpKeyboard.Controls.Add( this.btnBackspace );
			this.grpKeyboard.ImageAlign = TelvarenAlignment.MiddleRight;
			this.grpKeyboard.Name = "grpKeyboard";
			this.grpKeyboard.TextAlign = TelvarenAlignment.TopLeft;
			// 
			// telvarenKeyStrip1
			// 
			this.telvarenKeyStrip1.Alt = false;
			resources.ApplyResources( this.telvarenKeyStrip1, "telvarenKeyStrip1" );
			this.telvarenKeyStrip1.BackColor = Color.Transparent;
			this.telvarenKeyStrip1.Border.IndentSize = 0;
			this.telvarenKeyStrip1.Border.Margin = 3;
			this.telvarenKeyStrip1.ButtonColor = Color.FromArgb( 90, 98, 119 );
			this.telvarenKeyStrip1.CapsLock = false;
			this.telvarenKeyStrip1.ForeColor = Color.LightGoldenrodYellow;
			this.telvarenKeyStrip1.ImageAlign = TelvarenAlignment.MiddleRight;
			this.telvarenKeyStrip1.Name = "telvarenKeyStrip1";
			this.telvarenKeyStrip1.Shift = false;
			this.telvarenKeyStrip1.TextAlign = TelvarenAlignment.MiddleCenter;
			this.telvarenKeyStrip1.TextDecoration.DropShadow = true;
			this.telvarenKeyStrip1.TextEx = null;
			this.telvarenKeyStrip1.KeyPressed += new EventHandler( this.SendMyKey );
			// 
			// telvarenKeyStrip2
			// 
			this.telvarenKeyStrip2.Alt = false;
			resources.ApplyResources( this.telvarenKeyStrip2, "telvarenKeyStrip2" );
			this.telvarenKeyStrip2.BackColor = Color.Transparent;
			this.telvarenKeyStrip2.Border.IndentSize = 0;
			this.telvarenKeyStrip2.Border.Margin = 3;
			this.telvarenKeyStrip2.ButtonColor = Color.FromArgb( 90, 98, 119 );
			this.telvarenKeyStrip2.CapsLock = false;
			this.telvarenKeyStrip2.ForeColor = Color.LightGoldenrodYellow;
			this.telvarenKeyStrip2.ImageAlign = TelvarenAlignment.MiddleRight;
			this.telvarenKeyStrip2.Name = "telvarenKeyStrip2";
			this.telvarenKeyStrip2.Shift = false;
			this.telvarenKeyStrip2.TextAlign = TelvarenAlignment.MiddleCenter;
			this.telvarenKeyStrip2.TextDecoration.DropShadow = true;
			this.telvarenKeyStrip2.TextEx = null;
			this.telvarenKeyStrip2.KeyPressed += new EventHandler( this.SendMyKey );
			// 
			// telvarenKeyStrip3
			// 
			this.telvarenKeyStrip3.Alt = false;
			resources.ApplyResources( this.telvarenKeyStrip3, "telvarenKeyStrip3" );
			this.telvarenKeyStrip3.BackColor = Color.Transparent;
			this.telvarenKeyStrip3.Border.IndentSize = 0;
			this.telvarenKeyStrip3.Border.Margin = 3;
			this.telvarenKeyStrip3.ButtonColor = Color.FromArgb( 90, 98, 119 );
			this.telvarenKeyStrip3.CapsLock = false;
			this.telvarenKeyStrip3.ForeColor = Color.LightGoldenrodYellow;
			this.telvarenKeyStrip3.ImageAlign = TelvarenAlignment.MiddleRight;
			this.telvarenKeyStrip3.Name = "telvarenKeyStrip3";
			this.telvarenKeyStrip3.Shift = false;
			this.telvarenKeyStrip3.TextAlign = TelvarenAlignment.MiddleCenter;
			this.telvarenKeyStrip3.TextDecoration.DropShadow = true;
			this.telvarenKeyStrip3.TextEx = null;
			this.telvarenKeyStrip3.KeyPressed += new EventHandler( this.SendMyKey );
			// 
			// telvarenKeyStrip4
			// 
			this.telvarenKeyStrip4.Alt = false;
			resources.ApplyResources( this.telvarenKeyStrip4, "telvarenKeyStrip4" );
			this.telvarenKeyStrip4.BackColor = Color.Transparent;
			this.telvarenKeyStrip4.Border.IndentSize = 0;
			this.telvarenKeyStrip4.Border.Margin = 3;
			this.telvarenKeyStrip4.ButtonColor = Color.FromArgb( 90, 98, 119 );
			this.telvarenKeyStrip4.CapsLock = false;
			this.telvarenKeyStrip4.ForeColor = Color.LightGoldenrodYellow;
			this.telvarenKeyStrip4.ImageAlign = TelvarenAlignment.MiddleRight;
			this.telvarenKeyStrip4.Name = "telvarenKeyStrip4";
			this.telvarenKeyStrip4.Shift = false;
			this.telvarenKeyStrip4.TextAlign = TelvarenAlignment.MiddleCenter;
			this.telvarenKeyStrip4.TextDecoration.DropShadow = true;
			this.telvarenKeyStrip4.TextEx = null;
			this.telvarenKeyStrip4.KeyPressed += new EventHandler( this.SendMyKey );
			// 
			// btnRight
			// 
			resources.ApplyResources( this.btnRight, "btnRight" );
			this.btnRight.BackColor = Color.Gray;
			this.btnRight.Border.IndentSize = 0;
			this.btnRight.Border.Margin = 0;
			this.btnRight.TelvarenDisabledImage = null;
			this.btnRight.DisabledForeColor = Color.Gray;
			this.btnRight.DisabledImage = null;
			this.btnRight.ForeColor = Color.LightGoldenrodYellow;
			this.btnRight.Image = Resources.arrowRight;
			this.btnRight.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnRight.LatchColor = Color.FromArgb( 0, 128, 0 );
			this.btnRight.Latched = false;
			this.btnRight.Name = "btnRight";
			this.btnRight.Pushed = false;
			this.btnRight.PushedBackgroundImage = null;
			this.btnRight.TextAlign = TelvarenAlignment.MiddleCenter;
			this.btnRight.TextDecoration.DropShadow = true;
			this.btnRight.Click += new EventHandler( this.SendMyKey );
			// 
			// btnLeft
			// 
			resources.ApplyResources( this.btnLeft, "btnLeft" );
			this.btnLeft.BackColor = Color.Gray;
			this.btnLeft.Border.IndentSize = 0;
			this.btnLeft.Border.Margin = 0;
			this.btnLeft.TelvarenDisabledImage = null;
			this.btnLeft.DisabledForeColor = Color.Gray;
			this.btnLeft.DisabledImage = null;
			this.btnLeft.ForeColor = Color.LightGoldenrodYellow;
			this.btnLeft.Image = Resources.arrowLeft;
			this.btnLeft.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnLeft.LatchColor = Color.FromArgb( 0, 128, 0 );
			this.btnLeft.Latched = false;
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Pushed = false;
			this.btnLeft.PushedBackgroundImage = null;
			this.btnLeft.TextAlign = TelvarenAlignment.MiddleCenter;
			this.btnLeft.TextDecoration.DropShadow = true;
			this.btnLeft.Click += new EventHandler( this.SendMyKey );
			// 
			// btnAlt
			// 
			this.btnAlt.BackColor = Color.Gray;
			this.btnAlt.Border.IndentSize = 0;
			this.btnAlt.Border.Margin = 0;
			this.btnAlt.TelvarenButtonImage = null;
			this.btnAlt.TelvarenDisabledImage = null;
			this.btnAlt.DisabledForeColor = Color.Gray;
			this.btnAlt.DisabledImage = null;
			resources.ApplyResources( this.btnAlt, "btnAlt" );
			this.btnAlt.ForeColor = Color.LightGoldenrodYellow;
			this.btnAlt.Image = null;
			this.btnAlt.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnAlt.LatchColor = Color.FromArgb( 83, 119, 86 );
			this.btnAlt.Latched = false;
			this.btnAlt.Name = "btnAlt";
			this.btnAlt.Pushed = false;
			this.btnAlt.PushedBackgroundImage = null;
			this.btnAlt.TextAlign = TelvarenAlignment.MiddleCenter;
			this.btnAlt.TextDecoration.DropShadow = true;
			this.btnAlt.Click += new EventHandler( this.btnAlt_Click );
			// 
			// btnSpacebar
			// 
			resources.ApplyResources( this.btnSpacebar, "btnSpacebar" );
			this.btnSpacebar.BackColor = Color.FromArgb( 90, 98, 119 );
			this.btnSpacebar.Border.IndentSize = 0;
			this.btnSpacebar.Border.Margin = 0;
			this.btnSpacebar.TelvarenButtonImage = null;
			this.btnSpacebar.TelvarenDisabledImage = null;
			this.btnSpacebar.DisabledForeColor = Color.Gray;
			this.btnSpacebar.DisabledImage = null;
			this.btnSpacebar.ForeColor = Color.LightGoldenrodYellow;
			this.btnSpacebar.Image = null;
			this.btnSpacebar.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnSpacebar.LatchColor = Color.FromArgb( 0, 128, 0 );
			this.btnSpacebar.Latched = false;
			this.btnSpacebar.Name = "btnSpacebar";
			this.btnSpacebar.Pushed = false;
			this.btnSpacebar.PushedBackgroundImage = null;
			this.btnSpacebar.TextAlign = TelvarenAlignment.MiddleCenter;
			this.btnSpacebar.TextDecoration.DropShadow = true;
			this.btnSpacebar.Click += new EventHandler( this.SendMyKey );
			// 
			// btnShift
			// 
			this.btnShift.BackColor = Color.Gray;
			this.btnShift.Border.IndentSize = 0;
			this.btnShift.Border.Margin = 0;
			this.btnShift.TelvarenButtonImage = null;
			this.btnShift.TelvarenDisabledImage = null;
			this.btnShift.DisabledForeColor = Color.Gray;
			this.btnShift.DisabledImage = null;
			resources.ApplyResources( this.btnShift, "btnShift" );
			this.btnShift.ForeColor = Color.LightGoldenrodYellow;
			this.btnShift.Image = null;
			this.btnShift.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnShift.LatchColor = Color.FromArgb( 83, 119, 86 );
			this.btnShift.Latched = false;
			this.btnShift.Name = "btnShift";
			this.btnShift.Pushed = false;
			this.btnShift.PushedBackgroundImage = null;
			this.btnShift.TextAlign = TelvarenAlignment.MiddleCenter;
			this.btnShift.TextDecoration.DropShadow = true;
			this.btnShift.Click += new EventHandler( this.btnShift_Click );
			// 
			// btnCapsLock
			// 
			this.btnCapsLock.BackColor = Color.Gray;
			this.btnCapsLock.Border.IndentSize = 0;
			this.btnCapsLock.Border.Margin = 0;
			this.btnCapsLock.TelvarenButtonImage = null;
			this.btnCapsLock.TelvarenDisabledImage = null;
			this.btnCapsLock.DisabledForeColor = Color.Gray;
			this.btnCapsLock.DisabledImage = null;
			resources.ApplyResources( this.btnCapsLock, "btnCapsLock" );
			this.btnCapsLock.ForeColor = Color.LightGoldenrodYellow;
			this.btnCapsLock.Image = null;
			this.btnCapsLock.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnCapsLock.LatchColor = Color.FromArgb( 83, 119, 86 );
			this.btnCapsLock.Latched = false;
			this.btnCapsLock.Name = "btnCapsLock";
			this.btnCapsLock.Pushed = false;
			this.btnCapsLock.PushedBackgroundImage = null;
			this.btnCapsLock.TextAlign = TelvarenAlignment.MiddleCenter;
			this.btnCapsLock.TextDecoration.DropShadow = true;
			this.btnCapsLock.Click += new EventHandler( this.btnCapsLock_Click );
			// 
			// btnBackspace
			// 
			resources.ApplyResources( this.btnBackspace, "btnBackspace" );
			this.btnBackspace.BackColor = Color.Gray;
			this.btnBackspace.Border.IndentSize = 0;
			this.btnBackspace.Border.Margin = 0;
			this.btnBackspace.TelvarenButtonImage = null;
			this.btnBackspace.TelvarenDisabledImage = null;
			this.btnBackspace.DisabledForeColor = Color.Gray;
			this.btnBackspace.DisabledImage = null;
			this.btnBackspace.ForeColor = Color.LightGoldenrodYellow;
			this.btnBackspace.Image = null;
			this.btnBackspace.ImageAlign = TelvarenAlignment.MiddleCenter;
			this.btnBackspace.LatchColor = Color.FromArgb( 0, 128, 0 );
			this.btnBackspace.Latched = false;
			this.btnBackspace.Name = "btnBackspace";
			this.btnBackspace.Pushed = false;
			this.btnBackspace.PushedBackgroundImage = null;
			this.btnBackspace.TextAlign = TelvarenAlignment.MiddleCenter;
			this.btnBackspace.TextDecoration.DropShadow = true;
			this.btnBackspace.Click += new EventHandler( this.SendMyKey );
			// 
			// grpEditControl
			// 
			resources.ApplyResources( this.grpEditControl, "grpEditControl" );
			this.grpEditControl.BackColor = Color.LightGray;
			this.grpEditControl.Border.Effect = TelvarenBorderEffect.None;
			this.grpEditControl.Border.IndentSize = 2;
			this.grpEditControl.Border.Margin = 0;
			this.grpEditControl.Controls.Add( this.txtEntry );
			this.grpEditControl.ImageAlign = TelvarenAlignment.MiddleRight;
			this.grpEditControl.Name = "grpEditControl";
			this.grpEditControl.TextAlign = TelvarenAlignment.TopLeft;
			// 
			// TelvarenTextEntryScreen
			// 
			this.BackColor = Color.Transparent;
			this.Border.Shape = TelvarenBorderShape.None;
			this.Controls.Add( this.lblStatus );
			this.Controls.Add( this.grpEditControl );
			this.Controls.Add( this.grpKeyboard );
			this.Controls.Add( this.btnOk );
			this.Controls.Add( this.btnCancel );
			this.Controls.Add( this.lblPrompt );
			this.Name = "TelvarenTextEntryScreen";
			this.grpKeyboard.ResumeLayout( false );
			this.grpEditControl.ResumeLayout( false );
			this.ResumeLayout( false );
		}

		#endregion
	}
}
