/*
 * Runs the main capture window for the opponent party and owns a second MyPartyWindow for the
 * player's own party, each holding a ppcCanvas that shows a captured screen rectangle. Window
 * bounds and both capture rectangles live in application settings: LoadAllRectSettings copies them
 * onto the windows at start, and SaveAllRectSettings copies them back after a position dialog and
 * on close. A DispatcherTimer polls two reference pixels through CaptureCheck and GetPixelColor.
 * When both match their stored colors, it auto-saves the previous images through SaveImage,
 * captures again and waits a cool time. The isSave flag links captures to saves, and a global
 * mouse hook lets the user pick the reference pixels.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Point = System.Drawing.Point;

namespace PokemonPartyCapture
{
    /// <summary>
    ///     MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow
    {
        #region メンバ変数

        /// <summary>
        /// Second window for the player's own party; it is assigned only in the constructor, and
        /// its Visibility decides whether own-party capture and saving take place.
        /// </summary>
        private MyPartyWindow myPartyWindow;

        /// <summary>
        /// Raised by each capture button click and each automatic capture. SaveImage does nothing
        /// while it is false, and only a mixed-picture save clears it, so a combined file is not
        /// written twice for one capture.
        /// </summary>
        private bool isSave;

        [DllImport("user32.dll")]
        private static extern short GetKeyState(int nVirtkey);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Auto-capture timer. Its Interval alternates between CaptureTime in milliseconds for
        /// polling and CoolTime in seconds after a capture; the tick handler tells the two apart by
        /// comparing the current interval.
        /// </summary>
        private readonly DispatcherTimer dispatcherTimerCapture = new DispatcherTimer(DispatcherPriority.Normal);

        /// <summary>
        /// Chooses which reference pixel the next hooked left click sets: true for the opponent
        /// side, false for the own side.
        /// </summary>
        private bool isRgbClickEnemy = true;

        private MouseHookedEventHandler mouseHookedEventHandler;

        /// <summary>
        /// Non-null only while a reference-pixel pick is pending; the hook callback and the Escape
        /// handler both test it, so events after the pick ends are ignored.
        /// </summary>
        private MouseHook mouseHook;

        #endregion メンバ変数

        public MainWindow()
        {
            // Upgrade brings in stored settings from an earlier install; the flag limits this to
            // starts where it is still false, and it is persisted by the Save in Window_Closing.
            if (!Properties.Settings.Default.IsUpgrated)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.IsUpgrated = true;
            }

            // A stored capture interval outside the allowed range is replaced by the default
            // declared for the CaptureTime property, read from the settings metadata as text and
            // parsed to int.
            if (Properties.Settings.Default.CaptureTime < Constants.CaptureTimeMinimum || Constants.CaptureTimeMaximum < Properties.Settings.Default.CaptureTime)
            {
                Properties.Settings.Default.CaptureTime = int.Parse(Properties.Settings.Default.Properties["CaptureTime"].DefaultValue.ToString());
            }

            // The resource culture is set before InitializeComponent so the XAML and every
            // resource string read below come in the chosen language.
            Properties.Resources.Culture = System.Globalization.CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);

            if (Properties.Settings.Default.Language == "")
            {
                Properties.Settings.Default.LanguageNum = 0;
            }
            else
            {
                Properties.Settings.Default.LanguageNum = 7;
            }

            InitializeComponent();
            Visibility = Visibility.Visible;
            myPartyWindow = new MyPartyWindow();
            myPartyWindow.Closing += (obj, args) => { Properties.Settings.Default.IsMyPartyWindowOpen = false; };

            // A manual capture first sizes the canvas window to the stored rectangle and then
            // grabs that screen area; isSave is raised so the new image counts as unsaved.
            ppcCanvas.buttonCapture.Click += (obj, args) =>
            {
                isSave = true;

                ppcCanvas.ChangeWindowSize(new Rect(
                    Properties.Settings.Default.EnemyPartyCaptureRectX,
                    Properties.Settings.Default.EnemyPartyCaptureRectY,
                    Properties.Settings.Default.EnemyPartyCaptureRectWidth,
                    Properties.Settings.Default.EnemyPartyCaptureRectHeight
                    ));

                ppcCanvas.Capture(new Rect(
                    Properties.Settings.Default.EnemyPartyCaptureRectX,
                    Properties.Settings.Default.EnemyPartyCaptureRectY,
                    Properties.Settings.Default.EnemyPartyCaptureRectWidth,
                    Properties.Settings.Default.EnemyPartyCaptureRectHeight
                    ));
            };

            // The own-party button captures only while that window is visible, and then clears its
            // ink and options so earlier drawings are not left over the new image.
            myPartyWindow.ppcCanvas.buttonCapture.Click += (obj, args) =>
            {
                isSave = true;

                if (myPartyWindow.Visibility == Visibility.Visible)
                {
                    myPartyWindow.ppcCanvas.ChangeWindowSize(new Rect(
                        Properties.Settings.Default.MyPartyCaptureRectX,
                        Properties.Settings.Default.MyPartyCaptureRectY,
                        Properties.Settings.Default.MyPartyCaptureRectWidth,
                        Properties.Settings.Default.MyPartyCaptureRectHeight
                        ));

                    myPartyWindow.ppcCanvas.Capture(new Rect(
                        Properties.Settings.Default.MyPartyCaptureRectX,
                        Properties.Settings.Default.MyPartyCaptureRectY,
                        Properties.Settings.Default.MyPartyCaptureRectWidth,
                        Properties.Settings.Default.MyPartyCaptureRectHeight
                    ));

                    myPartyWindow.ppcCanvas.ClearInkCanvasAndOption();
                }
            };

            // Each save button passes its own party name; that name selects the image only when
            // pictures are not mixed.
            ppcCanvas.buttonSaveImage.Click += (obj, args) => SaveImage(Properties.Resources.StringEnemyParty);
            myPartyWindow.ppcCanvas.buttonSaveImage.Click += (obj, args) => SaveImage(Properties.Resources.StringMyParty);
            // The menu row starts hidden and appears only while the mouse is over the window,
            // through Window_MouseEnter.
            hiddenMenuGrid.Visibility = Visibility.Hidden;

            if (Properties.Settings.Default.Language == "")
            {
                ComboBoxLanguage.SelectedIndex = 0;
            }
            else
            {
                ComboBoxLanguage.SelectedValue = Properties.Settings.Default.Language;
            }

            // ComboBoxにモード設定項目のバインド
            Binding bindModeEnemy = new Binding("EnemyPartyMode")
            {
                Source = Properties.Settings.Default,
                Mode = BindingMode.TwoWay
            };
            // The TwoWay binding keeps the mode combo box and the EnemyPartyMode setting in step,
            // so the chosen mode is stored by the settings Save on close.
            ppcCanvas.comboBoxMode.SetBinding(Selector.SelectedIndexProperty, bindModeEnemy);

            // ComboBoxにモード設定項目のバインド
            Binding bindModeMy = new Binding("MyPartyMode")
            {
                Source = Properties.Settings.Default,
                Mode = BindingMode.TwoWay
            };
            myPartyWindow.ppcCanvas.comboBoxMode.SetBinding(Selector.SelectedIndexProperty, bindModeMy);

            // The save folder is set on every start under the user's Documents folder, replacing
            // any stored value.
            Properties.Settings.Default.SaveFolderName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\PokemonPartyCapture";

            // Window bounds must be loaded before CanvasHeight is taken from Height; otherwise
            // each canvas would record the height the XAML gave the window.
            LoadAllRectSettings();
            ppcCanvas.CanvasHeight = Height;
            ppcCanvas.WindowTitle = Properties.Resources.StringEnemyParty;
            myPartyWindow.ppcCanvas.CanvasHeight = myPartyWindow.Height;
            myPartyWindow.ppcCanvas.WindowTitle = Properties.Resources.StringMyParty;

            ppcCanvas.FileName = Properties.Settings.Default.FileNameBackImageEnemyParty;
            myPartyWindow.ppcCanvas.FileName = Properties.Settings.Default.FileNameBackImageMyParty;
            ppcCanvas.ChangeBackImage();
            myPartyWindow.ppcCanvas.ChangeBackImage();

            FileOperation.CreateFolders();

            // 自動取得間隔設定
            dispatcherTimerCapture.Interval = new TimeSpan(0, 0, 0, 0, Properties.Settings.Default.CaptureTime);
            // The handler is attached in any case; the timer runs from the start only when
            // auto-capture is on, and MenuOption_Click can start or stop it later.
            dispatcherTimerCapture.Tick += DispatcherTimerCapture_Tick;
            if (Properties.Settings.Default.IsAutoCapture)
            {
                dispatcherTimerCapture.Start();
            }
        }

        /// <summary>
        /// Runs on the UI thread at each timer interval. A tick arriving at the cool-time interval
        /// first restores the polling interval and then checks the pixels like any other tick; a
        /// match saves the last capture if auto-save is on, captures both parties and switches to
        /// the cool time.
        /// </summary>
        private async void DispatcherTimerCapture_Tick(object sender, EventArgs e)
        {
            // Example: CoolTime 10 gives a 10 s interval after a capture; the next tick sees that
            // interval, goes back to CaptureTime milliseconds, say 500, and still checks the
            // pixels in this same tick.
            if (dispatcherTimerCapture.Interval == new TimeSpan(0, 0, 0, Properties.Settings.Default.CoolTime))
            {
                dispatcherTimerCapture.Interval = new TimeSpan(0, 0, 0, 0, Properties.Settings.Default.CaptureTime);
                dispatcherTimerCapture.Start();
            }

            // CaptureCheck(false) samples both reference pixels without message boxes; any
            // exception reads as no match, so the tick simply waits for the next one.
            if (CaptureCheck(false))
            {
                // キャプチャ後に遅延で自動キャプチャを止めて再開する
                if (0 < Properties.Settings.Default.CaptureDelay)
                {
                    // The timer is stopped during the delay so no other tick runs while this async
                    // handler waits; the capture then happens CaptureDelay milliseconds after the
                    // match, e.g. 300 ms, without checking the pixels again.
                    dispatcherTimerCapture.Stop();
                    await Task.Delay(Properties.Settings.Default.CaptureDelay);
                    dispatcherTimerCapture.Start();
                }

                // 前回のキャプチャから自動で保存するで前回の分を保存処理（キャプチャ＝true／保存＝falseなので、キャプチャ連続時に保存しない時をはじく処理からのキャプチャを保存するときは保存しない）
                if (Properties.Settings.Default.IsAutoSave && isSave)
                {
                    // This saves the previous capture before the new one overwrites the canvases.
                    // isSave is set by a capture and cleared by a save in mixed mode. Each party is
                    // named, so with mixed mode off both shown images are written.
                    SaveImage(Properties.Resources.StringEnemyParty);
                    // In mixed mode the first call above already wrote the combined file and
                    // cleared isSave, so this second call returns at once.
                    if (myPartyWindow.Visibility == Visibility.Visible) SaveImage(Properties.Resources.StringMyParty);
                }
                // Marks the capture below as unsaved, also after the save above cleared the flag.
                isSave = true;

                // 対戦相手パーティのキャプチャ
                ppcCanvas.ChangeWindowSize(new Rect(
                    Properties.Settings.Default.EnemyPartyCaptureRectX,
                    Properties.Settings.Default.EnemyPartyCaptureRectY,
                    Properties.Settings.Default.EnemyPartyCaptureRectWidth,
                    Properties.Settings.Default.EnemyPartyCaptureRectHeight
                    ));

                ppcCanvas.Capture(new Rect(
                    Properties.Settings.Default.EnemyPartyCaptureRectX,
                    Properties.Settings.Default.EnemyPartyCaptureRectY,
                    Properties.Settings.Default.EnemyPartyCaptureRectWidth,
                    Properties.Settings.Default.EnemyPartyCaptureRectHeight
                ));

                // Ink and options from the previous image are cleared so they are not left over
                // the new capture.
                ppcCanvas.ClearInkCanvasAndOption();

                // パーティ解析モードが起動しているときは自分のパーティのキャプチャ
                if (myPartyWindow.Visibility == Visibility.Visible)
                {
                    myPartyWindow.ppcCanvas.ChangeWindowSize(new Rect(
                        Properties.Settings.Default.MyPartyCaptureRectX,
                        Properties.Settings.Default.MyPartyCaptureRectY,
                        Properties.Settings.Default.MyPartyCaptureRectWidth,
                        Properties.Settings.Default.MyPartyCaptureRectHeight
                    ));

                    myPartyWindow.ppcCanvas.Capture(new Rect(
                        Properties.Settings.Default.MyPartyCaptureRectX,
                        Properties.Settings.Default.MyPartyCaptureRectY,
                        Properties.Settings.Default.MyPartyCaptureRectWidth,
                        Properties.Settings.Default.MyPartyCaptureRectHeight
                    ));

                    myPartyWindow.ppcCanvas.ClearInkCanvasAndOption();
                }

                // 自動キャプチャのインターバルをクールタイムに変える
                dispatcherTimerCapture.Interval = new TimeSpan(0, 0, 0, Properties.Settings.Default.CoolTime);
                // Start keeps the timer running at the new cool-time interval, also after the stop
                // made for CaptureDelay.
                dispatcherTimerCapture.Start();
            }
        }

        /// <summary>
        /// Opens a modal position window seeded with the current opponent capture rectangle.
        /// </summary>
        private void MenuEnemyPartyPosition_Click(object sender, RoutedEventArgs e)
        {
            var enemyPartyPositionWindow = new CapturePositionWindow(Properties.Resources.StringEnemyPartyPosition) { DataContext = ppcCanvas.CaptureRect };
            // ShowDialog blocks until the position window closes, so the bounds read below are its
            // final ones.
            enemyPartyPositionWindow.ShowDialog();

            // The place the window covers when it closes becomes the capture rectangle, and the
            // settings that Capture reads follow it.
            ppcCanvas.CaptureRect = new Rect(enemyPartyPositionWindow.Left, enemyPartyPositionWindow.Top, enemyPartyPositionWindow.Width, enemyPartyPositionWindow.Height);
            SaveAllRectSettings();
        }

        /// <summary>
        /// On close the last capture is auto-saved if still unsaved, then language, rectangles and
        /// all settings are written before the process ends.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (Properties.Settings.Default.IsAutoSave && isSave)
            {
                SaveImage(Properties.Resources.StringEnemyParty);
                if (myPartyWindow.Visibility == Visibility.Visible) SaveImage(Properties.Resources.StringMyParty);
            }

            // The language takes effect only on the next start, because the constructor sets the
            // resource culture from it before InitializeComponent.
            Properties.Settings.Default.Language = ComboBoxLanguage.SelectedValue.ToString();

            SaveAllRectSettings();

            // Save must come after SaveAllRectSettings so the rectangles just copied are written
            // as well.
            Properties.Settings.Default.Save();

            // Environment.Exit ends the whole process with exit code 0, taking the party window
            // and the timer down with it.
            Environment.Exit(0);
        }

        /// <summary>
        /// Copies the current window bounds and both canvas capture rectangles into settings. The
        /// capture handlers and the timer read the rectangles from settings, so this must run after
        /// any change to a CaptureRect.
        /// </summary>
        private void SaveAllRectSettings()
        {
            Properties.Settings.Default.MainWindowRectX = Left;
            Properties.Settings.Default.MainWindowRectY = Top;
            Properties.Settings.Default.MainWindowRectWidth = Width;
            // The canvas height leaves out the 100 that the hover controls add.
            Properties.Settings.Default.MainWindowRectHeight = ppcCanvas.CanvasHeight;

            Properties.Settings.Default.MyPartyWindowRectX = myPartyWindow.Left;
            Properties.Settings.Default.MyPartyWindowRectY = myPartyWindow.Top;
            Properties.Settings.Default.MyPartyWindowRectWidth = myPartyWindow.Width;
            Properties.Settings.Default.MyPartyWindowRectHeight = myPartyWindow.Height;

            Properties.Settings.Default.EnemyPartyCaptureRectX = ppcCanvas.CaptureRect.Left;
            Properties.Settings.Default.EnemyPartyCaptureRectY = ppcCanvas.CaptureRect.Top;
            Properties.Settings.Default.EnemyPartyCaptureRectWidth = ppcCanvas.CaptureRect.Width;
            Properties.Settings.Default.EnemyPartyCaptureRectHeight = ppcCanvas.CaptureRect.Height;

            Properties.Settings.Default.MyPartyCaptureRectX = myPartyWindow.ppcCanvas.CaptureRect.Left;
            Properties.Settings.Default.MyPartyCaptureRectY = myPartyWindow.ppcCanvas.CaptureRect.Top;
            Properties.Settings.Default.MyPartyCaptureRectWidth = myPartyWindow.ppcCanvas.CaptureRect.Width;
            Properties.Settings.Default.MyPartyCaptureRectHeight = myPartyWindow.ppcCanvas.CaptureRect.Height;
        }

        /// <summary>
        /// Reverse of SaveAllRectSettings: applies the stored bounds to both windows and the stored
        /// capture rectangles to both canvases; the main window gets back the canvas height stored
        /// there.
        /// </summary>
        private void LoadAllRectSettings()
        {
            Left = Properties.Settings.Default.MainWindowRectX;
            Top = Properties.Settings.Default.MainWindowRectY;
            Width = Properties.Settings.Default.MainWindowRectWidth;
            Height = Properties.Settings.Default.MainWindowRectHeight;

            myPartyWindow.Left = Properties.Settings.Default.MyPartyWindowRectX;
            myPartyWindow.Top = Properties.Settings.Default.MyPartyWindowRectY;
            myPartyWindow.Width = Properties.Settings.Default.MyPartyWindowRectWidth;
            myPartyWindow.Height = Properties.Settings.Default.MyPartyWindowRectHeight;

            ppcCanvas.CaptureRect.X = Properties.Settings.Default.EnemyPartyCaptureRectX;
            ppcCanvas.CaptureRect.Y = Properties.Settings.Default.EnemyPartyCaptureRectY;
            ppcCanvas.CaptureRect.Width = Properties.Settings.Default.EnemyPartyCaptureRectWidth;
            ppcCanvas.CaptureRect.Height = Properties.Settings.Default.EnemyPartyCaptureRectHeight;

            myPartyWindow.ppcCanvas.CaptureRect.X = Properties.Settings.Default.MyPartyCaptureRectX;
            myPartyWindow.ppcCanvas.CaptureRect.Y = Properties.Settings.Default.MyPartyCaptureRectY;
            myPartyWindow.ppcCanvas.CaptureRect.Width = Properties.Settings.Default.MyPartyCaptureRectWidth;
            myPartyWindow.ppcCanvas.CaptureRect.Height = Properties.Settings.Default.MyPartyCaptureRectHeight;

            myPartyWindow.ppcCanvas.CaptureRect.X = Properties.Settings.Default.MyPartyCaptureRectX;
            myPartyWindow.ppcCanvas.CaptureRect.Y = Properties.Settings.Default.MyPartyCaptureRectY;
            myPartyWindow.ppcCanvas.CaptureRect.Width = Properties.Settings.Default.MyPartyCaptureRectWidth;
            myPartyWindow.ppcCanvas.CaptureRect.Height = Properties.Settings.Default.MyPartyCaptureRectHeight;
        }

        /// <summary>
        /// Same flow as the opponent position menu, for the own-party capture rectangle;
        /// SaveAllRectSettings then pushes it into the settings that the own-party capture reads.
        /// </summary>
        private void MenuMyPartyPosition_Click(object sender, RoutedEventArgs e)
        {
            var myPartyPositionWindow = new CapturePositionWindow(Properties.Resources.StringMyPartyPosition)
            {
                DataContext = myPartyWindow.ppcCanvas.CaptureRect
            };
            myPartyPositionWindow.ShowDialog();

            myPartyWindow.ppcCanvas.CaptureRect = new Rect(myPartyPositionWindow.Left, myPartyPositionWindow.Top, myPartyPositionWindow.Width, myPartyPositionWindow.Height);
            SaveAllRectSettings();
        }

        private void MenuClose_Click(object sender, RoutedEventArgs e)
        {
            // Window_Closing stores the window rectangles, the height without the hover addition.
            Close();
        }

        /// <summary>
        /// Returns true only when both sampled pixels equal their stored reference colors exactly,
        /// alpha included; with isPopUp true it also tells the user whether the screen was
        /// recognized. Exceptions from screen reading or settings go to the console and count as
        /// false.
        /// </summary>
        private bool CaptureCheck(bool isPopUp)
        {
            try
            {
                var enemyColor = GetPixelColor(Properties.Settings.Default.EnemyColorPosition.X, Properties.Settings.Default.EnemyColorPosition.Y);
                var myColor = GetPixelColor(Properties.Settings.Default.MyColorPosition.X, Properties.Settings.Default.MyColorPosition.Y);

                // A pixel off by one in any channel, e.g. R 200 against a stored 201, counts as no
                // match, so no capture happens.
                if (enemyColor == Properties.Settings.Default.EnemyColor && myColor == Properties.Settings.Default.MyColor)
                {
                    if (isPopUp)
                    {
                        MessageBox.Show(Properties.Resources.StringRead);
                    }

                    return true;
                }

                if (isPopUp)
                {
                    MessageBox.Show(Properties.Resources.StringNotRead);
                }
            }
            catch (Exception e)
            {
                Console.Write(e);
            }

            return false;
        }

        /// <summary>
        /// Copies the single screen pixel at (x, y), in screen coordinates, into a 1x1 ARGB bitmap
        /// and reads it back.
        /// </summary>
        private System.Drawing.Color GetPixelColor(int x, int y)
        {
            using (var bitmap = new System.Drawing.Bitmap(1, 1, PixelFormat.Format32bppArgb))
            {
                using (var graph = System.Drawing.Graphics.FromImage(bitmap))
                {
                    graph.CopyFromScreen(x, y, 0, 0, new System.Drawing.Size(1, 1));

                    var color = bitmap.GetPixel(0, 0);

                    // Rebuilding with FromArgb yields a plain ARGB color, the same kind stored as
                    // reference; System.Drawing.Color equality also compares name and state, so
                    // both sides in CaptureCheck stay comparable.
                    return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
                }
            }
        }

        private void MenuHelpWindow_Click(object sender, RoutedEventArgs e)
        {
            var helpWindow = new HelpWindow();

            helpWindow.ShowDialog();
        }

        /// <summary>
        /// Takes the current height as the canvas height, then grows the window by
        /// Constants.HiddenControlGrid to make room for the controls it shows. Example: a 300 high
        /// window grows by that amount, and leaving shrinks it back to 300.
        /// </summary>
        private void Window_MouseEnter(object sender, MouseEventArgs e)
        {
            ppcCanvas.CanvasHeight = Height;
            Height = ppcCanvas.CanvasHeight + Constants.HiddenControlGrid;
            ppcCanvas.hiddenControlGrid.Visibility = Visibility.Visible;
            hiddenMenuGrid.Visibility = Visibility.Visible;
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
            // Shrinks back to the height recorded on mouse enter and hides the controls again.
            Height = ppcCanvas.CanvasHeight;
            ppcCanvas.hiddenControlGrid.Visibility = Visibility.Hidden;
            hiddenMenuGrid.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Renders both canvas grids to bitmaps and writes them through FileOperation. Both windows
        /// are first set to their canvas heights with hover controls hidden, so the saved image
        /// holds only the capture and drawings; which bitmaps are written depends on IsPictureMix
        /// and windowName.
        /// </summary>
        public void SaveImage(string windowName)
        {
            if (!isSave)
            {
                return;
            }

            Height = ppcCanvas.CanvasHeight;
            hiddenMenuGrid.Visibility = Visibility.Hidden;
            ppcCanvas.hiddenControlGrid.Visibility = Visibility.Hidden;

            myPartyWindow.Height = myPartyWindow.ppcCanvas.CanvasHeight;
            myPartyWindow.ppcCanvas.hiddenControlGrid.Visibility = Visibility.Hidden;

            var imageEnemy = FileOperation.GridToBitmap(ppcCanvas.gridMain);
            var imageMy = FileOperation.GridToBitmap(myPartyWindow.ppcCanvas.gridMain);

            // パーティ解析をしていない場合はそれぞれを保存
            if (Properties.Settings.Default.IsPictureMix)
            {
                // Mixed mode ignores windowName: when the own-party window's Visibility is Hidden
                // only the opponent image is written, otherwise both go into one file named after
                // the opponent party.
                if (myPartyWindow.Visibility == Visibility.Hidden)
                {
                    FileOperation.SaveImage(imageEnemy, FileOperation.GetFullPath(Properties.Resources.StringEnemyParty));
                }
                else
                {
                    FileOperation.SaveImage(imageEnemy, imageMy, FileOperation.GetFullPath(Properties.Resources.StringEnemyParty));
                }

                // The file holds everything captured, so no later auto-save writes it again.
                isSave = false;
            }
            else
            {
                // Separate mode: a name equal to the opponent string saves the opponent image, any
                // other name saves the own-party image; isSave is left true here.
                if (windowName == Properties.Resources.StringEnemyParty)
                {
                    FileOperation.SaveImage(imageEnemy, FileOperation.GetFullPath(Properties.Resources.StringEnemyParty));
                }
                else
                {
                    FileOperation.SaveImage(imageMy, FileOperation.GetFullPath(Properties.Resources.StringMyParty));
                }
            }
        }

        /// <summary>
        /// Only a choice that differs from the stored language shows the notice; the setting itself
        /// is written in Window_Closing.
        /// </summary>
        private void ComboBoxLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox box = sender as ComboBox;

            if (Properties.Settings.Default.Language == box.SelectedValue.ToString())
            {
                return;
            }

            MessageBox.Show("次回起動時から有効になります\nIt will become effective from the next startup");
        }

        /// <summary>
        /// Starts a reference-pixel pick for the opponent side: a global mouse hook waits for the
        /// next left click anywhere on screen, and Escape in this window cancels.
        /// </summary>
        private void MenuEnemyColorPosition_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Properties.Resources.StringEnemyColorPositionClick);

            isRgbClickEnemy = true;

            mouseHookedEventHandler = MouseHookedEventHandler;
            mouseHook = new MouseHook(mouseHookedEventHandler);

            KeyUp += Window_KeyUp;
        }

        /// <summary>
        /// Cancels a pending pick: the callback is detached from the field and the hook reference
        /// dropped, so a later click finds mouseHook null and is ignored. KeyUp reaches this only
        /// while the main window has focus, and the handler removes itself so later Escape presses
        /// do nothing.
        /// </summary>
        private void Window_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape || mouseHook == null)
            {
                return;
            }

            mouseHookedEventHandler -= MouseHookedEventHandler;

            mouseHook = null;

            KeyUp -= Window_KeyUp;

            MessageBox.Show(Properties.Resources.StringCancel);
        }

        /// <summary>
        /// Takes the first left button down after a pick starts and lets other mouse messages pass;
        /// the pick state is cleared before reading, so a second click is ignored.
        /// </summary>
        private void MouseHookedEventHandler(object obj, MouseHookedEventArgs args)
        {
            if (args.Message != MouseMessage.LDown || mouseHook == null)
            {
                return;
            }

            mouseHookedEventHandler -= MouseHookedEventHandler;

            mouseHook = null;

            KeyUp -= Window_KeyUp;

            // Cursor.Position is in screen coordinates, as GetPixelColor expects. Example: a click
            // at (640, 360) stores that point and the pixel color there as the reference
            // CaptureCheck compares later.
            var position = System.Windows.Forms.Cursor.Position;
            if (isRgbClickEnemy)
            {
                Properties.Settings.Default.EnemyColorPosition = position;
                Properties.Settings.Default.EnemyColor = GetPixelColor(Properties.Settings.Default.EnemyColorPosition.X, Properties.Settings.Default.EnemyColorPosition.Y);
            }
            else
            {
                Properties.Settings.Default.MyColorPosition = position;
                Properties.Settings.Default.MyColor = GetPixelColor(Properties.Settings.Default.MyColorPosition.X, Properties.Settings.Default.MyColorPosition.Y);
            }

            MessageBox.Show(Properties.Resources.StringGotColor);
        }

        private void MenuMyColorPosition_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show(Properties.Resources.StringMyColorPositionClick);

            // Same pick as the opponent menu, but the hooked click sets the own-side reference
            // point and color.
            isRgbClickEnemy = false;

            mouseHookedEventHandler = MouseHookedEventHandler;
            mouseHook = new MouseHook(mouseHookedEventHandler);

            KeyUp += Window_KeyUp;
        }

        // アップデートチェック
        private void MenuUpdateCheck_Click(object sender, RoutedEventArgs e)
        {
            // Reads the latest version text from the app URL plus "latest" and compares it as a
            // string with this assembly's file version; any difference, not only a newer one,
            // offers the update.
            try
            {
                using (var wc = new WebClient())
                {
                    // 最新情報の取得
                    var newVersion = string.Empty;
                    using (Stream stream = wc.OpenRead(Properties.Resources.StringAppUrl + "latest"))
                    {
                        newVersion = new StreamReader(stream, Encoding.GetEncoding(51932)).ReadToEnd();
                    }

                    // 現状バージョンチェック
                    var info = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                    var nowVersion = info.FileVersion;

                    if (newVersion != nowVersion)
                    {
                        var result = MessageBox.Show(Properties.Resources.StringUpdateAvailable, "Update", MessageBoxButton.OKCancel);

                        if (result == MessageBoxResult.OK)
                        {
                            // The updater gets URL, app name and current version as
                            // space-separated arguments; Close then runs Window_Closing, which
                            // saves settings and ends the process.
                            Process.Start(Constants.UpdaterName, Properties.Resources.StringAppUrl + " " + Properties.Resources.StringAppName + " " + nowVersion);

                            Close();
                        }
                    }
                    else
                    {
                        MessageBox.Show(Properties.Resources.StringNoUpdate);
                    }
                }
            }
            catch (Exception exp)
            {
                // Any network, read or version error is shown as its message, and nothing else
                // changes.
                Console.WriteLine(exp);
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Runs the option dialog modally, then applies its results: an optional reset to defaults,
        /// the background images and the auto-capture timer state.
        /// </summary>
        private void MenuOption_Click(object sender, RoutedEventArgs e)
        {
            var option = new OptionWindow();
            option.ShowDialog();

            if (option.IsReset)
            {
                // Reset returns every setting to its default, including the save folder, so the
                // folder path is rebuilt right after.
                Properties.Settings.Default.Reset();

                Properties.Settings.Default.SaveFolderName = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\PokemonPartyCapture";

                // Capture rectangles are rebuilt from the default settings so canvases and
                // settings agree again.
                ppcCanvas.CaptureRect = new Rect(
                    Properties.Settings.Default.EnemyPartyCaptureRectX,
                    Properties.Settings.Default.EnemyPartyCaptureRectY,
                    Properties.Settings.Default.EnemyPartyCaptureRectWidth,
                    Properties.Settings.Default.EnemyPartyCaptureRectHeight
                );

                myPartyWindow.ppcCanvas.CaptureRect = new Rect(
                    Properties.Settings.Default.MyPartyCaptureRectX,
                    Properties.Settings.Default.MyPartyCaptureRectY,
                    Properties.Settings.Default.MyPartyCaptureRectWidth,
                    Properties.Settings.Default.MyPartyCaptureRectHeight
                );

                ppcCanvas.imageCapture.Source = null;
                ppcCanvas.ClearInkCanvasAndOption();

                myPartyWindow.ppcCanvas.imageCapture.Source = null;
                myPartyWindow.ppcCanvas.ClearInkCanvasAndOption();
            }

            ppcCanvas.FileName = Properties.Settings.Default.FileNameBackImageEnemyParty;
            myPartyWindow.ppcCanvas.FileName = Properties.Settings.Default.FileNameBackImageMyParty;

            // A null file name clears the canvas image instead of loading one.
            if (Properties.Settings.Default.FileNameBackImageEnemyParty == null)
            {
                ppcCanvas.imageCapture.Source = null;
            }
            else
            {
                ppcCanvas.ChangeBackImage();
            }

            if (Properties.Settings.Default.FileNameBackImageMyParty == null)
            {
                myPartyWindow.ppcCanvas.imageCapture.Source = null;
            }
            else
            {
                myPartyWindow.ppcCanvas.ChangeBackImage();
            }

            // Brings the timer in line with IsAutoCapture: start it if turned on and idle, stop it
            // if turned off while running, otherwise leave it as it is.
            if (Properties.Settings.Default.IsAutoCapture && !dispatcherTimerCapture.IsEnabled)
            {
                dispatcherTimerCapture.Start();
            }
            else
            {
                if (!Properties.Settings.Default.IsAutoCapture && dispatcherTimerCapture.IsEnabled)
                {
                    dispatcherTimerCapture.Stop();
                }
            }
        }
    }
}
