/*
 * Builds a window that edits, solves and plays a multi-level maze, drawn one level at a time as a
 * grid of 24-point cells. The toolbar handlers change the shared _maze and _hero and then call
 * UpdateView. UpdateView sets which buttons are enabled, writes the status line and invalidates
 * the canvas so that OnCanvasPaint redraws the shown level. A maze enters only through ShowMaze,
 * either from a file or from the size dialog. While _hero is set, ProcessCmdKey turns arrow, Enter
 * and Space keys into hero actions, starts fights on monster cells and ends play on death or at
 * the finish.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Anchor.Labyrinth.Core;
using Anchor.Labyrinth.Properties;

namespace Anchor.Labyrinth.Forms
{
    /// <summary>
    /// Главное окно: редактор, решатель и игра.
    /// </summary>
    public class MainForm : Form
    {
        #region Константы

        /// <summary>
        /// Размер ячейки на экране в точках.
        /// </summary>
        const int CellSize = 24;

        /// <summary>
        /// Названия видов ячеек в порядке <see cref="CellType"/>.
        /// </summary>
        static readonly string[] CellTypeNames =
        {
            "Пусто", "Стена слева", "Стена справа", "Стена снизу", "Стена сверху",
            "Стена со всех сторон", "Лестница вверх", "Лестница вниз", "Старт", "Финиш",
            "Скелет", "Зомби", "Некромант", "Дракон",
        };

        #endregion

        #region Поля

        /// <summary>
        /// Null until a maze is opened or created; the handlers that use it are reachable only
        /// through buttons that UpdateView enables once it is set.
        /// </summary>
        Maze _maze;

        /// <summary>
        /// Non-null only while playing; it disables opening, editing and level buttons and routes
        /// keys to the hero.
        /// </summary>
        Hero _hero;

        /// <summary>
        /// Cell type painted by a canvas click; null until a menu item is picked, so clicks before
        /// that change nothing.
        /// </summary>
        CellType? _brush;

        /// <summary>
        /// Picture for each cell type, indexed by the type's integer value; entry 0 stays null, so
        /// cells of that type are drawn without a picture.
        /// </summary>
        Image[] _cellImages;

        /// <summary>
        /// Drawn, inset, in cells whose PathType is Better.
        /// </summary>
        Image _doubleCircle;

        Image _heroImage;

        ToolStripButton _open;

        ToolStripButton _new;

        ToolStripButton _levelUp;

        ToolStripButton _levelDown;

        /// <summary>
        /// Drop-down with one item per cell type; picking an item selects the brush.
        /// </summary>
        ToolStripDropDownButton _wallPaint;

        ToolStripButton _path;

        ToolStripButton _rubber;

        ToolStripButton _save;

        ToolStripButton _heroButton;

        /// <summary>
        /// Sized to the shown level in ShowMaze and placed in a scrolling panel, so mazes larger
        /// than the window can be scrolled.
        /// </summary>
        PictureBox _canvas;

        ToolStripStatusLabel _status;

        #endregion

        #region Конструкторы

        /// <summary>
        /// Создает новый экземпляр класса <see cref="MainForm"/>.
        /// </summary>
        public MainForm()
        {
            Text = "Anchor.Labyrinth";
            ClientSize = new Size(640, 480);

            // The array has one entry per name, so the name list and the cell type values must
            // stay in step; each picture is fetched by the type's enum name.
            _cellImages = new Image[CellTypeNames.Length];
            // Starting at 1 leaves index 0 null, which OnCanvasPaint skips and which gives the
            // first menu item no icon.
            for (int i = 1; i < _cellImages.Length; i++)
                _cellImages[i] = (Image)Resources.ResourceManager.GetObject(((CellType)i).ToString(), Resources.Culture);
            _doubleCircle = Resources.DoubleCircle;
            _heroImage = Resources.Hero;

            _open = new ToolStripButton("Открыть", Resources.Open, OnOpen);
            _new = new ToolStripButton("Новый", Resources.New, OnNew);
            _levelUp = new ToolStripButton("Уровень выше", Resources.LevelUp, OnLevelUp);
            _levelDown = new ToolStripButton("Уровень ниже", Resources.LevelDown, OnLevelDown);
            _wallPaint = new ToolStripDropDownButton("Редактировать", Resources.WallPaint);
            // Each item's Tag holds the cell type with the same index, which OnBrush reads back.
            for (int i = 0; i < CellTypeNames.Length; i++)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(CellTypeNames[i], _cellImages[i], OnBrush);
                item.Tag = (CellType)i;
                _wallPaint.DropDownItems.Add(item);
            }
            _path = new ToolStripButton("Найти путь", Resources.Path, OnPath);
            _rubber = new ToolStripButton("Стереть путь", Resources.Rubber, OnRubber);
            _save = new ToolStripButton("Сохранить длину пути", Resources.Save, OnSave);
            _heroButton = new ToolStripButton("Играть", Resources.Hero, OnHero);

            ToolStrip tools = new ToolStrip();
            tools.Items.AddRange(new ToolStripItem[] { _open, _new, _levelUp, _levelDown, _wallPaint,
                _path, _rubber, _save, _heroButton });
            // All tool items show only their icons.
            foreach (ToolStripItem item in tools.Items)
                item.DisplayStyle = ToolStripItemDisplayStyle.Image;

            _canvas = new PictureBox();
            // Empty until ShowMaze sizes it, so there is nothing to click before a maze exists.
            _canvas.Size = Size.Empty;
            _canvas.Paint += OnCanvasPaint;
            _canvas.MouseClick += OnCanvasClick;
            Panel view = new Panel();
            view.Dock = DockStyle.Fill;
            view.AutoScroll = true;
            view.Controls.Add(_canvas);

            _status = new ToolStripStatusLabel();
            StatusStrip statusStrip = new StatusStrip();
            statusStrip.Items.Add(_status);

            // The fill panel is added before the top and bottom strips so that it takes only the
            // space they leave.
            Controls.Add(view);
            Controls.Add(tools);
            Controls.Add(statusStrip);
            // With no maze, this disables every button except Open and New and asks the user to
            // open or create a maze.
            UpdateView();
        }

        #endregion

        #region Методы

        /// <summary>
        /// Показывает лабиринт с его текущего уровня.
        /// </summary>
        /// <param name="maze">Лабиринт.</param>
        void ShowMaze(Maze maze)
        {
            _maze = maze;
            // One extra pixel in each direction keeps the right and bottom grid lines visible,
            // because DrawRectangle covers its width plus one pixel; a maze of 5 columns by 4 rows
            // gives 121 by 97.
            _canvas.Size = new Size(maze.SizeM * CellSize + 1, maze.SizeN * CellSize + 1);
            UpdateView();
        }

        /// <summary>
        /// Обновляет доступность кнопок, строку состояния и ячейки.
        /// </summary>
        void UpdateView()
        {
            bool loaded = _maze != null;
            bool playing = _hero != null;
            // While playing, the maze cannot be replaced, edited or browsed by level; the shown
            // level follows the hero through FollowHero.
            _open.Enabled = !playing;
            _new.Enabled = !playing;
            // The level buttons also depend on CanMoveUp and CanMoveDown, so OnLevelUp and
            // OnLevelDown are only reached within range.
            _levelUp.Enabled = loaded && !playing && _maze.CanMoveUp;
            _levelDown.Enabled = loaded && !playing && _maze.CanMoveDown;
            _wallPaint.Enabled = loaded && !playing;
            // Solving, clearing, saving and the play toggle stay available during play; the hero
            // button is checked while playing, so a second press ends the game.
            _path.Enabled = loaded;
            _rubber.Enabled = loaded;
            _save.Enabled = loaded;
            _heroButton.Enabled = loaded;
            _heroButton.Checked = playing;

            if (!loaded)
                _status.Text = "Откройте или создайте лабиринт.";
            else
            {
                // Levels are shown counting from 1: CurrentLevel 0 of a 2-level maze reads as 1 of
                // 2.
                string text = string.Format("Уровень: {0} из {1}   Длина пути: {2}",
                    _maze.CurrentLevel + 1, _maze.SizeL, _maze.PathLength);
                if (playing)
                {
                    text += string.Format("   Здоровье: {0}", _hero.CurrentHealth);
                    if (_hero.FightMode)
                        text += string.Format("   Здоровье монстра: {0}", _hero.MonsterHealth);
                }
                _status.Text = text;
            }
            // Every change repaints the whole canvas.
            _canvas.Invalidate();
        }

        /// <summary>
        /// Показывает сообщение пользователю.
        /// </summary>
        /// <param name="text">Текст сообщения.</param>
        void ShowMessage(string text)
        {
            MessageBox.Show(this, text, Text);
        }

        /// <summary>
        /// Открывает лабиринт из файла; при ошибке оставляет прежний.
        /// </summary>
        void OnOpen(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Maze maze;
                // The new maze replaces the old one only after FromFile succeeds; a load or format
                // error keeps the current maze and shows the exception's message.
                try
                {
                    maze = Maze.FromFile(dialog.FileName);
                }
                catch (Exception ex)
                {
                    ShowMessage("Не удалось открыть лабиринт: " + ex.Message);
                    return;
                }
                ShowMaze(maze);
            }
        }

        /// <summary>
        /// Создает пустой лабиринт заданных в диалоге размеров.
        /// </summary>
        void OnNew(object sender, EventArgs e)
        {
            using (NewMazeForm dialog = new NewMazeForm())
            {
                // Sizes are passed in N, M, L order; the dialog's fields are bounded by the Maze
                // minimum and maximum constants, so the constructor's range check is not hit from
                // here.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ShowMaze(new Maze(dialog.SizeN, dialog.SizeM, dialog.SizeL));
            }
        }

        /// <summary>
        /// Показывает следующий уровень.
        /// </summary>
        void OnLevelUp(object sender, EventArgs e)
        {
            _maze.MoveUp();
            UpdateView();
        }

        /// <summary>
        /// Показывает предыдущий уровень.
        /// </summary>
        void OnLevelDown(object sender, EventArgs e)
        {
            _maze.MoveDown();
            UpdateView();
        }

        /// <summary>
        /// Выбирает вид ячейки для рисования.
        /// </summary>
        void OnBrush(object sender, EventArgs e)
        {
            // Only the clicked item stays checked, marking the current brush.
            foreach (ToolStripMenuItem item in _wallPaint.DropDownItems)
                item.Checked = item == sender;
            _brush = (CellType)((ToolStripItem)sender).Tag;
        }

        /// <summary>
        /// Рисует выбранный вид в ячейке под мышью.
        /// </summary>
        void OnCanvasClick(object sender, MouseEventArgs e)
        {
            // Pixel coordinates map to cells by integer division: a click at (50, 30) hits row 1,
            // column 2.
            int row = e.Y / CellSize;
            int column = e.X / CellSize;
            // The canvas's extra pixel can give row == SizeN or column == SizeM, which is
            // rejected. Clicks are ignored during play and before a brush is picked, and a brush
            // can only be picked once a maze is loaded, so _maze is set by the time the size
            // checks run.
            if (_hero != null || !_brush.HasValue || row >= _maze.SizeN || column >= _maze.SizeM)
                return;
            // Only the shown level is edited; path marks and the status line stay as they are
            // until the next solve or clear.
            _maze.Cells[row, column, _maze.CurrentLevel].CellType = _brush.Value;
            _canvas.Invalidate();
        }

        /// <summary>
        /// Решает лабиринт и показывает путь или причину неудачи.
        /// </summary>
        void OnPath(object sender, EventArgs e)
        {
            // Solve throws for a missing, duplicate start or duplicate finish, and returns false
            // when no path exists; in both cases UpdateView then shows the marks and the path
            // length, which is 0 after a failed search.
            try
            {
                if (!_maze.Solve())
                    ShowMessage("Путь не найден.");
            }
            catch (Exception ex)
            {
                ShowMessage(ex.Message);
            }
            UpdateView();
        }

        /// <summary>
        /// Стирает отметки пути.
        /// </summary>
        void OnRubber(object sender, EventArgs e)
        {
            _maze.Clear();
            UpdateView();
        }

        /// <summary>
        /// Сохраняет длину пути в выбранный файл.
        /// </summary>
        void OnSave(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                // Writes the path length shown in the status line; a cancelled dialog writes
                // nothing.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _maze.Save(dialog.FileName);
            }
        }

        /// <summary>
        /// Начинает игру героем или завершает ее.
        /// </summary>
        void OnHero(object sender, EventArgs e)
        {
            // The same button ends play, without a message.
            if (_hero != null)
            {
                EndPlay(null);
                return;
            }
            Hero hero = new Hero(_maze);
            // A maze without a start gives a hero with no location; play does not begin and
            // nothing else changes.
            if (hero.Location == null)
            {
                ShowMessage("В лабиринте нет стартовой точки.");
                return;
            }
            _hero = hero;
            // Moves the view to the start cell's level before the first repaint.
            FollowHero();
        }

        /// <summary>
        /// Переводит лабиринт на уровень героя и обновляет окно.
        /// </summary>
        void FollowHero()
        {
            // The maze moves one level per call, so the loops step until the shown level equals
            // the hero's; for example, viewing level 1 with the hero on level 0 takes one
            // MoveDown. Hero.ChangeLevel already moves CurrentLevel, so the loops matter when play
            // starts on a level other than the one shown.
            while (_maze.CurrentLevel < _hero.Location.Level)
                _maze.MoveUp();
            while (_maze.CurrentLevel > _hero.Location.Level)
                _maze.MoveDown();
            UpdateView();
        }

        /// <summary>
        /// Завершает игру.
        /// </summary>
        /// <param name="message">Сообщение об итоге игры или <c>null</c>.</param>
        void EndPlay(string message)
        {
            // The hero is cleared before UpdateView, so the editing buttons return and the health
            // fields leave the status line before the message box appears.
            _hero = null;
            UpdateView();
            if (message != null)
                ShowMessage(message);
        }

        /// <summary>
        /// Ведет героя клавишами: стрелки, Enter (лестница), пробел (бой).
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Without a hero, keys keep their normal form handling.
            if (_hero == null)
                return base.ProcessCmdKey(ref msg, keyData);
            // The cell before the key is kept to tell whether the key took the hero into a
            // different cell.
            Cell location = _hero.Location;
            switch (keyData)
            {
                case Keys.Up:
                    _hero.MoveUp();
                    break;
                case Keys.Down:
                    _hero.MoveDown();
                    break;
                case Keys.Left:
                    _hero.MoveLeft();
                    break;
                case Keys.Right:
                    _hero.MoveRight();
                    break;
                case Keys.Enter:
                    _hero.ChangeLevel();
                    break;
                case Keys.Space:
                    _hero.Fight();
                    break;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            // Skeleton, Zombie, Necro и Dragon стоят в конце CellType.
            if (_hero.Location != location && _hero.Location.CellType >= CellType.Skeleton)
                _hero.FightMode = true;
            // Fight mode starts only on entering a new monster cell, so a blocked move or a fight
            // key does not restart a fight on the same cell. Death is checked before the finish,
            // so a hero with no health loses even on the finish cell; otherwise the view follows
            // the hero, possibly to another level.
            if (_hero.CurrentHealth <= 0)
                EndPlay("Герой пал в бою.");
            else if (_hero.Location.CellType == CellType.Finish)
                EndPlay("Герой дошел до финиша!");
            else
                FollowHero();
            // Returning true marks the key as handled, so arrows and Enter do not also reach the
            // form's controls, such as the scrolling panel.
            return true;
        }

        /// <summary>
        /// Рисует видимые ячейки текущего уровня, путь и героя.
        /// </summary>
        void OnCanvasPaint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn before a maze is shown.
            if (_maze == null)
                return;
            Rectangle clip = e.ClipRectangle;
            // Only cells touching the clip rectangle are drawn. The last index is capped at the
            // maze edge because the clip can reach the extra pixel: a clip right edge of 121 on a
            // 5-column maze gives 121 / 24 = 5, which is capped to 4.
            int lastRow = Math.Min(_maze.SizeN - 1, clip.Bottom / CellSize);
            int lastColumn = Math.Min(_maze.SizeM - 1, clip.Right / CellSize);
            for (int i = clip.Top / CellSize; i <= lastRow; i++)
                for (int j = clip.Left / CellSize; j <= lastColumn; j++)
                {
                    Cell cell = _maze.Cells[i, j, _maze.CurrentLevel];
                    Rectangle r = new Rectangle(j * CellSize, i * CellSize, CellSize, CellSize);
                    // Layers go from bottom to top: a yellow background for Accessible cells, the
                    // cell picture, the inset double circle for Better cells, the hero, then the
                    // grid line.
                    if (cell.PathType == PathType.Accessible)
                        e.Graphics.FillRectangle(Brushes.LightYellow, r);
                    if (_cellImages[(int)cell.CellType] != null)
                        e.Graphics.DrawImage(_cellImages[(int)cell.CellType], r);
                    if (cell.PathType == PathType.Better)
                        e.Graphics.DrawImage(_doubleCircle, Rectangle.Inflate(r, -5, -5));
                    // The hero is drawn only on its own cell, and only when that cell is on the
                    // shown level.
                    if (_hero != null && _hero.Location == cell)
                        e.Graphics.DrawImage(_heroImage, Rectangle.Inflate(r, -3, -3));
                    e.Graphics.DrawRectangle(Pens.LightGray, r);
                }
        }

        #endregion
    }
}
