using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace PokemonPartyCapture
{
    /// <summary>
    ///     MyPartyWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MyPartyWindow
    {
        public MyPartyWindow()
        {
            InitializeComponent();

            // The window follows the Window menu's check, at start and whenever it changes.
            ChangeVisibility();
            Properties.Settings.Default.PropertyChanged += (obj, args) =>
            {
                if (args.PropertyName == "IsMyPartyWindowOpen")
                {
                    ChangeVisibility();
                }
            };
        }

        /// <summary>
        /// Hidden, not Collapsed: MainWindow.SaveImage tests for Hidden to save the opponent's
        /// picture alone.
        /// </summary>
        private void ChangeVisibility()
        {
            Visibility = Properties.Settings.Default.IsMyPartyWindowOpen ? Visibility.Visible : Visibility.Hidden;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The close box only hides the window, so the menu can show it again. MainWindow's
            // handler clears IsMyPartyWindowOpen, which hides it.
            e.Cancel = true;
        }

        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            ppcCanvas.CanvasHeight = Height;
            Height = ppcCanvas.CanvasHeight + Constants.HiddenControlGrid;
            ppcCanvas.hiddenControlGrid.Visibility = Visibility.Visible;
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            Height = ppcCanvas.CanvasHeight;
            ppcCanvas.hiddenControlGrid.Visibility = Visibility.Hidden;
        }
    }
}
