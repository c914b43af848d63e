using System.Windows;
using Microsoft.Win32;

namespace PokemonPartyCapture
{
    /// <summary>
    ///     OptionWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionWindow
    {
        /// <summary>
        /// Set by the reset button; MainWindow resets the settings after the dialog closes.
        /// </summary>
        public bool IsReset { get; private set; }

        public OptionWindow()
        {
            InitializeComponent();
        }

        private void ButtonPenColor_Click(object sender, RoutedEventArgs e)
        {
            // The WinForms dialog is disposable, so it is wrapped in using. It opens on the
            // current pen colour, and cancelling leaves the setting unchanged.
            using (var colorDialog = new System.Windows.Forms.ColorDialog { Color = Properties.Settings.Default.PenColor })
            {
                if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Properties.Settings.Default.PenColor = colorDialog.Color;
                }
            }
        }

        private void ButtonBackImageEnemyParty_Click(object sender, RoutedEventArgs e)
        {
            // Cancelling the file dialog stores null here, which clears any background chosen
            // before.
            Properties.Settings.Default.FileNameBackImageEnemyParty = SelectImageFile();
        }

        private void ButtonBackImageMyParty_Click(object sender, RoutedEventArgs e)
        {
            Properties.Settings.Default.FileNameBackImageMyParty = SelectImageFile();
        }

        /// <summary>
        /// A cancelled dialog gives null, which MainWindow takes as "no background".
        /// </summary>
        private string SelectImageFile()
        {
            var openFileDialog = new OpenFileDialog { Filter = "Image|*.png;*.bmp;*.jpg;*.jpeg;*.gif" };

            // ShowDialog returns bool?, and only true counts, so both false and null give null.
            // Passing this as owner keeps the dialog over the option window.
            return openFileDialog.ShowDialog(this) == true ? openFileDialog.FileName : null;
        }

        private void ButtonSettingsReset_Click(object sender, RoutedEventArgs e)
        {
            // Set before Close so the caller can read it once the dialog has closed.
            IsReset = true;
            Close();
        }
    }
}
