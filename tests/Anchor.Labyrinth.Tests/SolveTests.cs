/*
 * Checks Solve on the example maze and on small text mazes: its result, PathLength, the PathType
 * marks and the exact messages for bad start or finish setups, as well as Clear and Save.
 */
using System.IO;
using System.Linq;
using Anchor.Labyrinth.Core;
using Xunit;

namespace Anchor.Labyrinth.Tests
{
    public class SolveTests
    {
        [Fact]
        public void PathGoesThroughMonsterAndStairs()
        {
            Maze maze = Mazes.Example();

            Assert.True(maze.Solve());
            Assert.Equal(16, maze.PathLength);
            // The shortest route, of length 16, is marked Better through the skeleton cell and the
            // stairs, while (3, 0, 0) is only Accessible.
            Assert.Equal(PathType.Better, maze.Cells[2, 2, 0].PathType);
            Assert.Equal(PathType.Better, maze.Cells[1, 4, 1].PathType);
            Assert.Equal(PathType.Better, maze.Cells[0, 1, 1].PathType);
            Assert.Equal(PathType.Accessible, maze.Cells[3, 0, 0].PathType);
        }

        [Fact]
        public void PaintedWallChangesThePath()
        {
            Maze maze = Mazes.Example();
            // Walling the cell next to the finish on level 1 lengthens the route to 20.
            maze.Cells[0, 1, 1].CellType = CellType.WallAll;

            Assert.True(maze.Solve());
            Assert.Equal(20, maze.PathLength);
            Assert.Equal(PathType.Better, maze.Cells[3, 1, 1].PathType);

            // Walling the skeleton cell as well leaves no route, so Solve returns false and
            // PathLength is 0.
            maze.Cells[2, 2, 0].CellType = CellType.WallAll;

            Assert.False(maze.Solve());
            Assert.Equal(0, maze.PathLength);
        }

        [Theory]
        [InlineData("3 1 2\n&..\n\n.<@\n\n", 3)]
        [InlineData("4 1 1\nN@N&\n\n", 8)]
        public void PathIsFoundUpTheLevelsAndPastMonstersOfOtherBranches(string text, int length)
        {
            Maze maze = Mazes.FromText(text);

            Assert.True(maze.Solve());
            // The first maze starts on level 1 and reaches the finish on level 0 by the up stairs;
            // in the second, the route crosses the necromancer at column 2, while the one at
            // column 0 lies off the route.
            Assert.Equal(length, maze.PathLength);
        }

        [Theory]
        [InlineData(3, 0, 0, CellType.Start, "Больше чем одна стартовая точка.")]
        [InlineData(3, 0, 1, CellType.Finish, "Больше чем одна конечная точка.")]
        [InlineData(0, 0, 0, CellType.None, "Не задана начальная или конечная точка.")]
        public void BadMazeIsRefused(int row, int column, int level, CellType type, string message)
        {
            Maze maze = Mazes.Example();
            maze.Cells[row, column, level].CellType = type;

            // The messages are compared exactly, and MainForm shows them to the user unchanged.
            Assert.Equal(message, Assert.ThrowsAny<System.Exception>(() => maze.Solve()).Message);
        }

        [Fact]
        public void ClearRemovesThePath()
        {
            Maze maze = Mazes.Example();
            maze.Solve();

            maze.Clear();

            Assert.All(maze.Cells.Cast<Cell>(), cell => Assert.Equal(PathType.None, cell.PathType));
        }

        [Fact]
        public void SaveWritesThePathLength()
        {
            Maze maze = Mazes.Example();
            maze.Solve();
            string path = Path.GetTempFileName();

            maze.Save(path);

            // The file holds the path length that Solve found.
            Assert.Equal("16", File.ReadAllText(path).Trim());
            File.Delete(path);
        }
    }
}
