// Stands in for SQL Server, the program that loads DUDT: it does the host's part and no more.
using System;
using System.Data.SqlTypes;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        DUDT u = DUDT.Parse(args[0] == "NULL" ? SqlString.Null : new SqlString(args[0]));
        if (u.IsNull)
        {
            Console.WriteLine(u.ToString());
            return;
        }
        int amount = int.Parse(args[1]);
        MemoryStream m = new MemoryStream();
        u.Write(new BinaryWriter(m));
        Console.WriteLine("stored " + m.Length + " bytes");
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
