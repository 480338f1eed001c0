using System;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;
using System.IO;

/// <summary>
/// MaxByteSize 16 matches the 16 bytes that BinaryWriter writes for one decimal in Write.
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
        // The out-style argument is always set to 1, whatever the amount.
        x = 1;
        this.value = this.value + amount;
        return this;
    }

    public int MyIntValue 
    {
          // Floor rounds toward negative infinity, so -2.5 gives -3 and 2.5 gives 2. The cast
          // throws OverflowException outside the int range.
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

    /// <summary>
    /// A null SqlString gives the Null instance instead of an exception.
    /// </summary>
    public static DUDT Parse(SqlString s)
    {
        if (s.IsNull)
            return Null;
        DUDT u = new DUDT();
        // Parsing follows the current culture's number format.
        u.value = decimal.Parse(s.Value);
        return u;
    }

    public void Read(System.IO.BinaryReader r)
    {
        this.value = r.ReadDecimal();
    }

    public void Write(System.IO.BinaryWriter w)
    {
        w.Write(this.value);
    }
}
