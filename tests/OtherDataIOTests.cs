/*
 * Tests reading a whitespace-separated text matrix, including a request for more rows than the
 * file holds, and an XML string round trip.
 */
using System;
using System.IO;
using Bravitix.OtherDataIO;
using Xunit;

public class OtherDataIOTests
{
    /// <summary>
    /// XML serialization needs a public type with public members.
    /// </summary>
    public class Sample { public string Name; public float[] Values; }

    [Fact]
    public void ReadsTextMatrixAndFailsPastItsEnd()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "1 2 3\n4.5 5 6\n");
        float[,] m = TextDataOperater.GetFValueFromFile(file, 2, 3);
        // Rows are lines and columns are split on spaces, so m[1, 0] is the first number of the
        // second line.
        Assert.Equal(4.5f, m[1, 0]);
        Assert.Equal(6f, m[1, 2]);
        // The file has only two lines, so asking for three must fail.
        Assert.ThrowsAny<Exception>(() => TextDataOperater.GetFValueFromFile(file, 3));
    }

    [Fact]
    public void XmlStringRoundTrip()
    {
        var s = new Sample { Name = "T2", Values = new[] { 1.5f, 2f } };
        string xml = XMLDataOperater.SerializeObjecttoString(s);
        var back = (Sample)XMLDataOperater.DeSerializeFromString(xml, typeof(Sample));
        Assert.Equal("T2", back.Name);
        Assert.Equal(s.Values, back.Values);
    }
}
