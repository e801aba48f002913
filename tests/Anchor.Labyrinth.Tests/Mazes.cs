using System.IO;
using Anchor.Labyrinth.Core;

namespace Anchor.Labyrinth.Tests
{
    /// <summary>
    /// Лабиринты для тестов: пример из README и лабиринты из строки.
    /// </summary>
    static class Mazes
    {
        /// <summary>
        /// Открывает пример из README, как его открывает кнопка Open.
        /// </summary>
        public static Maze Example()
        {
            // The relative path resolves against the current directory, so the example file must
            // sit in the test output folder.
            return Maze.FromFile("example.maze");
        }

        /// <summary>
        /// Записывает текст во временный файл и открывает его как лабиринт.
        /// </summary>
        /// <param name="text">Содержимое файла лабиринта.</param>
        public static Maze FromText(string text)
        {
            // The temporary file is deleted even when FromFile throws, which the bad-file tests
            // rely on. This requires FromFile to have closed the file by then.
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, text);
                return Maze.FromFile(path);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
