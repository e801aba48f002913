/*
 * Checks Hero movement, stairs and fights, on the example maze or on small mazes built from text
 * whose header gives columns, rows and levels.
 */
using Anchor.Labyrinth.Core;
using Xunit;

namespace Anchor.Labyrinth.Tests
{
    public class HeroTests
    {
        [Fact]
        public void HeroWalksAndIsStoppedByWall()
        {
            Hero hero = new Hero(Mazes.Example());

            hero.MoveRight();
            hero.MoveRight();
            // The second step right is blocked, which leaves the hero in column 1.
            Assert.Equal(1, hero.Location.Column);
            hero.MoveDown();
            hero.MoveLeft();
            // Going down, left and up brings the hero back to the start cell at row 0, column 0.
            hero.MoveUp();
            Assert.Equal(CellType.Start, hero.Location.CellType);
        }

        [Theory]
        [InlineData("@).", 1)]
        [InlineData("@(.", 0)]
        [InlineData("@/.", 2)]
        public void SideWallsBlockOnlyTheirSide(string row, int column)
        {
            // One row of three cells: the start, a walled cell and an empty cell.
            Hero hero = new Hero(Mazes.FromText("3 1 1\n" + row + "\n\n"));

            hero.MoveRight();
            hero.MoveRight();

            // A right wall in column 1 lets the hero in but not out (1), a left wall keeps the
            // hero out (0), and a top wall blocks neither step (2).
            Assert.Equal(column, hero.Location.Column);
        }

        [Fact]
        public void StairsChangeTheLevelBothWays()
        {
            Maze maze = Mazes.Example();
            maze.Cells[1, 0, 0].CellType = CellType.StairsDown;
            maze.Cells[1, 0, 1].CellType = CellType.StairsUp;
            Hero hero = new Hero(maze);
            hero.MoveDown();

            // Enter on the StairsDown cell takes the hero to level 1, onto a StairsUp cell, and
            // moves the maze's current level with it.
            hero.ChangeLevel();
            Assert.Equal(1, hero.Location.Level);
            Assert.Equal(1, maze.CurrentLevel);
            Assert.Equal(CellType.StairsUp, hero.Location.CellType);

            hero.ChangeLevel();
            Assert.Equal(0, hero.Location.Level);
            Assert.Equal(0, maze.CurrentLevel);
        }

        [Fact]
        public void HeroBeatsSkeleton()
        {
            Hero hero = new Hero(Mazes.Example());
            hero.MoveDown();
            hero.MoveDown();
            hero.MoveRight();
            hero.MoveRight();
            // Fight mode is set by hand because in the game ProcessCmdKey sets it after a move.
            hero.FightMode = true;

            hero.MoveRight();
            Assert.Equal(2, hero.Location.Column);
            // Three rounds end the fight, leaving the hero with 64 health and free to move on.
            for (int i = 0; i < 3; i++)
                hero.Fight();

            Assert.False(hero.FightMode);
            Assert.True(hero.MonsterHealth <= 0);
            Assert.Equal(64, hero.CurrentHealth);
            hero.MoveRight();
            Assert.Equal(3, hero.Location.Column);
        }

        [Fact]
        public void DragonBeatsHero()
        {
            Maze maze = Mazes.Example();
            maze.Cells[0, 1, 0].CellType = CellType.Dragon;
            Hero hero = new Hero(maze);
            hero.MoveRight();
            hero.FightMode = true;

            for (int i = 0; i < 5; i++)
                hero.Fight();

            Assert.True(hero.CurrentHealth <= 0);
            // After five rounds the hero is dead, fight mode is off and the dragon has lost 50
            // health.
            Assert.Equal(116 - 50, hero.MonsterHealth);
            Assert.False(hero.FightMode);
        }
    }
}
