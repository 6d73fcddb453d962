// Stand-in for the updated program, served by update-server: it says that it started, and where.
using System;
using System.IO;

class UpdatedProgram
{
    static void Main()
    {
        Console.WriteLine("Smart Sender Pro started in " + Directory.GetCurrentDirectory());
    }
}
