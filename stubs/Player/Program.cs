// The short host example (the Unity player's part): filled by issue 8.
namespace Player
{
    public static class Program
    {
        public static int Main(string[] args) { return 0; }
    }
}
