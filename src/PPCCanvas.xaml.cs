/*
 * A user control that shows a captured screen region and lets the user mark it up, either freehand
 * on an ink canvas or by clicking to drop marks on an overlay canvas. Capture copies a screen
 * rectangle plus a margin into the image, and ChangeWindowSize can resize the host window to fit
 * it. The mode chosen in the combo box decides what a left or right click on the overlay draws.
 * Every mark is built by DrawOption as a Thumb that has a delete menu and can be dragged unless
 * isMove is false. EnemyCount and CrossCount are shared counters that cap numbers and crosses, and
 * ClearInkCanvasAndOption resets them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace PokemonPartyCapture
{
    public partial class PPCCanvas : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Set to the host window's height by ChangeWindowSize when auto-size is on; no change
        /// notification is raised for it.
        /// </summary>
        public Double CanvasHeight { get; set; }
        /// <summary>
        /// Maps each mode to its display text from the resources; filled in the constructor.
        /// </summary>
        public Dictionary<PokeModeEnum, String> PokeModeDictionary { get; set; }
        public Rect CaptureRect;
        /// <summary>
        /// The next number DrawNumber will place; starts at 1, and numbering stops once it reaches
        /// 7.
        /// </summary>
        public Int32 EnemyCount { get; set; } = 1;
        /// <summary>
        /// One more than the number of crosses placed; DrawCross refuses new ones once it reaches
        /// 7, so at most six exist between clears.
        /// </summary>
        public Int32 CrossCount { get; set; } = 1;
        /// <summary>
        /// Subfolder name under SaveFolderName that the folder button opens.
        /// </summary>
        public String WindowTitle { get; set; } = "";
        /// <summary>
        /// Image path that ChangeBackImage loads; it is ignored when no such file exists.
        /// </summary>
        public String FileName { get; set; } = "";

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Frees the GDI bitmap handle that Capture obtains from GetHbitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        public PPCCanvas()
        {
            this.InitializeComponent();
            // The extra control grid starts hidden, and the capture button hides it again.
            this.hiddenControlGrid.Visibility = System.Windows.Visibility.Hidden;

            this.PokeModeDictionary = new Dictionary<PokeModeEnum, String>()
            {
                { PokeModeEnum.Free, Properties.Resources.StringModeFree },
                { PokeModeEnum.OX, Properties.Resources.StringModeOX },
                { PokeModeEnum.CheckCross,Properties.Resources.StringModeCheckCross},
                { PokeModeEnum.CheckCircle,Properties.Resources.StringModeCheckCircle},
                { PokeModeEnum.NumberCross,Properties.Resources.StringModeNumberCross},
                { PokeModeEnum.NumberCircle,Properties.Resources.StringModeNumberCircle},
                { PokeModeEnum.None,Properties.Resources.StringModeNone},
            };
            // The mode list's binding resolved while InitializeComponent ran, so it is told that
            // the dictionary is filled.
            this.NotifyPropertyChanged(nameof(this.PokeModeDictionary));
        }

        /// <summary>
        /// Builds a bitmap larger than rect by PartyMargin on every side and copies the screen area
        /// into its centre, leaving a border. For example, a 300×200 rect with margin 10 gives a
        /// 320×220 bitmap with the screen pixels starting at (10,10). Coordinates and sizes are
        /// truncated to whole pixels.
        /// </summary>
        public void Capture(Rect rect)
        {
            using (var bmp = new System.Drawing.Bitmap((Int32)rect.Width + Properties.Settings.Default.PartyMargin * 2, (Int32)rect.Height + Properties.Settings.Default.PartyMargin * 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen((Int32)rect.Left, (Int32)rect.Top, Properties.Settings.Default.PartyMargin, Properties.Settings.Default.PartyMargin, new System.Drawing.Size((Int32)rect.Width, (Int32)rect.Height));

                    var hBitmapCaptured = bmp.GetHbitmap();
                    // CreateBitmapSourceFromHBitmap copies the pixels, so the GDI handle can be
                    // deleted right after without affecting the displayed image.
                    var bitmapSource = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmapCaptured, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    this.imageCapture.Source = bitmapSource;
                    // GetHbitmap allocates a GDI object that the garbage collector does not
                    // release; it must go through DeleteObject or every capture leaks one.
                    DeleteObject(hBitmapCaptured);
                }
            }
        }

        /// <summary>
        /// Replaces the shown image with the file at FileName; a missing file leaves the current
        /// image in place.
        /// </summary>
        public void ChangeBackImage()
        {
            if (System.IO.File.Exists(this.FileName))
            {
                var bi = new System.Windows.Media.Imaging.BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(this.FileName);
                bi.EndInit();
                this.imageCapture.Source = bi;
            }
        }

        /// <summary>
        /// Hides the extra controls and wipes all marks and counters before a new capture.
        /// </summary>
        private void ButtonCapture_Click(Object sender, System.Windows.RoutedEventArgs e)
        {
            this.hiddenControlGrid.Visibility = System.Windows.Visibility.Hidden;
            this.ClearInkCanvasAndOption();
        }

        /// <summary>
        /// Sizes the host window so that the dockPanel gets rect plus a PartyMargin border on each
        /// side, with everything outside the dockPanel kept as a fixed margin. For example, a
        /// window 500 wide with a dockPanel 480 wide gives a margin of 20, so a 300-wide rect with
        /// margin 10 sets the width to 300+20+20=340. Does nothing when auto-size is off.
        /// </summary>
        public void ChangeWindowSize(Rect rect)
        {
            if (Properties.Settings.Default.IsAutoSize)
            {
                var window = System.Windows.Window.GetWindow(this);
                var marginWidth = window.ActualWidth - this.dockPanel.ActualWidth;
                var marginHeight = window.ActualHeight - this.dockPanel.ActualHeight;
                window.Width = rect.Width + marginWidth + Properties.Settings.Default.PartyMargin * 2;
                window.Height = rect.Height + marginHeight + Properties.Settings.Default.PartyMargin * 2;
                this.CanvasHeight = window.Height;
            }
        }

        private void ButtonClear_Click(Object sender, System.Windows.RoutedEventArgs e)
        {
            this.ClearInkCanvasAndOption();
        }

        /// <summary>
        /// Removes freehand strokes and placed marks, and restarts numbering and the cross limit at
        /// 1.
        /// </summary>
        public void ClearInkCanvasAndOption()
        {
            this.inkCanvas.Strokes.Clear();
            this.canvasOption.Children.Clear();
            this.EnemyCount = 1;
            this.CrossCount = 1;
        }

        /// <summary>
        /// Joins the save folder and the window title with a backslash and passes the resulting
        /// path to Process.Start.
        /// </summary>
        private void ButtonOpenFolder_Click(Object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(Properties.Settings.Default.SaveFolderName + "\\" + this.WindowTitle);
        }

        /// <summary>
        /// Moves a dragged mark by the drag offset. This relies on DrawOption having set Canvas
        /// Left and Top, because unset values read as NaN.
        /// </summary>
        void OnDragDelta(Object sender, DragDeltaEventArgs e)
        {
            var thumb = sender as Thumb;
            if (thumb == null)
            {
                return;
            }

            Canvas.SetLeft(thumb, System.Windows.Controls.Canvas.GetLeft(thumb) + e.HorizontalChange);
            Canvas.SetTop(thumb, System.Windows.Controls.Canvas.GetTop(thumb) + e.VerticalChange);
        }

        /// <summary>
        /// Free mode lets the ink canvas take strokes, and any other mode disables it. A null
        /// overlay background leaves the overlay's empty area not hit-testable, while Transparent
        /// makes it catch clicks for placing marks.
        /// </summary>
        private void ComboBoxMode_SelectionChanged(Object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var cmb = sender as System.Windows.Controls.ComboBox;
            if (cmb == null)
            {
                return;
            }

            if ((PokeModeEnum)cmb.SelectedValue == PokeModeEnum.Free)
            {
                this.inkCanvas.IsEnabled = true;
                this.canvasOption.Background = null;
            }
            else
            {
                this.inkCanvas.IsEnabled = false;
                this.canvasOption.Background = System.Windows.Media.Brushes.Transparent;
            }
        }

        /// <summary>
        /// A left click places the mode's primary mark in the pen colour from the settings: a
        /// circle in OX, a check in both check modes and the next number in both number modes.
        /// </summary>
        private void CanvasOption_MouseLeftButtonUp(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var mode = (PokeModeEnum)this.comboBoxMode.SelectedValue;

            // None places nothing, and Free leaves clicks to the ink canvas.
            if (mode == PokeModeEnum.None)
            {
                return;
            }

            if (mode == PokeModeEnum.Free)
            {
                return;
            }

            // The position is relative to the overlay, matching the Canvas Left and Top used to
            // place marks.
            var position = e.GetPosition(this.canvasOption);
            // PenColor is stored as a System.Drawing.Color, like the trigger colours, so that the
            // settings load where WPF is absent.
            var storedColor = Properties.Settings.Default.PenColor;
            var penColor = Color.FromArgb(storedColor.A, storedColor.R, storedColor.G, storedColor.B);
            if (mode == PokeModeEnum.OX)
            {
                this.DrawCircle(position.X, position.Y, penColor);
            }
            else if (mode == PokeModeEnum.CheckCircle)
            {
                this.DrawCheck(position.X, position.Y, penColor);
            }
            else if (mode == PokeModeEnum.CheckCross)
            {
                this.DrawCheck(position.X, position.Y, penColor);
            }
            else if (mode == PokeModeEnum.NumberCross)
            {
                this.DrawNumber(position.X, position.Y, penColor);
            }
            else if (mode == PokeModeEnum.NumberCircle)
            {
                this.DrawNumber(position.X, position.Y, penColor);
            }
        }

        /// <summary>
        /// Turns a factory-built visual into a Thumb template, attaches a context menu whose item
        /// removes this thumb, and places the thumb so that a width×height box is centred on (x,
        /// y). For example, x=100 with width 30 puts Left at 85.
        /// </summary>
        public Thumb DrawOption(Double x, Double y, Double width, Double height, FrameworkElementFactory frameworkElementFactory, Boolean isMove = true)
        {
            var template = new ControlTemplate(typeof(Thumb));
            template.VisualTree = frameworkElementFactory;

            var thumb = new Thumb();

            if (isMove)
            {
                thumb.DragDelta += new DragDeltaEventHandler(this.OnDragDelta);
            }

            thumb.Template = template;

            var deleteMenuItem = new MenuItem();
            deleteMenuItem.Header = Properties.Resources.StringDelete;
            // The clicked item's menu has the thumb it opened on as its PlacementTarget, so that
            // thumb is what gets removed.
            deleteMenuItem.Click += (obj, args) =>
            {
                var clickItem = args.Source as MenuItem;
                var parentMenu = clickItem.Parent as ContextMenu;
                var target = parentMenu.PlacementTarget;
                this.canvasOption.Children.Remove(target);
            };

            var contextMenu = new ContextMenu();
            contextMenu.Items.Add(deleteMenuItem);
            thumb.ContextMenu = contextMenu;

            this.canvasOption.Children.Add(thumb);
            Canvas.SetLeft(thumb, x - width / 2);
            Canvas.SetTop(thumb, y - height / 2);

            return thumb;
        }

        /// <summary>
        /// Draws an outline ring whose diameter is TextSize, or changeSize when given. The Ellipse
        /// only gathers values; the factory copies them into the template that the thumb renders.
        /// </summary>
        public Thumb DrawCircle(Double x, Double y, Color color, Int32? changeSize = null)
        {
            var brush = new SolidColorBrush(color);
            var size = Properties.Settings.Default.TextSize;
            if (changeSize != null)
            {
                size = (Int32)changeSize;
            }
            var ellipse = new Ellipse()
            {
                Width = size,
                Height = size,
                Fill = System.Windows.Media.Brushes.Transparent,
                Stroke = brush,
                StrokeThickness = Properties.Settings.Default.PenThickness,
            };

            var frameworkElement = new FrameworkElementFactory(typeof(Ellipse));
            frameworkElement.SetValue(WidthProperty, ellipse.Width);
            frameworkElement.SetValue(HeightProperty, ellipse.Height);
            frameworkElement.SetValue(Ellipse.StretchProperty, ellipse.Stretch);
            frameworkElement.SetValue(Ellipse.StrokeProperty, ellipse.Stroke);
            frameworkElement.SetValue(Ellipse.StrokeThicknessProperty, ellipse.StrokeThickness);
            return this.DrawOption(x, y, ellipse.Width, ellipse.Height, frameworkElement);
        }

        /// <summary>
        /// Places the current EnemyCount as a label and advances it. Labels run from 1 to 6; after
        /// that, null is returned and nothing is drawn.
        /// </summary>
        public Thumb DrawNumber(Double x, Double y, Color color)
        {
            if (this.EnemyCount >= 7)
            {
                return null;
            }
            var thumb = this.DrawText(x, y, this.EnemyCount.ToString(), Properties.Settings.Default.TextSize, color);
            this.EnemyCount++;
            return thumb;
        }

        /// <summary>
        /// The grid is twice the estimated text box, which is fontSize per character wide and
        /// fontSize high. Shifting x and y by half that estimate here, on top of DrawOption's own
        /// half shift, puts the grid's centre on the click. For example, fontSize 20 and "3" give a
        /// 40×40 grid with Left at x−20.
        /// </summary>
        public Thumb DrawText(Double x, Double y, String drawString, Int32 fontSize, Color color, Boolean isMove = true)
        {
            var brush = new SolidColorBrush(color);
            var initWidth = fontSize * drawString.Length;
            var initHeight = fontSize;
            var textBlock = new TextBlock()
            {
                Text = drawString,
                FontSize = fontSize,
                Foreground = brush,
                HorizontalAlignment = HorizontalAlignment.Center,
                FontFamily = new FontFamily("Yu Gothic UI"),
                VerticalAlignment = VerticalAlignment.Center,
            };

            var textFrameworkElement = new FrameworkElementFactory(typeof(TextBlock));
            textFrameworkElement.SetValue(WidthProperty, textBlock.Width);
            textFrameworkElement.SetValue(HeightProperty, textBlock.Height);
            textFrameworkElement.SetValue(TextBlock.TextProperty, textBlock.Text);
            textFrameworkElement.SetValue(TextBlock.FontSizeProperty, textBlock.FontSize);
            textFrameworkElement.SetValue(TextBlock.ForegroundProperty, textBlock.Foreground);
            textFrameworkElement.SetValue(HorizontalAlignmentProperty, textBlock.HorizontalAlignment);
            textFrameworkElement.SetValue(VerticalAlignmentProperty, textBlock.VerticalAlignment);
            textFrameworkElement.Name = "text";
            var parentGrid = new Grid()
            {
                Width = (initWidth * 2),
                Height = (initHeight * 2),
            };
            var gridFrameworkElement = new FrameworkElementFactory(typeof(Grid));
            gridFrameworkElement.SetValue(WidthProperty, parentGrid.Width);
            gridFrameworkElement.SetValue(HeightProperty, parentGrid.Height);
            gridFrameworkElement.AppendChild(textFrameworkElement);

            return this.DrawOption(x - initWidth / 2, y - initHeight / 2, initWidth, initHeight, gridFrameworkElement, isMove);
        }

        /// <summary>
        /// Draws an X from two diagonals across a square of side size, one from (1,1) to
        /// (size,size) and one from (size,1) to (1,size). Returns null without drawing once
        /// CrossCount reaches 7.
        /// </summary>
        public Thumb DrawCross(Double x, Double y, Color color, Int32? changeSize = null)
        {
            if (this.CrossCount >= 7)
            {
                return null;
            }

            var brush = new SolidColorBrush(color);
            var size = Properties.Settings.Default.TextSize;
            if (changeSize != null)
            {
                size = (Int32)changeSize;
            }

            var line1 = new Line()
            {
                Stroke = brush,
                X1 = 1,
                Y1 = 1,
                X2 = size,
                Y2 = size,
                StrokeThickness = Properties.Settings.Default.PenThickness
            };

            var frameworkElement1 = new FrameworkElementFactory(typeof(Line));
            frameworkElement1.SetValue(Line.StrokeProperty, line1.Stroke);
            frameworkElement1.SetValue(Line.X1Property, line1.X1);
            frameworkElement1.SetValue(Line.X2Property, line1.X2);
            frameworkElement1.SetValue(Line.Y1Property, line1.Y1);
            frameworkElement1.SetValue(Line.Y2Property, line1.Y2);
            frameworkElement1.SetValue(Line.StrokeThicknessProperty, line1.StrokeThickness);
            frameworkElement1.SetValue(Line.StretchProperty, line1.Stretch);

            var line2 = new Line()
            {
                Stroke = brush,
                X1 = size,
                Y1 = 1,
                X2 = 1,
                Y2 = size,
                StrokeThickness = Properties.Settings.Default.PenThickness
            };

            var frameworkElement2 = new FrameworkElementFactory(typeof(Line));

            frameworkElement2.SetValue(Line.StrokeProperty, line2.Stroke);
            frameworkElement2.SetValue(Line.X1Property, line2.X1);
            frameworkElement2.SetValue(Line.X2Property, line2.X2);
            frameworkElement2.SetValue(Line.Y1Property, line2.Y1);
            frameworkElement2.SetValue(Line.Y2Property, line2.Y2);
            frameworkElement2.SetValue(Line.StrokeThicknessProperty, line2.StrokeThickness);
            frameworkElement2.SetValue(Line.StretchProperty, line2.Stretch);

            var gridFrameworkElement = new FrameworkElementFactory(typeof(Grid));
            gridFrameworkElement.AppendChild(frameworkElement1);
            gridFrameworkElement.AppendChild(frameworkElement2);
            var thumb = this.DrawOption(x, y, size, size, gridFrameworkElement);
            this.CrossCount++;
            return thumb;
        }

        /// <summary>
        /// Draws a check from a short stroke and a long stroke within a TextSize square, with no
        /// count limit. Integer division sets the joints: size 30 gives a short stroke from (1,15)
        /// to (8,30) and a long one from (7,30) to (30,1).
        /// </summary>
        public Thumb DrawCheck(Double x, Double y, Color color)
        {
            var brush = new SolidColorBrush(color);
            var size = Properties.Settings.Default.TextSize;
            var line1 = new Line()
            {
                Stroke = brush,
                X1 = 1,
                Y1 = size / 2,
                X2 = size / 4 + 1,
                Y2 = size,
                StrokeThickness = Properties.Settings.Default.PenThickness
            };

            var frameworkElement1 = new FrameworkElementFactory(typeof(Line));
            frameworkElement1.SetValue(Line.StrokeProperty, line1.Stroke);
            frameworkElement1.SetValue(Line.X1Property, line1.X1);
            frameworkElement1.SetValue(Line.X2Property, line1.X2);
            frameworkElement1.SetValue(Line.Y1Property, line1.Y1);
            frameworkElement1.SetValue(Line.Y2Property, line1.Y2);
            frameworkElement1.SetValue(Line.StrokeThicknessProperty, line1.StrokeThickness);
            frameworkElement1.SetValue(Line.StretchProperty, line1.Stretch);

            var line2 = new Line()
            {
                Stroke = brush,
                X1 = size / 4,
                Y1 = size,
                X2 = size,
                Y2 = 1,
                StrokeThickness = Properties.Settings.Default.PenThickness
            };

            var frameworkElement2 = new FrameworkElementFactory(typeof(Line));

            frameworkElement2.SetValue(Line.StrokeProperty, line2.Stroke);
            frameworkElement2.SetValue(Line.X1Property, line2.X1);
            frameworkElement2.SetValue(Line.X2Property, line2.X2);
            frameworkElement2.SetValue(Line.Y1Property, line2.Y1);
            frameworkElement2.SetValue(Line.Y2Property, line2.Y2);
            frameworkElement2.SetValue(Line.StrokeThicknessProperty, line2.StrokeThickness);
            frameworkElement2.SetValue(Line.StretchProperty, line2.Stretch);

            var gridFrameworkElement = new FrameworkElementFactory(typeof(Grid));
            gridFrameworkElement.AppendChild(frameworkElement1);
            gridFrameworkElement.AppendChild(frameworkElement2);
            return this.DrawOption(x, y, size, size, gridFrameworkElement);
        }

        /// <summary>
        /// A right click places the mode's secondary mark in red, but only when the click source is
        /// the bare canvas. A right click landing on a placed mark draws nothing, leaving that
        /// mark's delete menu to open.
        /// </summary>
        private void CanvasOption_MouseRightButtonUp(Object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (e.Source.ToString() == "System.Windows.Controls.Canvas")
            {
                var mode = (PokeModeEnum)this.comboBoxMode.SelectedValue;

                if (mode == PokeModeEnum.None)
                {
                    return;
                }

                if (mode == PokeModeEnum.Free)
                {
                    return;
                }

                var position = e.GetPosition(this.canvasOption);
                // OX and both cross modes add a cross; both circle modes add a circle.
                if (mode == PokeModeEnum.OX)
                {
                    this.DrawCross(position.X, position.Y, System.Windows.Media.Colors.Red);
                }
                else if (mode == PokeModeEnum.CheckCircle)
                {
                    this.DrawCircle(position.X, position.Y, System.Windows.Media.Colors.Red);
                }
                else if (mode == PokeModeEnum.CheckCross)
                {
                    this.DrawCross(position.X, position.Y, System.Windows.Media.Colors.Red);
                }
                else if (mode == PokeModeEnum.NumberCross)
                {
                    this.DrawCross(position.X, position.Y, System.Windows.Media.Colors.Red);
                }
                else if (mode == PokeModeEnum.NumberCircle)
                {
                    this.DrawCircle(position.X, position.Y, System.Windows.Media.Colors.Red);
                }
            }

        }

        /// <summary>
        /// Raises PropertyChanged so that bindings refresh the named property.
        /// </summary>
        void NotifyPropertyChanged(String propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
