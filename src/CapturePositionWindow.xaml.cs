/*
 * Shows a draggable window with a title and a list of candidate sizes, and lets the user nudge its
 * position with the arrow keys. The constructor fills the size list from saved settings and scaled
 * full-HD sizes. The arrow-key handler keeps the window inside the primary screen's working area.
 * A button opens a SpecifyRectWindow that is owned by this window and bound to it.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Drawing;
using System.Windows.Interop;
using PokemonPartyCapture.Properties;
using System.Windows.Threading;
using System.Windows.Forms;

namespace PokemonPartyCapture
{
    /// <summary>
    /// CapturePositionWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class CapturePositionWindow : Window
    {
        /// <summary>
        /// Filled in the constructor: the saved ScreenRectWidth by ScreenRectHeight comes first,
        /// then 1920 by 1080 scaled by factors starting at 1.0 and stepping down by 0.1.
        /// </summary>
        public ObservableCollection<System.Windows.Size> sizes = new ObservableCollection<System.Windows.Size>();

        public CapturePositionWindow(string title)
        {
            InitializeComponent();

            // Pressing the left button anywhere on the window starts a drag.
            MouseLeftButtonDown += (sender, e) => DragMove();

            // 表示内容
            textBlockTitle.Text = title;
            sizes.Add(new System.Windows.Size(Settings.Default.ScreenRectWidth, Settings.Default.ScreenRectHeight));
            for (double i = 1.0; i >= 0.5; i -= 0.1)
            {
                sizes.Add(new System.Windows.Size(1920 * i, 1080 * i));
            }
        }
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Each key press moves the window by one unit, and a move stops at the working area's
            // edge. For example, with Width 800 and a working area 1920 wide, Right stops once
            // Left reaches 1120. Other keys are ignored.
            switch (e.Key)
            {
                case Key.Up: 
                    if (this.Top <= 0) return;
                    this.Top -= 1;
                    break;
                case Key.Right:
                    if (this.Left >= Screen.PrimaryScreen.WorkingArea.Width - this.Width) return;
                    this.Left += 1;
                    break;
                case Key.Down:
                    if (this.Top >= Screen.PrimaryScreen.WorkingArea.Height - this.Height) return;
                    this.Top += 1;
                    break;
                case Key.Left:
                    if (this.Left <= 0) return;
                    this.Left -= 1;
                    break;
            }
        }

        private void ButtonSpecifyRectWindowOpen_Click(object sender,RoutedEventArgs e)
        {
            SpecifyRectWindow specifyRectWindow = new SpecifyRectWindow();
            // As the owner, this window keeps the size window in front of it.
            specifyRectWindow.Owner = this;
            // The size window's text boxes bind to this window's place and size.
            specifyRectWindow.DataContext = this;
            specifyRectWindow.Show();
        }
    }
}
