// The console host: stands in for Unity's player. It registers the scenes and prefabs, starts at
// the title scene and runs the typed commands of standard input, one a line.
using System;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Scenes.Register();
            Console.Write(Commands.Run("scene Title"));
            string line;
            while (!Commands.Ended && (line = Console.ReadLine()) != null)
            {
                Console.Write(Commands.Run(line));
            }
            if (!Commands.Ended)
            {
                Console.Write(Commands.Run("quit"));
            }
        }
    }
}
