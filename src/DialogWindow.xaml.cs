/*
 * A reusable modal dialog whose title, message and icon are bound properties and whose answer is
 * left in dialogChoice. Each Open method sets the three bound values, flips some buttons'
 * visibility, blocks on ShowDialog, then flips the same buttons back. A button click maps the
 * button's Tag to a DialogChoice and hides the window, which ends ShowDialog. The caller reads
 * dialogChoice after the Open method returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Media;


namespace Mega_Lotto
{
	public partial class DialogWindow : Window, INotifyPropertyChanged
	{
		/// <summary>
		/// Null is 0 and is the starting value; a Tag that matches no case also maps back to Null.
		/// </summary>
		public enum DialogChoice { Null, OK = 10, Yes = 20, No = 30, Cancel = 40 };
		/// <summary>
		/// Public so the caller can read the answer after an Open method returns; no Open method
		/// resets it, so it keeps the last choice between dialogs.
		/// </summary>
		public DialogChoice dialogChoice = DialogChoice.Null;


		private string dialogTitleText;
		private string dialogMessageText;

		private Uri informationImg = new Uri("Resources/info.png", UriKind.RelativeOrAbsolute);
		private Uri questionImg = new Uri("Resources/question_mark.png", UriKind.RelativeOrAbsolute);
		private Uri exclamationImg = new Uri("Resources/exclamation.png", UriKind.RelativeOrAbsolute);

		private Uri dialogImageUri;

		public DialogWindow()
		{
			InitializeComponent();
		}


		// This sets the DialogChoice using the (Tag) of whichever button was pressed (OK, Yes, No, Cancel)
		private void SetDialogChoice(object sender, RoutedEventArgs e)
		{
			var buttonPressed = sender as Button;

			string buttonPressedTag = buttonPressed.Tag.ToString();

			switch (buttonPressedTag)
			{
				case "OK":
					dialogChoice = DialogChoice.OK;
					break;

				case "Yes":
					dialogChoice = DialogChoice.Yes;
					break;

				case "No":
					dialogChoice = DialogChoice.No;
					break;

				case "Cancel":
					dialogChoice = DialogChoice.Cancel;
					break;

				default:
					dialogChoice = DialogChoice.Null;
					break;
			}

			// Hide rather than Close, so ShowDialog returns and the same window can be shown
			// again.
			this.Hide();
		}


		/// <summary>
		/// Each non-null button is flipped between Visible and Collapsed, so two calls with the
		/// same arguments restore the starting state; a null slot is skipped.
		/// </summary>
		public void ToggleButtonVisibility(Button firstButton, Button secondButton, Button thirdButton)
		{
			if (firstButton != null)
			{
				firstButton.Visibility = firstButton.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
			}

			if (secondButton != null)
			{
				secondButton.Visibility = secondButton.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
			}

			if (thirdButton != null)
			{
				thirdButton.Visibility = thirdButton.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
			}
		}


		// Code related to Databinding properties in XAML
		#region PropertyChanged Methods
		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, e);
			}
		}


		public string DialogTitle
		{
			get { return dialogTitleText; }
			// Raising PropertyChanged after storing the value lets the XAML binding redraw the
			// title.
			set { dialogTitleText = value; OnPropertyChanged(new PropertyChangedEventArgs("DialogTitle")); }
		}

		public string DialogText
		{
			get { return dialogMessageText; }
			set { dialogMessageText = value; OnPropertyChanged(new PropertyChangedEventArgs("DialogText")); }
		}

		public Uri DialogImage
		{
			get { return dialogImageUri; }
			set { dialogImageUri = value; OnPropertyChanged(new PropertyChangedEventArgs("DialogImage")); }
		}
		#endregion PropertyChanged Methods



		public void OpenInfoMessage(string titleText, string messageText)
		{
			SystemSounds.Exclamation.Play();

			DialogTitle = titleText;
			DialogText = messageText;
			DialogImage = informationImg;

			// Flips Yes, No and Cancel, leaving OK as the only button not flipped for an
			// information message.
			ToggleButtonVisibility(DialogYes, DialogNo, DialogCancel);
			this.ShowDialog();
			ToggleButtonVisibility(DialogYes, DialogNo, DialogCancel);
		}

		public void OpenQuestionMessage(string titleText, string messageText)
		{
			SystemSounds.Exclamation.Play();

			DialogTitle = titleText;
			DialogText = messageText;
			DialogImage = questionImg;

			// The null third slot is skipped, so only OK and Cancel are flipped and Yes and No
			// keep their state.
			ToggleButtonVisibility(DialogOK, DialogCancel, null);
			this.ShowDialog();
			ToggleButtonVisibility(DialogOK, DialogCancel, null);
		}

		public void OpenExclamationMessage(string titleText, string messageText)
		{
			SystemSounds.Exclamation.Play();

			DialogTitle = titleText;
			DialogText = messageText;
			DialogImage = exclamationImg;

			// Flips the same three buttons as the information message; the argument order has no
			// effect.
			ToggleButtonVisibility(DialogNo, DialogYes, DialogCancel);
			this.ShowDialog();
			ToggleButtonVisibility(DialogNo, DialogYes, DialogCancel);
		}
	}
}
