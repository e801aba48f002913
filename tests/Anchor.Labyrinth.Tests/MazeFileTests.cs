/*
 * Checks loading maze files, creating empty mazes, switching levels and the bundled bitmaps. Text
 * mazes go through Mazes.FromText. In the header, the first number is the column count, the second
 * the row count and the third the level count, and each level's rows end with a blank line.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Anchor.Labyrinth.Core;
using Anchor.Labyrinth.Properties;
using Xunit;

namespace Anchor.Labyrinth.Tests
{
    public class MazeFileTests
    {
        [Fact]
        public void OpenReadsSizesAndFirstLevel()
        {
            Maze maze = Mazes.Example();

            // The example has 4 rows, 5 columns and 2 levels, and opens on level 0.
            Assert.Equal(4, maze.SizeN);
            Assert.Equal(5, maze.SizeM);
            Assert.Equal(2, maze.SizeL);
            Assert.Equal(0, maze.CurrentLevel);
            Assert.Equal(CellType.Start, maze.Cells[0, 0, 0].CellType);
            Assert.Equal(CellType.StairsDown, maze.Cells[1, 4, 0].CellType);
            Assert.Equal(CellType.Finish, maze.Cells[0, 0, 1].CellType);
        }

        [Fact]
        public void EveryCharacterGivesItsCellType()
        {
            // Fourteen characters in one row, one for each cell type.
            Maze maze = Mazes.FromText("14 1 1\n#()/\\><@&SZND.\n\n");

            CellType[] expected =
            {
                CellType.WallAll, CellType.WallLeft, CellType.WallRight, CellType.WallTop,
                CellType.WallBottom, CellType.StairsDown, CellType.StairsUp, CellType.Start,
                CellType.Finish, CellType.Skeleton, CellType.Zombie, CellType.Necro,
                CellType.Dragon, CellType.None,
            };
            Assert.Equal(expected, Enumerable.Range(0, 14).Select(j => maze.Cells[0, j, 0].CellType).ToArray());
        }

        [Theory]
        [InlineData("\n@\n\n", typeof(FileLoadException))]
        [InlineData("0 1 1\n\n", typeof(FileLoadException))]
        [InlineData("1 501 1\n", typeof(FileLoadException))]
        [InlineData("1 1 0\n", typeof(FileLoadException))]
        [InlineData("x 1 1\n@\n\n", typeof(FormatException))]
        public void BadFileIsRefused(string text, Type error)
        {
            // The cases are a missing header line, zero columns, 501 rows, zero levels and a
            // non-numeric size; size and layout errors give FileLoadException, and the bad number
            // gives FormatException.
            Assert.IsType(error, Record.Exception(() => Mazes.FromText(text)));
        }

        [Fact]
        public void NewMazeIsEmptyWithGivenSizes()
        {
            Maze maze = new Maze(5, 7, 2);

            Assert.Equal(new[] { 5, 7, 2 }, new[] { maze.SizeN, maze.SizeM, maze.SizeL });
            Assert.All(maze.Cells.Cast<Cell>(), cell => Assert.Equal(CellType.None, cell.CellType));
            // The constructor rejects a size past the maximum with ArgumentOutOfRangeException,
            // unlike the file loader's FileLoadException.
            Assert.Throws<ArgumentOutOfRangeException>(() => new Maze(Maze.MaxSizeN + 1, 7, 2));
        }

        [Fact]
        public void LevelsChangeWithinTheMaze()
        {
            Maze maze = Mazes.Example();

            // Level 0 is the lowest of the two levels and level 1 the highest; MoveUp at the top
            // leaves the level unchanged.
            Assert.False(maze.CanMoveDown);
            maze.MoveUp();
            Assert.Equal(1, maze.CurrentLevel);
            Assert.False(maze.CanMoveUp);
            maze.MoveUp();
            Assert.Equal(1, maze.CurrentLevel);
            maze.MoveDown();
            Assert.Equal(0, maze.CurrentLevel);
        }

        [Fact]
        public void EveryBitmapLoads()
        {
            PropertyInfo[] bitmaps = typeof(Resources)
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(Bitmap)).ToArray();

            // All 24 Bitmap resources must be 24 by 24, matching MainForm's cell size.
            Assert.Equal(24, bitmaps.Length);
            Assert.All(bitmaps, p => Assert.Equal(new Size(24, 24), ((Bitmap)p.GetValue(null)).Size));
        }
    }
}
