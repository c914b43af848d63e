using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace PokemonPartyCapture
{
    /// <summary>
    /// マウスが押されたイベントハンドラ
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void MouseHookedEventHandler(
       object sender,
       MouseHookedEventArgs e);

    /// <summary>
    /// マウスフックで受け取ったイベントの情報
    /// </summary>
    public class MouseHookedEventArgs : EventArgs
    {
        /// <summary>
        /// 発生したイベントの種類
        /// </summary>
        public MouseMessage Message { get; }

        internal MouseHookedEventArgs(MouseMessage message)
        {
            Message = message;
        }
    }

    /// <summary>
    /// ホイールの回転方向
    /// </summary>
    public enum WheelDirection
    {
        /// <summary>
        /// The sign gives the direction; None, zero, means no rotation.
        /// </summary>
        None = 0,
        Forward = 1,
        Backward = -1
    }

    /// <summary>
    /// マウスに発生したイベントの種類
    /// </summary>
    public enum MouseMessage
    {
        /// <summary>
        /// Values are the Windows mouse message codes, and hooked messages are matched against
        /// them, so they must not be renumbered.
        /// </summary>
        Move = 0x0200,    // マウス移動
        LDown = 0x0201,   // 左ボタン押下
        LUp = 0x0202,     // 左ボタン開放
        RDown = 0x0204,   // 右ボタン押下
        RUp = 0x0205,     // 右ボタン開放
        MDown = 0x0207,   // 中ボタン押下
        MUp = 0x0208,     // 中ボタン開放
        Wheel = 0x020A,   // ホイール回転
        XDown = 0x020B,   // X ボタン押下
        XUp = 0x020C,     // X ボタン開放
    }

    /// <summary>
    /// ホイールの回転量(4バイト)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct WheelData
    {
    }

    /// <summary>
    /// 押されたXボタン(4バイト)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct XButtonData
    {
    }

    /// <summary>
    /// イベントのフラグ(4バイト)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    internal struct MouseStateFlag
    {
    }

    /// <summary>
    /// Offsets follow the Windows low-level mouse hook record. Point fills bytes 0–7, and WheelData
    /// and XButtonData overlay the same 4 bytes at 8, so read whichever one the message calls for.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    internal struct MouseState
    {
        /// <summary>
        /// カーソル座標を格納する
        /// </summary>
        [FieldOffset(0)]
        public Point Point;

        /// <summary>
        /// WheelData値(ホイール回転とXボタンが押された時)
        /// </summary>
        [FieldOffset(8)]
        public WheelData WheelData;

        /// <summary>
        /// XButtonData値(ホイール回転とXボタンが押された時)
        /// </summary>
        [FieldOffset(8)]
        public XButtonData XButtonData;

        /// <summary>
        /// ダブルクリック検出用(シングルクリックすると１、離すと２が格納される)
        /// </summary>
        [FieldOffset(12)]
        public MouseStateFlag Flag;

        /// <summary>
        /// クリック時の時刻を記録する
        /// </summary>
        [FieldOffset(16)]
        public int Time;

        /// <summary>
        /// 使用しないためサイズ確保のみ行う
        /// </summary>
        [FieldOffset(20)]
        public IntPtr ExtraInfo;
    }
}
