// Stands in for SQL Server, which loads DUDT: it does the host's part and no more.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        DUDT u = DUDT.Parse(args[0]);
        int amount = int.Parse(args[1]);
        MemoryStream m = new MemoryStream();
        u.Write(new BinaryWriter(m));
        m.Position = 0;
        u = new DUDT();
        u.Read(new BinaryReader(m));
        Console.WriteLine("AddThis: " + u.AddThis(amount));
        int x = 0;
        Console.WriteLine("AddThisPlus: " + u.AddThisPlus(amount, ref x) + ", x = " + x);
        Console.WriteLine("MyIntValue: " + u.MyIntValue);
        u.MyIntValue = amount;
        Console.WriteLine("after set: " + u);
    }
}
