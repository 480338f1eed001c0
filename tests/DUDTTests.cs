/*
 * Checks DUDT's parsing, text form, arithmetic, int conversion and binary round trip, building
 * every value through DUDT.Parse.
 */
using System;
using System.Data.SqlTypes;
using System.IO;
using Xunit;

public class DUDTTests
{
    [Fact]
    public void ParseAndToString()
    {
        Assert.Equal("-2.5", DUDT.Parse("-2.5").ToString());
        Assert.True(DUDT.Parse(SqlString.Null).IsNull);
        Assert.Equal("NULL", DUDT.Null.ToString());
    }

    [Fact]
    public void AddThisAndAddThisPlus()
    {
        DUDT u = DUDT.Parse("2.5");
        Assert.Equal("5.5", u.AddThis(3).ToString());
        int x = 0;
        // AddThis gives 2.5 + 3 = 5.5, and AddThisPlus is expected to give 3 more than that and
        // set x to 1.
        Assert.Equal("8.5", u.AddThisPlus(3, ref x).ToString());
        Assert.Equal(1, x);
    }

    [Fact]
    public void MyIntValue()
    {
        // Expecting -3 rather than -2 means the conversion does not truncate toward zero.
        Assert.Equal(-3, DUDT.Parse("-2.5").MyIntValue);
        // This is int.MaxValue + 1, so the getter must overflow.
        DUDT big = DUDT.Parse("2147483648");
        Assert.Throws<OverflowException>(() => big.MyIntValue);
        big.MyIntValue = 7;
        Assert.Equal("7", big.ToString());
    }

    [Fact]
    public void WriteAndRead()
    {
        string last = "";
        foreach (string s in new[] { "-10", "-2.5", "0", "1.5", "2", "10" })
        {
            MemoryStream m = new MemoryStream();
            DUDT.Parse(s).Write(new BinaryWriter(m));
            Assert.Equal(16, m.Length);
            // Inputs ascend numerically, so each serialized hex string must sort ordinally after
            // the previous one; the first argument reads last before the assignment updates it.
            Assert.True(string.CompareOrdinal(last, last = BitConverter.ToString(m.ToArray())) < 0);
            m.Position = 0;
            DUDT u = new DUDT();
            u.Read(new BinaryReader(m));
            Assert.Equal(s, u.ToString());
        }
    }
}
