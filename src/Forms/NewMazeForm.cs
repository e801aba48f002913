using System.Drawing;
using System.Windows.Forms;
using Anchor.Labyrinth.Core;

namespace Anchor.Labyrinth.Forms
{
    /// <summary>
    /// Диалог размеров нового лабиринта.
    /// </summary>
    public class NewMazeForm : Form
    {
        #region Поля

        NumericUpDown _n;

        NumericUpDown _m;

        NumericUpDown _l;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="NewMazeForm"/>.
        /// </summary>
        public NewMazeForm()
        {
            Text = "Новый лабиринт";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(230, 140);

            // Bounds come from Maze so the dialog cannot return a size that the Maze constructor
            // rejects.
            _n = AddSize("Строк (N):", Maze.MinSizeN, Maze.MaxSizeN, 0);
            _m = AddSize("Столбцов (M):", Maze.MinSizeM, Maze.MaxSizeM, 1);
            _l = AddSize("Уровней (L):", Maze.MinSizeL, Maze.MaxSizeL, 2);

            Button ok = new Button();
            ok.Text = "ОК";
            // A button with a DialogResult closes the modal dialog with that result.
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(40, 105);
            Button cancel = new Button();
            cancel.Text = "Отмена";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(130, 105);
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter confirms and Esc cancels.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        #endregion

        #region Свойства

        /// <summary>
        /// Размер лабиринта по оси N.
        /// </summary>
        public int SizeN
        {
            // The cast truncates; the value already lies within the Maze bounds set in AddSize.
            get { return (int)_n.Value; }
        }

        /// <summary>
        /// Размер лабиринта по оси M.
        /// </summary>
        public int SizeM
        {
            get { return (int)_m.Value; }
        }

        /// <summary>
        /// Размер лабиринта по оси L.
        /// </summary>
        public int SizeL
        {
            get { return (int)_l.Value; }
        }

        #endregion

        #region Методы

        /// <summary>
        /// Добавляет подпись и поле размера в заданной строке диалога.
        /// </summary>
        /// <param name="text">Подпись поля.</param>
        /// <param name="min">Наименьший размер.</param>
        /// <param name="max">Наибольший размер.</param>
        /// <param name="row">Номер строки диалога.</param>
        /// <returns>Поле размера.</returns>
        NumericUpDown AddSize(string text, int min, int max, int row)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            // Rows are 30 points apart, and the label sits 4 points lower than its field to line
            // up with its text. For example, row 2 puts the label at 76 and the field at 72.
            label.Location = new Point(12, 16 + row * 30);
            NumericUpDown size = new NumericUpDown();
            size.Minimum = min;
            size.Maximum = max;
            // Each field starts at its minimum, which is always within range.
            size.Value = min;
            size.Location = new Point(120, 12 + row * 30);
            size.Width = 90;
            Controls.Add(label);
            Controls.Add(size);
            return size;
        }

        #endregion
    }
}
