// Starts the game: opens "Main Menu" and reads the player's commands, one a line, until quit or
// the end of the input.
using System;

public static class Program
{
    public static void Main()
    {
        Commands game = new Commands(Console.Out);
        game.Open("Main Menu");
        string line;
        while ((line = Console.ReadLine()) != null && game.Run(line)) { }
        game.Run("quit");
    }
}
