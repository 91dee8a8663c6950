/*
 * Runs Form1 through its button handler with a temporary target file, then reopens that file as
 * CIFP. The test checks that the CONFIG_FILE_PATH document holds the expected configuration path.
 */
using System;
using System.IO;
using Bravitix.LoggingDataIO;
using Bravitix.LoggingDataIO.CIFP_CIFLog;
using Xunit;

[Collection("T2 forms")]
public class LoggingDataIOFormTests
{
    [Fact]
    public void Form1WritesTheConfigPathDocIntoTheChosenFile()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cifl");
        File.WriteAllBytes(file, new byte[0]);
        using (var form = new Form1())
            T2Dialogs.Run(file, () => T2Dialogs.Click(form, "button1_Click"));
        var op = new CifpOperater();
        Assert.True(op.OpenFile(file, "r"));
        Assert.Equal(@"E:\TestFiles\NMR asign\T2logCon.ini", LoggingDataIOTests.Doc(op, "CONFIG_FILE_PATH"));
        op.CloseFile();
        File.Delete(file);
    }
}
