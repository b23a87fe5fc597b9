// The start: loads the Menu scene, then runs one command a line from standard input until its end.
public static class Program {
    public static void Main() {
        Host.Start();
        string line;
        while ((line = System.Console.ReadLine()) != null) {
            System.Console.Write(Host.Run(line));
        }
    }
}
