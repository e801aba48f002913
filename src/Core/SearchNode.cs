namespace Anchor.Labyrinth.Core
{
    /// <summary>
    /// Элемент для поиска решения.
    /// </summary>
    public struct SearchNode
    {
        #region Поля

        /// <summary>
        /// As a struct, a node is copied on assignment. Changes made to a copy are lost unless it
        /// is stored back.
        /// </summary>
        Cell _prev;

        int _value;

        /// <summary>
        /// A default node has a null Prev, Value 0 and Enabled false.
        /// </summary>
        bool _enabled;
        #endregion

        #region Свойства

        /// <summary>
        /// Ячейка, из которой пришли на этот элемент
        /// </summary>
        public Cell Prev
        {
            get { return _prev; }
            set { _prev = value; }
        }

        /// <summary>
        /// Возможное значение позиции
        /// </summary>
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Значение, определяющее возможно ли продолжение пути по этой
        /// ячейке
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        #endregion
    }
}
