/*
 * Holds a three-dimensional grid of cells indexed [row, column, level], built blank or parsed from
 * a text file in which each character sets a cell type. Solve checks for exactly one Start and one
 * Finish, then runs a wave search. In that search each move costs one plus the number of rounds
 * needed to beat a monster in the entered cell, the hero's remaining health is carried per cell,
 * and fights that would leave the hero with no health are refused. The result cost goes to
 * PathLength, reached cells are marked Accessible and the traced route Better. CurrentLevel is a
 * separate counter that Hero steps when it changes floors, and Save writes PathLength to a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Anchor.Labyrinth.Core
{
    /// <summary>
    /// Лабиринт.
    /// </summary>
    public class Maze
    {
        #region Константы

        /// <summary>
        /// Максимальный размер лабиринта по оси N.
        /// </summary>
        public const int MaxSizeN = 500;

        /// <summary>
        /// Максимальный размер лабиринта по оси M.
        /// </summary>
        public const int MaxSizeM = 500;

        /// <summary>
        /// Максимальный размер лабиринта по оси L.
        /// </summary>
        public const int MaxSizeL = 500;

        /// <summary>
        /// Минимальный размер лабиринта по оси N.
        /// </summary>
        public const int MinSizeN = 1;

        /// <summary>
        /// Минимальный размер лабиринта по оси M.
        /// </summary>
        public const int MinSizeM = 1;

        /// <summary>
        /// Минимальный размер лабиринта по оси L.
        /// </summary>
        public const int MinSizeL = 1;

        #endregion

        #region Поля

        /// <summary>
        /// Kept within 0 to SizeL - 1 by MoveUp and MoveDown; Hero steps it together with its own
        /// location when using stairs.
        /// </summary>
        int _currentLevel;

        int _sN;
        int _sM;
        int _sL;
        int _pathLength;
        /// <summary>
        /// Indexed [row, column, level]. Both constructors fill every slot with a Cell, so the rest
        /// of the class reads CellType without null checks.
        /// </summary>
        Cell[, ,] _cells;
        /// <summary>
        /// These seed FindWave's fight checks: 10 damage per round and 100 starting health. They
        /// match Hero.Power and Hero's initial health.
        /// </summary>
        int HeroPower = 10;
        int HeroLife = 100;
        #endregion

        #region Конструкторы
        /// <summary>
        /// Создает новый экземпляр класса <see cref="Maze"/>
        /// с заданными размерами.
        /// </summary>
        /// <param name="n">Размер лабиринта по оси N.</param>
        /// <param name="m">Размер лабиринта по оси M.</param>
        /// <param name="l">Размер лабиринта по оси L.</param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Размер лабиринта выходит за рамки заданных ограничений.
        /// </exception>
        public Maze(int n, int m, int l)
        {
            // Each axis must lie in 1..500. The exception names the offending parameter.
            if (n > MaxSizeN || n < MinSizeN)
                throw new ArgumentOutOfRangeException("n");
            if (m > MaxSizeM || m < MinSizeM)
                throw new ArgumentOutOfRangeException("m");
            if (l > MaxSizeL || l < MinSizeL)
                throw new ArgumentOutOfRangeException("l");

            SizeN = n;
            SizeM = m;
            SizeL = l;
            PathLength = 0;
            CurrentLevel = 0;
            Cells = new Cell[n, m, l];
            for (int k = 0; k < l; k++)
                for (int i = 0; i < n; i++)
                    for (int j = 0; j < m; j++)
                        Cells[i, j, k] = new Cell(i, j, k);
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="Maze"/>
        /// из файла, расположенного по заданному пути.
        /// </summary>
        /// <param name="path">Файл лабиринта.</param>
        private Maze(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullException("path");

            // The file is read as ASCII, so each map character is one byte.
            using (StreamReader sr = new StreamReader(path,
                Encoding.ASCII))
            {
                string line = sr.ReadLine();
                if (string.IsNullOrWhiteSpace(line))
                    throw new System.IO.FileLoadException();
                // The header is "m n l": the column count comes first, then rows, then levels.
                // Splitting on single spaces means a doubled space yields an empty entry and
                // Int32.Parse throws FormatException; fewer than three numbers throws
                // IndexOutOfRangeException.
                string[] sizes = line.Trim().Split(new char[] { ' ' });
                int m = Int32.Parse(sizes[0]);
                int n = Int32.Parse(sizes[1]);
                int l = Int32.Parse(sizes[2]);

                // Out-of-range sizes from a file are reported as FileLoadException rather than
                // ArgumentOutOfRangeException.
                if (n > MaxSizeN || n < MinSizeN)
                    throw new System.IO.FileLoadException("");
                if (m > MaxSizeM || m < MinSizeM)
                    throw new System.IO.FileLoadException("");
                if (l > MaxSizeL || l < MinSizeL)
                    throw new System.IO.FileLoadException("");

                SizeN = n;
                SizeM = m;
                SizeL = l;
                PathLength = 0;
                CurrentLevel = 0;

                Cells = new Cell[n, m, l];

                // Cells are created before the map is parsed, so each one exists with type None
                // before its character is applied.
                for (int k = 0; k < l; k++)
                    for (int i = 0; i < n; i++)
                        for (int j = 0; j < m; j++)
                            Cells[i, j, k] = new Cell(i, j, k);

                // Expected layout: for each level, n lines of at least m characters, followed by
                // one separator line that is skipped below.
                for (int k = 0; k < l; k++)
                {
                    for (int i = 0; i < n; i++)
                    {
                        line = sr.ReadLine();
                        // A missing line at end of file, or a row made only of spaces, throws
                        // here, even though a space inside a row would map to None. A row shorter
                        // than m throws IndexOutOfRangeException from line[j]; characters past m
                        // are ignored.
                        if (string.IsNullOrWhiteSpace(line))
                            throw new System.IO.FileLoadException();
                        for (int j = 0; j < m; j++)
                        {
                            // Any character not listed falls to the default branch and becomes an
                            // open None cell.
                            switch (line[j])
                            {
                                case '#':
                                    Cells[i, j, k].CellType =CellType.WallAll;
                                    break;
                                case '(':
                                    Cells[i, j, k].CellType = CellType.WallLeft;
                                    break;
                                case ')':
                                    Cells[i, j, k].CellType = CellType.WallRight;
                                    break;
                                case '/':
                                    Cells[i, j, k].CellType = CellType.WallTop;
                                    break;
                                case '\\':
                                    Cells[i, j, k].CellType = CellType.WallBottom;
                                    break;
                                case '>':
                                    Cells[i, j, k].CellType = CellType.StairsDown;
                                    break;
                                case '<':
                                    Cells[i, j, k].CellType = CellType.StairsUp;
                                    break;
                                case '@':
                                    Cells[i, j, k].CellType = CellType.Start;
                                    break;
                                case '&':
                                    Cells[i, j, k].CellType = CellType.Finish;
                                    break;
                                case 'S':
                                    Cells[i, j, k].CellType = CellType.Skeleton;
                                    break;
                                case 'Z':
                                    Cells[i, j, k].CellType = CellType.Zombie;
                                    break;
                                case 'N':
                                    Cells[i, j, k].CellType = CellType.Necro;
                                    break;
                                case 'D':
                                    Cells[i, j, k].CellType = CellType.Dragon;
                                    break;
                                default:
                                    Cells[i, j, k].CellType = CellType.None;
                                    break;
                            }
                        }
                    }
                    // The separator line is discarded whatever it contains. At end of file
                    // ReadLine returns null, which is harmless here.
                    sr.ReadLine();
                }
                sr.Close();
            }
        }
        #endregion

        #region Свойства

        public int CurrentLevel
        {
            get { return _currentLevel; }
            private set
            {
                _currentLevel = value;
            }
        }

        /// <summary>
        /// Only the counter changes; no cells are touched. Requests outside the level range are
        /// silently ignored.
        /// </summary>
        public void MoveUp() { if (CanMoveUp) CurrentLevel += 1; }

        public void MoveDown() { if (CanMoveDown) CurrentLevel -= 1; }

        public bool CanMoveUp
        {
            get
            {
                // For example, with SizeL 3, CurrentLevel 2 gives false.
                return CurrentLevel + 1 < SizeL;
            }
        }

        public bool CanMoveDown
        {
            get
            {
                return CurrentLevel >= 1;
            }
        }
        /// <summary>
        /// Размер лабиринта по оси N.
        /// </summary>
        public int SizeN
        {
            get { return _sN; }
            private set
            {
                _sN = value;
            }
        }

        /// <summary>
        /// Размер лабиринта по оси M.
        /// </summary>
        public int SizeM
        {
            get { return _sM; }
            private set
            {
                _sM = value;
            }
        }

        /// <summary>
        /// Размер лабиринта по оси L.
        /// </summary>
        public int SizeL
        {
            get { return _sL; }
            private set
            {
                _sL = value;
            }
        }
        
        /// <summary>
        /// Длина пути в ячейках.
        /// </summary>
        public int PathLength
        {
            get { return _pathLength; }
            private set
            {
                _pathLength = value;
            }
        }

        /// <summary>
        /// Ячейки лабиринта.
        /// </summary>
        public Cell[, ,] Cells
        {
            get { return _cells; }
            private set { _cells = value; }
        }
        #endregion

        #region Методы

        /// <summary>
        /// Сохраняет длину пути в текстовый файл.
        /// </summary>
        /// <param name="path">Путь для сохранения.</param>
        public void Save(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
                throw new ArgumentNullException("path");

            // Passing false for append overwrites any existing file.
            using (StreamWriter writer = new StreamWriter(path, false,
                Encoding.ASCII))
            {
                // The file holds only the cost number, which counts steps plus fight rounds rather
                // than cells.
                writer.WriteLine("{0}", PathLength);
                writer.Close();
            }
        }

        /// <summary>
        /// Решает лабиринт.
        /// </summary>
        /// <returns>
        /// Значение <c>true</c>, если решение успешно.
        /// </returns>
        /// <exception cref="Exception">
        /// Лабиринт не корректен.
        /// </exception>
        public bool Solve()
        {
            Cell start = null, finish = null;
            // One pass both validates the markers and clears PathType. If a duplicate throws
            // part-way, only the cells visited so far have been cleared.
            foreach (Cell cell in Cells)
            {
                if (cell.CellType == CellType.Start)
                {
                    if (start != null)
                        throw new Exception(
                            "Больше чем одна стартовая точка.");
                   start = cell;
                }
                if (cell.CellType == CellType.Finish)
                {
                    if (finish != null)
                        throw new Exception(
                            "Больше чем одна конечная точка.");
                    finish = cell;
                }

                cell.PathType = PathType.None;
            }
            if (start == null || finish == null)
            {
                PathLength = 0;
                throw new Exception(
                    "Не задана начальная или конечная точка.");
            }

            // FindWave takes coordinates as x = column, y = row, z = level, and indexes its arrays
            // as [y, x, z].
            FindWave(start.Column, start.Row, start.Level, finish.Column, finish.Row,
                finish.Level);
            // int.MaxValue means the finish never received a cost. Such a result is stored as 0
            // and reported as false.
            if (PathLength <= 0 || PathLength == int.MaxValue)
            {
                PathLength = 0;
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Выполняет поиска решения.
        /// </summary>
        /// <param name="startX">
        /// Координата начала пути по оси X.
        /// </param>
        /// <param name="startY">
        /// Координата начала пути по оси Y.
        /// </param>
        /// <param name="startZ">
        /// Координата начала пути по оси Z.
        /// </param>
        /// <param name="targetX">
        /// Координата конца пути по оси X.
        /// </param>
        /// <param name="targetY">
        /// Координата конца пути по оси Y.
        /// </param>
        /// <param name="targetZ">
        /// Координата конца пути по оси Z.
        /// </param>
        private void FindWave(int startX, int startY, int startZ, 
            int targetX, int targetY, int targetZ)
        {
            int i, j, k;
            int N = 0;

            #region Элементы для отслеживания прохода
            // Value holds the best known cost, starting at int.MaxValue; Enabled stays true until
            // the cell is expanded. SearchNode is a struct, so assignments through nodes[i, j, k]
            // write the array element in place.
            SearchNode[, ,] nodes = new SearchNode[SizeN, SizeM, SizeL];
            for (k = 0; k < SizeL; k++)
                for (i = 0; i < SizeN; i++)
                    for (j = 0; j < SizeM; j++)
                    {
                        nodes[i, j, k].Value = int.MaxValue;
                        nodes[i, j, k].Enabled = true;
                    }
            #endregion

            nodes[startY, startX, startZ].Value = 0;

            // Each slot holds the hero's remaining health along the route that set that cell's
            // current cost. Only the start is seeded, with HeroLife.
            int[, ,] heroHealth = new int[SizeN, SizeM, SizeL];
            heroHealth[startY, startX, startZ] = HeroLife;
            bool flag = true;
            // Pass N expands every enabled cell whose cost is exactly N. Relaxation always writes
            // a cost greater than N, so no reached cell ever drops below the current pass, and
            // each reached cell is expanded once, in the pass equal to its final cost.
            for (N = 0; flag; N++)
            {
                for (k = 0; k < SizeL; k++)
                    for (j = 0; j < SizeM; j++)
                        for (i = 0; i < SizeN; i++)
                            if (nodes[i, j, k].Value == N &&
                                nodes[i, j, k].Enabled)
                            {
                                // Disabling the cell freezes its cost and Prev, because neighbours
                                // only update enabled cells. This keeps costs strictly decreasing
                                // along every Prev chain.
                                nodes[i, j, k].Enabled = false;

                                #region Проверка возможности прохода влево
                                // A wall on either side of the shared edge blocks the step. The
                                // Value > N + 1 test is a cheap prefilter; the real comparison
                                // below includes the fight cost.
                                if ( ( j - 1 >= 0 ) && 
                                     ( Cells[i, j, k].CellType != CellType.WallLeft) &&
                                     ( Cells[i, j, k].CellType != CellType.WallAll ) &&
                                     ( Cells[i, j - 1, k].CellType != CellType.WallRight ) &&
                                     ( Cells[i, j - 1, k].CellType != CellType.WallAll ) &&
                                     ( nodes[i, j - 1, k].Value > N + 1) &&
                                       nodes[i, j - 1, k].Enabled )
                                {
                                    // Fight returns (rounds, damage): (0, 0) for non-monster
                                    // cells, or null when the fight would leave the hero at zero
                                    // health or less, which makes the cell unenterable from here.
                                    // For example, entering a Zombie at N = 3 with 100 health
                                    // gives (4, 28), a cost of 8 and 72 health left.
                                    KeyValuePair<int, int>? foundMonster = Fight(Cells[i, j - 1, k], HeroPower, heroHealth[i, j, k]);
                                    if (foundMonster != null &&
                                        (nodes[i, j - 1, k].Value > N + 1 + foundMonster.Value.Key))
                                    {
                                        // The stored health comes from whichever route last
                                        // lowered the cost. A cheaper route replaces it even if
                                        // that route leaves less health.
                                        heroHealth[i, j - 1, k] = heroHealth[i, j, k] - foundMonster.Value.Value;
                                        nodes[i, j - 1, k].Value = N + 1 + foundMonster.Value.Key;
                                        nodes[i, j - 1, k].Prev = Cells[i, j, k];
                                    }
                                }
                                #endregion

                                #region Проверка возможности прохода вверх
                                // The vertical checks pair this cell's WallTop with the
                                // neighbour's WallBottom, mirroring the left check.
                                if ( ( i - 1 >= 0 ) && 
                                     ( Cells[i, j, k].CellType != CellType.WallTop ) &&
                                     ( Cells[i, j, k].CellType != CellType.WallAll ) &&
                                     ( Cells[i - 1, j, k].CellType != CellType.WallBottom ) &&
                                     ( Cells[i - 1, j, k].CellType != CellType.WallAll ) &&
                                     ( nodes[i - 1, j, k].Value > N + 1 ) && 
                                       nodes[i - 1, j, k].Enabled 
                                   )
                                {
                                    KeyValuePair<int, int>? foundMonster = Fight(Cells[i - 1, j, k], HeroPower,
                                            heroHealth[i, j, k]);
                                    if (foundMonster != null &&
                                        (nodes[i - 1, j, k].Value > N + 1 + foundMonster.Value.Key))
                                    {
                                        heroHealth[i - 1, j, k] = heroHealth[i, j, k] - foundMonster.Value.Value;
                                        nodes[i - 1, j, k].Value = N + 1 + foundMonster.Value.Key;
                                        nodes[i - 1, j, k].Prev = Cells[i, j, k];
                                    }
                                }
                                #endregion

                                #region Проверка возможности прохода вправо
                                // Moving right requires Column + 1 < SizeM, and this cell's
                                // WallRight and the neighbour's WallLeft must both be absent.
                                if ( ( j + 1 < SizeM            ) &&
                                     ( Cells[i, j, k].CellType != CellType.WallRight) &&
                                     ( Cells[i, j, k].CellType != CellType.WallAll  ) &&
                                     ( Cells[i, j + 1, k].CellType != CellType.WallLeft ) &&
                                     ( Cells[i, j + 1, k].CellType != CellType.WallAll ) &&
                                     ( nodes[i, j + 1, k].Value > N + 1 ) &&
                                       nodes[i, j + 1, k].Enabled )
                                {
                                    KeyValuePair<int, int>? foundMonster = Fight(Cells[i, j + 1, k], HeroPower,
                                            heroHealth[i, j, k]);
                                    if (foundMonster != null &&
                                        (nodes[i, j + 1, k].Value > N + 1 + foundMonster.Value.Key))
                                    {
                                        heroHealth[i, j + 1, k] = heroHealth[i, j, k] - foundMonster.Value.Value;
                                        nodes[i, j + 1, k].Value = N + 1 + foundMonster.Value.Key;
                                        nodes[i, j + 1, k].Prev = Cells[i, j, k];
                                    }
                                }
                                #endregion

                                #region Проверка возможности прохода вниз
                                // Moving down requires Row + 1 < SizeN, and this cell's WallBottom
                                // and the neighbour's WallTop must both be absent.
                                if ((i + 1 < SizeN) && 
                                    (Cells[i, j, k].CellType != CellType.WallBottom) && 
                                    (Cells[i,j, k].CellType != CellType.WallAll  ) && 
                                    ( Cells[i + 1, j, k].CellType != CellType.WallTop ) && 
                                    ( Cells[i + 1, j, k].CellType != CellType.WallAll ) && 
                                    (nodes[i + 1, j, k].Value > N + 1) && nodes[i + 1, j, k].Enabled)
                                {
                                    KeyValuePair<int, int>? foundMonster = Fight(Cells[i + 1, j, k], HeroPower, heroHealth[i, j, k]);
                                    if (foundMonster != null && (nodes[i + 1, j, k].Value > N + 1 + foundMonster.Value.Key))
                                    {
                                        heroHealth[i + 1, j, k] = heroHealth[i, j, k] - foundMonster.Value.Value;
                                        nodes[i + 1, j, k].Value = N + 1 + foundMonster.Value.Key;
                                        nodes[i + 1, j, k].Prev = Cells[i, j, k];
                                    }
                                }
                                #endregion

                                #region Проверка возможности прохода на этаж выше
                                // Level k links to k + 1 if this cell is StairsDown or the cell
                                // directly above is StairsUp. Walls on either cell are ignored,
                                // and the usual one-step-plus-fight cost applies.
                                if ( ( k + 1 < SizeL ) &&
                                       (Cells[i, j, k].CellType == CellType.StairsDown || Cells[i, j, k + 1].CellType == CellType.StairsUp) &&
                                       (nodes[i, j, k + 1].Value > N + 1 ) && nodes[i, j, k + 1].Enabled )
                                {
                                    KeyValuePair<int, int>? foundMonster = Fight(Cells[i, j, k + 1], HeroPower, heroHealth[i, j, k]);
                                    if (foundMonster != null && (nodes[i, j, k + 1].Value > N + 1 + foundMonster.Value.Key))
                                    {
                                        heroHealth[i, j, k + 1] = heroHealth[i, j, k] - foundMonster.Value.Value;
                                        nodes[i, j, k + 1].Value = N + 1 + foundMonster.Value.Key;
                                        nodes[i, j, k + 1].Prev = Cells[i, j, k];
                                    }
                                }
                                #endregion

                                #region Проверка возможности прохода на этаж ниже
                                // This is the mirror link to k - 1: this cell is StairsUp or the
                                // cell below is StairsDown.
                                if ( ( k - 1 >= 0 ) && 
                                       (Cells[i, j, k].CellType == CellType.StairsUp || Cells[i, j, k - 1].CellType == CellType.StairsDown) &&
                                       (nodes[i, j, k - 1].Value > N + 1 ) && nodes[i, j, k - 1].Enabled )
                                {
                                    KeyValuePair<int, int>? foundMonster = Fight(Cells[i, j, k - 1], HeroPower, heroHealth[i, j, k]);
                                    if (foundMonster != null && (nodes[i, j, k - 1].Value > N + 1 + foundMonster.Value.Key))
                                    {
                                        heroHealth[i, j, k - 1] = heroHealth[i, j, k] - foundMonster.Value.Value;
                                        nodes[i, j, k - 1].Value = N + 1 + foundMonster.Value.Key;
                                        nodes[i, j, k - 1].Prev = Cells[i, j, k];
                                    }
                                }
                                #endregion
                            }
                // The loop has no early exit and always runs up to this bound. The bound is the
                // cell count times 241 / HeroPower, in integer division, which is 24 for power 10.
                // A 3x3x1 maze therefore scans through N = 216. The multiplier exists because
                // fight rounds push costs above the plain step count.
                if ((N >= (SizeM * SizeN * SizeL * (241/HeroPower)))) 
                    flag = false;
            }

            // This stays int.MaxValue if the target was never reached.
            PathLength = nodes[targetY, targetX, targetZ].Value;
            for (k = 0; k < SizeL; k++)
                for (i = 0; i < SizeN; i++)
                    for (j = 0; j < SizeM; j++)
                    {
                        // Every finite cost is at least 0, so each reached cell becomes Accessible
                        // and every unreached cell is set to None.
                        if (nodes[i, j,k].Value == int.MaxValue)
                            Cells[i, j, k].PathType = PathType.None;
                        else if (nodes[i, j, k].Value > -1)
                            Cells[i, j, k].PathType = PathType.Accessible;
                    }

            #region Промежуточная волна

            // The route is traced from the target back through Prev, marking each predecessor
            // Better. The target itself stays Accessible, while the start ends up Better. The loop
            // stops at the start because its cost of 0 never exceeds N + 1, so it never receives a
            // Prev.
            int x = targetX, y = targetY, z = targetZ;
            do
            {
                // If the target is unreached, its Prev is null on the first check, and the method
                // returns without marking anything.
                if (nodes[y, x, z].Prev != null)
                {
                    // Copying the struct is enough here, because Prev is a Cell reference and
                    // PathType is set on the shared Cell.
                    SearchNode node = nodes[y, x, z];
                    x = node.Prev.Column;
                    y = node.Prev.Row;
                    z = node.Prev.Level;
                    node.Prev.PathType = PathType.Better;
                }
                else
                {
                    return;
                }
            } while (x != startX || y != startY || z != startZ || nodes[y, x, z].Prev != null);
            #endregion
        }
        /// <summary>
        /// Rounds are ceil(monster health / power) and damage is rounds times monster power, using
        /// the same stats as Hero.FightMode. With power 10: Skeleton 3 rounds and 36 damage, Zombie
        /// 4 and 28, Necro 6 and 84, Dragon 12 and 252. The hero must keep at least 1 health, so
        /// from 100 a Dragon always returns null and a Necro leaves 16.
        /// </summary>
        private KeyValuePair<int, int>? Fight(Cell cell, int power, int health)
        {
            int MinFightCount;
            int RequireHealpoints;
            switch (cell.CellType)
            {
                case CellType.Skeleton:
                    MinFightCount = (int)Math.Ceiling((double)28/ power);
                    RequireHealpoints = MinFightCount * 12;
                    if (health - RequireHealpoints <= 0)
                        return null;
                    else
                        return new KeyValuePair<int, int>(MinFightCount, RequireHealpoints);
                case CellType.Zombie:
                    MinFightCount = (int)Math.Ceiling((double)39 / power);
                    RequireHealpoints = MinFightCount * 7;
                    if (health - RequireHealpoints <= 0)
                        return null;
                    else
                        return new KeyValuePair<int, int>(MinFightCount, RequireHealpoints);
                case CellType.Necro:
                    MinFightCount = (int)Math.Ceiling((double)58 / power);
                    RequireHealpoints = MinFightCount * 14;
                    if (health - RequireHealpoints <= 0)
                        return null;
                    else
                        return new KeyValuePair<int, int>(MinFightCount, RequireHealpoints);
                case CellType.Dragon:
                    MinFightCount = (int)Math.Ceiling((double)116 / power);
                    RequireHealpoints = MinFightCount * 21;
                    if (health - RequireHealpoints <= 0)
                        return null;
                    else
                        return new KeyValuePair<int, int>(MinFightCount, RequireHealpoints);
                default:
                    // Walls, stairs, Start, Finish and None cells all cost no extra rounds and no
                    // health.
                    return new KeyValuePair<int, int> (0, 0);
            }
        }

        /// <summary>
        /// Создает новый экземпляр класса <see cref="Maze"/>
        /// из файла, расположенного по заданному пути.
        /// </summary>
        /// <param name="path">Файл лабиринта.</param>
        public static Maze FromFile(string path)
        {
            // This is the public route to the private file constructor. Parse and I/O exceptions
            // reach the caller unchanged.
            return new Maze(path);
        }

        /// <summary>
        /// Очищает путь по лабиринту.
        /// </summary>
        internal void Clear()
        {
            // Only PathType is reset. CellType and PathLength keep their values.
            foreach (Cell cell in Cells)
            {
                cell.PathType = PathType.None;
            }
        }
        #endregion
    }
}
