/*
 * A SQL Server CLR user-defined type that wraps a decimal. Write packs the value into 16 bytes as
 * an exponent plus 16 integer digits and 13 fraction digits, and Read reverses those steps, so the
 * two must change together.
 */
using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.IO;

/// <summary>
/// MaxByteSize 16 matches the 16 bytes that Write writes.
/// </summary>
[Microsoft.SqlServer.Server.SqlUserDefinedType(Format.UserDefined, MaxByteSize = 16, IsByteOrdered = true)]
public struct DUDT : INullable, IBinarySerialize
{
    private bool isNull;
    private decimal value;

    public override string ToString()
    {
        if (this.isNull) 
        {
            return "NULL";
        }
        return value.ToString();
    }

    [Microsoft.SqlServer.Server.SqlMethod(IsMutator = true)]
    public DUDT AddThis(int amount)
    {
        this.value = this.value + amount;
        return this;
    }

    [Microsoft.SqlServer.Server.SqlMethod(IsMutator = true)]
    public DUDT AddThisPlus(int amount, ref int x)
    {
        x = 1;
        this.value = this.value + amount;
        return this;
    }

    public int MyIntValue 
    {
          // Floor rounds toward negative infinity, so -2.5 reads as -3.
          get {return (int)Decimal.Floor(value);} 
          set { this.value = value; } 
    }

    public bool IsNull
    {
        get
        {
            return (isNull);
        }
    }

    public static DUDT Null
    {
        get
        {
            DUDT h = new DUDT();
            h.isNull = true;
            return h;
        }
    }

    public static DUDT Parse(SqlString s)
    {
        if (s.IsNull)
            return Null;
        DUDT u = new DUDT();
        u.value = decimal.Parse(s.Value);
        return u;
    }

    public void Read(System.IO.BinaryReader r)
    {
        long[] k = new long[2];
        for (int i = 0; i < 16; i++)
            k[i / 8] = k[i / 8] << 8 | r.ReadByte();
        // a holds the exponent times 1e16 plus the 16 leading digits, and the second word supplies
        // 13 fraction digits.
        decimal a = Math.Abs(k[0] - 1e18m), v = a % 1e16m + Math.Abs(k[1] - 1e18m) / 1e13m;
        // For 12.5, e is 30 - 44 = -14, so v = 1.25e15 is divided by ten 14 times.
        for (int e = (int)(a / 1e16m) - 44; e != 0; e -= Math.Sign(e))
            v = e < 0 ? v / 10 : v / 0.1m;
        // Zero was written as 1e18 in both words, so its sign and its value come back as 0.
        this.value = Math.Sign(k[0] - 1e18m) * v;
    }

    public void Write(System.IO.BinaryWriter w)
    {
        // The exponent, then 16 and 13 digits: the bytes sort as the values do.
        decimal t = Math.Abs(this.value);
        // Decimal's range keeps e between 1 (for 1e-28) and 57, so e*1e16 stays below the 1e18
        // offset.
        int e = 44;
        for (; t != 0 && t < 1e15m; e--)
            t *= 10;
        for (; t >= 1e16m; e++)
            t /= 10;
        foreach (decimal k in new[] { e * 1e16m + decimal.Truncate(t), t % 1 * 1e13m })
            for (int i = 56; i >= 0; i -= 8)
                w.Write((byte)((long)(Math.Sign(this.value) * k + 1e18m) >> i));
    }
}
