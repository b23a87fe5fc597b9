// The start: loads the scene its argument names (Menu without one), then runs one command a line from standard input until its end.
public static class Program {
    public static void Main(string[] args) {
        Host.Start(args.Length > 0 ? args[0] : "Menu");
        string line;
        while ((line = System.Console.ReadLine()) != null) {
            System.Console.Write(Host.Run(line));
        }
    }
}
