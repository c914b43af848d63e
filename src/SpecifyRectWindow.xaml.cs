/*
 * Buttons that nudge the owner window by one unit per click, either moving it or changing its
 * height and width. Each step is refused at zero or at the limits of the primary screen's working
 * area. Owner must be set before any button is used.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;

namespace PokemonPartyCapture
{
    public partial class SpecifyRectWindow : Window
    {
        public SpecifyRectWindow()
        {
            this.InitializeComponent();
        }

        private void ButtonPositionUp_Click(Object sender, RoutedEventArgs e)
        {
            if (this.Owner.Top <= 0)
            {
                return;
            }
            this.Owner.Top--;
        }

        private void ButtonPositionRight_Click(Object sender, RoutedEventArgs e)
        {
            // Stops when the right edge would pass the working area's width.
            if (this.Owner.Left >= Screen.PrimaryScreen.WorkingArea.Width - this.Owner.Width)
            {
                return;
            }
            this.Owner.Left++;
        }

        private void ButtonPositionDown_Click(Object sender, RoutedEventArgs e)
        {
            // Stops when the bottom edge would pass the working area's height.
            if (this.Owner.Top >= Screen.PrimaryScreen.WorkingArea.Height - this.Owner.Height)
            {
                return;
            }
            this.Owner.Top++;
        }

        private void ButtonPositionLeft_Click(Object sender, RoutedEventArgs e)
        {
            if (this.Owner.Left <= 0)
            {
                return;
            }
            this.Owner.Left--;
        }

        /// <summary>
        /// Up shrinks the height, moving the bottom edge up, and stops at zero.
        /// </summary>
        private void ButtonSizeUp_Click(Object sender, RoutedEventArgs e)
        {
            if (this.Owner.Height <= 0)
            {
                return;
            }
            this.Owner.Height--;
        }

        /// <summary>
        /// Right widens the window up to the working area's width.
        /// </summary>
        private void ButtonSizeRight_Click(Object sender, RoutedEventArgs e)
        {
            if (this.Owner.Width >= Screen.PrimaryScreen.WorkingArea.Width)
            {
                return;
            }
            this.Owner.Width++;
        }

        /// <summary>
        /// Down grows the height up to the working area's height.
        /// </summary>
        private void ButtonSizeDown_Click(Object sender, RoutedEventArgs e)
        {
            if (this.Owner.Height >= Screen.PrimaryScreen.WorkingArea.Height)
            {
                return;
            }
            this.Owner.Height++;
        }

        /// <summary>
        /// Left narrows the window down to zero width.
        /// </summary>
        private void ButtonSizeLeft_Click(Object sender, RoutedEventArgs e)
        {
            if (this.Owner.Width <= 0)
            {
                return;
            }
            this.Owner.Width--;
        }
    }
}
