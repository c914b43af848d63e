/*
 * Declares the drawing type for a pokemon image and the mode choices.
 */
namespace PokemonPartyCapture
{
    // ポケモン画像の描画タイプ
    public enum PokemonOptionDrawEnum
    {
        CanNotDraw = 0,
        DrawCircleOrNumber = 1,
        DrawCross = 2,
        DrawText = 3,
    }

    // モードタイプ
    public enum PokeModeEnum
    {
        Free = 0,
        /// <summary>
        /// Values continue implicitly from Free at 0, so OX is 1 and None is 6.
        /// </summary>
        OX,
        CheckCircle,
        CheckCross,
        NumberCross,
        NumberCircle,
        None
    }
}
