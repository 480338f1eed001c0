using System;
using System.Data.SqlTypes;
using System.IO;
using Xunit;

public class DUDTTests
{
    [Fact]
    public void ParseAndToString()
    {
        Assert.Equal("-2.5", DUDT.Parse(new SqlString("-2.5")).ToString());
        Assert.True(DUDT.Parse(SqlString.Null).IsNull);
        Assert.Equal("NULL", DUDT.Null.ToString());
    }

    [Fact]
    public void AddThisAndAddThisPlus()
    {
        DUDT u = DUDT.Parse(new SqlString("2.5"));
        Assert.Equal("5.5", u.AddThis(3).ToString());
        int x = 0;
        Assert.Equal("8.5", u.AddThisPlus(3, ref x).ToString());
        Assert.Equal(1, x);
        Assert.Equal("8.5", u.ToString());
    }

    [Fact]
    public void MyIntValue()
    {
        Assert.Equal(-3, DUDT.Parse(new SqlString("-2.5")).MyIntValue);
        Assert.Equal(2, DUDT.Parse(new SqlString("2.5")).MyIntValue);
        DUDT big = DUDT.Parse(new SqlString("2147483648"));
        Assert.Throws<OverflowException>(() => big.MyIntValue);
        big.MyIntValue = 7;
        Assert.Equal("7", big.ToString());
    }

    [Fact]
    public void WriteAndRead()
    {
        MemoryStream m = new MemoryStream();
        DUDT.Parse(new SqlString("-123.4500")).Write(new BinaryWriter(m));
        Assert.Equal(16, m.Length);
        m.Position = 0;
        DUDT u = new DUDT();
        u.Read(new BinaryReader(m));
        Assert.Equal("-123.4500", u.ToString());
    }
}
