namespace Anchor.Labyrinth.Core
{
    /// <summary>
    /// Ячейка лабиринта.
    /// </summary>
    public class Cell
    {
        #region Поля

        int _l;

        int _n;

        int _m;

        CellType _ct;

        PathType _pt;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="Cell"/>
        /// с заданными координатами.
        /// </summary>
        /// <param name="n">Координата по оси N.</param>
        /// <param name="m">Координата по оси M.</param>
        /// <param name="l">Координата по оси L.</param>
        public Cell(int n, int m, int l)
        {
            // Type and path start as None. Only these two may change later; the coordinates are
            // fixed at construction.
            CellType = CellType.None;
            PathType = PathType.None;
            // Arguments arrive as n, m, l and map to Row, Column, Level, so the level comes last.
            Row = n;
            Column = m;
            Level = l;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Level, Row and Column have private setters, so a cell keeps its position for its whole
        /// life.
        /// </summary>
        public int Level
        {
            get { return _l; }
            private set
            {
                _l = value;
            }
        }

        public int Row
        {
            get { return _n; }
            private set
            {
                _n = value;
            }
        }

        public int Column
        {
            get { return _m; }
            private set
            {
                _m = value;
            }
        }

        public CellType CellType
        {
            get { return _ct; }
            set { _ct = value; }
        }

        public PathType PathType
        {
            get { return _pt; }
            set { _pt = value; }
        }

        #endregion
    }
}
