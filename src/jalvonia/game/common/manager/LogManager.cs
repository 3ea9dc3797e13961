using System;

namespace jalvonia.game.common.manager
{
    /// <summary>
    /// The game's log goes through SuperDebug to the console; at quit what is still buffered there
    /// is written out.
    /// </summary>
    public static class LogManager
    {
        public static void Quit()
        {
            Console.Out.Flush();
            Console.Error.Flush();
        }
    }
}
