/*
 * Groups fixed values the program shares: lower and upper limits for option settings, pixel
 * offsets and sizes for cutting regions out of captured images, image match thresholds, and six
 * consecutive indexes plus a fixed level.
 */
namespace PokemonPartyCapture
{
    /// <summary>
    /// The class is static and internal, so it cannot be instantiated and its const members are
    /// readable only inside this assembly.
    /// </summary>
    internal static class Constants
    {
        public const string UpdaterName = "Updater.exe";                // 更新ソフトExe名
        #region FormOption
        //  FormOption
        public const int HiddenControlGrid = 100;                       // 隠しコントロールを配置するGrid
        //  FormOption - OptionTab
        public const double CaptureTimeMinimum = 350;                   // キャプチャ時間最小値
        /// <summary>
        /// Each option setting pairs a Minimum with a Maximum, and in every pair here Minimum is
        /// below Maximum, for example capture time from 350 to 600.
        /// </summary>
        public const double CaptureTimeMaximum = 600;                   // キャプチャ時間最大値
        public const double CoolTimeMinimum = 90;                       // キャプチャ固定時間最小値
        public const double CoolTimeMaximum = 300;                      // キャプチャ固定時間最大値
        public const double PenThicknessMinimum = 1;                    // 印太さ最小値
        public const double PenThicknessMaximum = 8;                    // 印太さ最大値
        public const double TextSizeMinimum = 16;                       // 文字サイズ最小値
        public const double TextSizeMaximum = 128;                      // 文字サイズ最大値
        public const double ItemSizeMinimum = 20;                       // 道具サイズ最小値
        public const double ItemSizeMaximum = 80;                       // 道具サイズ最大値
        public const double PartyMarginMinimum = 0;                     // パーティ間余白最小値
        public const double PartyMarginMaximum = 40;                    // パーティ間余白最大値
        public const double CaptureDelayMinimum = 0;                    // 画像取得遅延最小値
        public const double CaptureDelayMaximum = 1000;                 // 画像取得遅延最大値
        /// <summary>
        /// These limits are declared as double like the others, which allows fractional bounds such
        /// as 0.5.
        /// </summary>
        public const double MessageResizeMinimum = 0.5;                 // メッセージリサイズ最小値
        public const double MessageResizeMaximum = 1.0;                 // メッセージリサイズ最大値
        public const double PokemonNameMarginMinimum = 5;               // ポケモン名間余白最小値
        public const double PokemonNameMarginMaximum = 100;             // ポケモン名間余白最大値
        public const double MessageMarginMinimum = 5;                   // メッセージ間余白最小値
        public const double MessageMarginMaximum = 50;                  // メッセージ間余白最大値
        public const double PokemonPictureThresholdMinimum = 0.6;       // しきい値最小値
        public const double PokemonPictureThresholdMaximum = 1.0;       // しきい値最大値
        #endregion
        #region PokemonData
        //  PokemonData
        public const double NameTextPositionTop = 20;                   // ポケモン名の文字上下位置
        /// <summary>
        /// An image resized to 13 by 12 holds 156 pixels in all.
        /// </summary>
        public const int ReSizeSizeX = 13;                              // 画像調整時の横幅
        public const int ReSizeSizeY = 12;                              // 画像調整時の高さ
        /// <summary>
        /// The icon cut-out covers rows 102 through 194 (102 + 92) and is 110 wide.
        /// </summary>
        public const double CutOutPokemonIconY = 102;                   // アイコン切り出しY位置
        public const double CutOutPokemonIconWidth =110;                // アイコン切り出し幅
        public const double CutOutPokemonIconHeight = 92;               // アイコン切り出し高さ
        public const int HashThreshold = 35;                            // 画像の一致判定(Hash値)
        public const int MatGrayThreshold = 220;                        // バトル準備中の画像の一致判定
        /// <summary>
        /// Both waiting-text regions share one width, height and Y. The enemy region spans X 1220
        /// to 1658, the own region spans X 260 to 698, and each covers Y 884 to 934.
        /// </summary>
        public const int EnemyWaitingTextX = 1220;                      // 相手ウィンドウのバトルの準備中切り出しX位置
        public const int MyWaitingTextX = 260;                          // 自分ウィンドウのバトルの準備中切り出しX位置
        public const int WaitingTextY = 884;                            // バトルの準備中切り出しY位置
        public const int WaitingTextWidth = 438;                        // バトルの準備中切り出し幅
        public const int WaitingTextHeight = 50;                        // バトルの準備中切り出し高さ
        /// <summary>
        /// 20 * 1000 evaluates to 20000, and it is declared long, unlike the int constants around
        /// it.
        /// </summary>
        public const long BattleResultTickMaxCount = 20 * 1000;         // バトル結果キャプチャの回数
        #endregion
        #region その他
        //  PartyInformation
        public const int IndexH = 0;                                    // ダル信号機のH
        /// <summary>
        /// H through S take the consecutive values 0 to 5, so they can index a six-element sequence
        /// in that order.
        /// </summary>
        public const int IndexA = 1;                                    // ダル信号機のA
        public const int IndexB = 2;                                    // ダル信号機のB
        public const int IndexC = 3;                                    // ダル信号機のC
        public const int IndexD = 4;                                    // ダル信号機のD
        public const int IndexS = 5;                                    // ダル信号機のS
        /// <summary>
        /// Level is an int constant of 50 with no Minimum or Maximum pair.
        /// </summary>
        public const int Level = 50;                                    // 固定レベル
        #endregion
    }
}
