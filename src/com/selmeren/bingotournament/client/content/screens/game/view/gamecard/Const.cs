namespace com.selmeren.bingotournament.client.content.screens.game.view.gamecard
{
    /// <summary>
    /// Card geometry: CELL_NUM rows of CELL_NUM cells, numbered row by row, whose middle cell is
    /// the free one.
    /// </summary>
    internal static class Const
    {
        public const int CELL_NUM = 5;
        public const int CELL_IN_THE_MIDDLE_INDEX = CELL_NUM * CELL_NUM / 2;
    }
}
