/*
 * Moves a hero one step at a time through a Maze and runs live monster fights. The constructor
 * finds the Start cell and places the hero there. Each move checks the wall on its own cell and
 * the opposite wall on the neighbour, and is refused while FightMode is on. ChangeLevel moves
 * between floors on stair cells and steps the maze's CurrentLevel counter alongside the location.
 * Turning FightMode on loads monster stats from the current cell's type, and each Fight call
 * trades one round of damage until either side reaches zero; nothing in this class turns FightMode
 * on.
 */
namespace Anchor.Labyrinth.Core
{
    public class Hero
    {
        #region Поля

        bool _fm;

        /// <summary>
        /// Starts at 100, the same value as Maze.HeroLife, and only Fight lowers it. It can end
        /// below zero, because the last round subtracts the full MonsterPower.
        /// </summary>
        int _currentHealth = 100;

        /// <summary>
        /// Stays null if the maze has no Start cell; every Can* property except CanFight then
        /// returns false.
        /// </summary>
        Cell _location = null;

        Cell _start = null;

        Cell _finish = null;

        Maze _maze = null;
        #endregion

        #region Конструкторы
        public Hero(Maze maze)
        {
            // This is a no-op, since _fm is already false and the setter returns early.
            // MonsterPower is left at 0 until a fight loads real stats.
            FightMode = false;
            MonsterHealth = 1;
            _maze = maze;
            // Unlike Maze.Solve, this does not reject duplicates. If several Start cells exist,
            // the last one in the array's enumeration order wins.
            foreach (Cell cell in maze.Cells)
            {
                if (cell.CellType == CellType.Start)
                    _start = cell;
                else if (cell.CellType == CellType.Finish)
                    _finish = cell;
            }
            _location = _start;
        }
        #endregion

        #region Методы
        public bool FightMode
        {
            get
            {
                return _fm;
            }
            set
            {
                // The early return means setting true twice does not reload stats, so a fight in
                // progress keeps the monster's remaining health.
                if (_fm == value)
                    return;
                _fm = value;
                if (_fm) {
                    // Cell types not listed here leave the previous MonsterHealth and MonsterPower
                    // untouched, so turning fight mode on away from a monster reuses whatever
                    // values were last set.
                    switch (_location.CellType) {
                        case CellType.Skeleton:
                            // These health and power pairs match the constants in Maze.Fight, so a
                            // live fight takes exactly the number of rounds the solver charged for
                            // that cell.
                            MonsterHealth = 28;
                            MonsterPower = 12;
                            break;
                        case CellType.Zombie:
                            MonsterHealth = 39;
                            MonsterPower = 7;
                            break;
                        case CellType.Necro:
                            MonsterHealth = 58;
                            MonsterPower = 14;
                            break;
                        case CellType.Dragon:
                            MonsterHealth = 116;
                            MonsterPower = 21;
                            break;
                    }
                }
            }
        }

        public bool CanMoveUp
        {
            get
            {
                // The && order matters. The bounds test short-circuits before Cells is indexed, so
                // at row 0 the expression never reads Cells[-1, ...]. The wall on either side of
                // the shared edge blocks the move.
                return ( ( _location != null ) &&
                        ( (_location.Row - 1) >= 0 ) && 
                        ( _location.CellType != CellType.WallTop ) &&
                        ( _location.CellType != CellType.WallAll ) &&
                        ( _maze.Cells[_location.Row - 1, _location.Column, _location.Level] != null ) &&
                        ( _maze.Cells[_location.Row - 1, _location.Column, _location.Level].CellType != CellType.WallBottom) &&
                        ( _maze.Cells[_location.Row - 1, _location.Column, _location.Level].CellType != CellType.WallAll ) 
                    )
                    && !FightMode;
            }
        }

        public void MoveUp()
        {
            if (CanMoveUp)
            {
                _location = _maze.Cells[_location.Row - 1, _location.Column, _location.Level];
            }
        }

        public bool CanMoveDown
        {
            get
            {
                // This mirrors CanMoveUp. The row below must exist (Row + 1 < SizeN), and neither
                // this cell's bottom wall nor the neighbour's top wall may stand between them.
                return ( ( _location != null ) && 
                        ( _location.Row + 1 < _maze.SizeN ) && 
                        ( _location.CellType != CellType.WallBottom ) && 
                        ( _location.CellType != CellType.WallAll ) 
                        && ( _maze.Cells[_location.Row + 1, _location.Column, _location.Level] != null ) 
                        && ( _maze.Cells[_location.Row + 1, _location.Column, _location.Level].CellType != CellType.WallTop ) 
                        && ( _maze.Cells[_location.Row + 1, _location.Column, _location.Level].CellType != CellType.WallAll ) 
                    )
                    && !FightMode;
            }
        }

        public void MoveDown()
        {
            if (CanMoveDown)
            {
                _location = _maze.Cells[_location.Row + 1, _location.Column, _location.Level];
            }
        }

        public bool CanMoveLeft
        {
            get
            {
                // The horizontal checks pair this cell's WallLeft with the neighbour's WallRight,
                // and WallRight with WallLeft in CanMoveRight.
                return ( ( _location != null ) &&
                        ( _location.Column - 1 >= 0 ) && 
                        ( _location.CellType != CellType.WallLeft ) &&
                        ( _location.CellType != CellType.WallAll ) &&
                        ( _maze.Cells[_location.Row, _location.Column - 1, _location.Level] != null) &&
                        ( _maze.Cells[_location.Row, _location.Column - 1, _location.Level].CellType != CellType.WallRight ) &&
                        ( _maze.Cells[_location.Row, _location.Column - 1, _location.Level].CellType != CellType.WallAll ) 
                    )
                    && !FightMode;
            }
        }

        public void MoveLeft()
        {
            if (CanMoveLeft)
            {
                _location = _maze.Cells[_location.Row, _location.Column - 1, _location.Level];
            }
        }

        public bool CanMoveRight
        {
            get
            {
                return ( ( _location != null ) &&
                        ( _location.Column + 1 < _maze.SizeM ) &&
                        ( _location.CellType != CellType.WallRight ) &&
                        ( _location.CellType != CellType.WallAll ) 
                        && ( _maze.Cells[_location.Row, _location.Column + 1, _location.Level] != null) 
                        &&( _maze.Cells[_location.Row, _location.Column + 1, _location.Level].CellType != CellType.WallLeft ) 
                        &&( _maze.Cells[_location.Row, _location.Column + 1, _location.Level].CellType != CellType.WallAll ) 
                    )
                    && !FightMode;
            }
        }

        public void MoveRight()
        {
            if (CanMoveRight)
            {
                _location = _maze.Cells[_location.Row, _location.Column + 1, _location.Level];
            }
        }

        public bool CanChangeLevel
        {
            get
            {
                // Only the current cell's type is checked. Walls on the destination cell are not
                // considered for level changes.
                return ( ( _location != null ) && ( 
                    _location.CellType == CellType.StairsUp ||
                        _location.CellType == CellType.StairsDown
                    )
                )
                    && !FightMode;
            }
        }

        public void ChangeLevel()
        {
            if (CanChangeLevel)
            {
                switch (_maze.Cells[_location.Row, _location.Column, _location.Level].CellType)
                {
                    case CellType.StairsUp:
                        // StairsUp leads to Level - 1. The bound is read from Maze.CurrentLevel
                        // rather than _location.Level, and the counter is stepped together with
                        // the location so the two move in step. For example, on StairsUp with
                        // CurrentLevel 0, nothing happens.
                        if (_maze.CanMoveDown)
                        {
                            _maze.MoveDown();
                            _location = _maze.Cells[_location.Row, _location.Column, _location.Level - 1];
                        }
                        break;
                    case CellType.StairsDown:
                        // StairsDown leads to Level + 1, guarded by CurrentLevel + 1 < SizeL.
                        if (_maze.CanMoveUp)
                        {
                            _maze.MoveUp();
                            _location = _maze.Cells[_location.Row, _location.Column, _location.Level + 1];
                        }
                        break;
                }
            }
        }

        public bool CanFight
        {
            get
            {
                return FightMode;
            }
        }
        public void Fight()
        {
            if (CanFight)
            {
                // The hero is hit first, then the monster. Against a Skeleton (28 health, 12
                // power), three calls leave the hero at 64 and the monster at -2, and the third
                // call ends the fight.
                _currentHealth -= MonsterPower;
                MonsterHealth -= Power;
                // The fight ends when either side reaches zero or below. The cell keeps its
                // monster type.
                if (MonsterHealth <= 0 || CurrentHealth <= 0)
                    FightMode = false;
            }
        }
        public int CurrentHealth
        {
            get
            {
                return _currentHealth;
            }
        }

        public int Power
        {
            get 
            {
                // This constant equals Maze.HeroPower, so live damage per round matches what the
                // solver assumes.
                return 10; 
            }
        }

        public Cell Location
        {
            get
            {
                return _location;
            }
        }

        public int MonsterPower { get; set; }

        /// <summary>
        /// The constructor sets this to 1. FightMode overwrites it only for the four monster cell
        /// types.
        /// </summary>
        public int MonsterHealth { get; set; }
        #endregion
    }
}
