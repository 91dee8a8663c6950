/*
 * WinForms tests for two dialogs. OGWA_Par edits FlanFacePar depth segments: it opens on the
 * segment that holds its start depth, and on OK it splits and merges segments. Every parameter
 * list must stay parallel to the depth lists. UpdateWeb must show a browser and a status bar.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelvaNor;
using TelvaNor.NMR1D_Common;
using Xunit;

public class SharedModuleWindowTests
{
    // Three segments 0-10, 10-20, 20-30; every parameter list holds 1, 2, 3.
    static FlanFacePar ThreeSegments()
    {
        var p = new FlanFacePar();
        p.TopDepSeg.AddRange(new[] { 0f, 10f, 20f });
        p.BotDepSeg.AddRange(new[] { 10f, 20f, 30f });
        foreach (List<float> list in ParLists(p)) list.AddRange(new[] { 1f, 2f, 3f });
        return p;
    }

    static IEnumerable<List<float>> ParLists(FlanFacePar p)
    {
        // Every public List<float> field except the two depth lists counts as a parameter list.
        // New lists are therefore covered by these tests without editing them.
        return typeof(FlanFacePar).GetFields().Where(f => f.FieldType == typeof(List<float>) && !f.Name.EndsWith("DepSeg"))
            .Select(f => (List<float>)f.GetValue(p));
    }

    static T Find<T>(Form f, string name) where T : Control
    {
        // Single throws if the control is missing or the name is used twice.
        return (T)f.Controls.Find(name, true).Single();
    }

    [Fact]
    public void OgwaParOpensWithTheSegmentOfItsStartDepth()
    {
        using (var f = new OGWA_Par(ThreeSegments(), 12f, 18f))
        {
            f.Show();
            Assert.Equal(20, f.Controls.Find("groupBox_Par", true).Single().Controls.OfType<NumericUpDown>().Count());
            // Depth 12 lies in the second segment (10–20), so its value 2 is shown.
            Assert.Equal(2m, Find<NumericUpDown>(f, "num_T2HWL").Value);
            Assert.Equal(2m, Find<NumericUpDown>(f, "num_T2HyMx").Value);
            Assert.Equal(12m, Find<NumericUpDown>(f, "num_Start").Value);
            Assert.True(Find<Button>(f, "b_OK").Enabled);
        }
    }

    // Each row is one branch of the split and merge: across several segments, across one
    // boundary, inside one segment, from a segment's top, down to a segment's bottom.
    [Theory]
    [InlineData(5f, 25f, new[] { 0f, 5f, 25f }, new[] { 1f, 99f, 3f })]
    [InlineData(5f, 15f, new[] { 0f, 5f, 15f, 20f }, new[] { 1f, 99f, 2f, 3f })]
    [InlineData(12f, 18f, new[] { 0f, 10f, 12f, 18f, 20f }, new[] { 1f, 2f, 99f, 2f, 3f })]
    [InlineData(10f, 15f, new[] { 0f, 10f, 15f, 20f }, new[] { 1f, 99f, 2f, 3f })]
    [InlineData(25f, 30f, new[] { 0f, 10f, 20f, 25f }, new[] { 1f, 2f, 3f, 99f })]
    public void OgwaParOkSplitsAndMergesSegmentsKeepingTheListsParallel(float top, float bot, float[] tops, float[] values)
    {
        // Trace of the third row: 12–18 cuts segment 10–20 into 10–12, 12–18 and 18–20. The middle
        // gets 99 and both outer parts keep 2.
        FlanFacePar p = ThreeSegments();
        using (var f = new OGWA_Par(p, top, bot))
        {
            f.Show();
            Find<NumericUpDown>(f, "num_T2HWL").Value = 99m;
            // OK writes the edits into p before the form is disposed.
            Find<Button>(f, "b_OK").PerformClick();
        }
        Assert.Equal(tops, p.TopDepSeg);
        // Each bottom is the next segment's top, and the last bottom stays 30.
        Assert.Equal(tops.Skip(1).Concat(new[] { 30f }), p.BotDepSeg);
        Assert.Equal(values, p.T2HWL);
        // After a split or merge, every parameter list must have one entry per segment.
        Assert.All(ParLists(p), l => Assert.Equal(tops.Length, l.Count));
    }

    [Fact]
    public void UpdateWebOpensWithBrowserAndStatusBar()
    {
        using (var f = new UpdateWeb("#UPDATE"))
        {
            f.Show();
            Assert.Single(f.Controls.OfType<WebBrowser>());
            // The status strip must hold exactly two items.
            Assert.Equal(2, f.Controls.OfType<StatusStrip>().Single().Items.Count);
        }
    }
}
