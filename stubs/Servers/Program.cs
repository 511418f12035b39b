// Stand-in for the servers the client talks to (app server, HTTP web services), on 127.0.0.1 only.
public static class Program
{
    public static int Main(string[] args)
    {
        return 0;
    }
}
