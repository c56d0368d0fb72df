/*
 * Checks the PHP-style helpers in PhpHelper and the image loader in FileHelper directly, without
 * opening the main window: integer ranges, in-place shuffles, inclusive random numbers, line
 * reading from temporary files, and the error box shown when an image cannot load.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PhpCompat;
using Tools;
using Xunit;

namespace TarotMaster2.Tests
{
    public class HelperTests
    {
        readonly PhpHelper php = new PhpHelper();

        [Fact]
        public void RangeExcludesItsUpperEndAndRefusesHighBelowLow()
        {
            // The upper bound is exclusive, so 3 to 7 gives four values.
            Assert.Equal(new[] { 3, 4, 5, 6 }, php.range(3, 7));
            Assert.ThrowsAny<Exception>(() => php.range(5, 4));
        }

        [Fact]
        public void ShuffleOnlyReorders()
        {
            int[] ints = php.range(0, 78);
            php.shuffle(ref ints);
            // Sorting the shuffled array must give back the same 78 values, so no value is lost or
            // repeated.
            Assert.Equal(php.range(0, 78), ints.OrderBy(n => n));

            Array names = new[] { "a", "b", "c", "d", "e", "f" };
            php.shuffle(ref names);
            Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, names.Cast<string>().OrderBy(s => s));
        }

        [Fact]
        public void RandIncludesBothEnds()
        {
            var seen = new HashSet<int>();
            var clock = Stopwatch.StartNew();
            // Draws until 3, 4 and 5 have all appeared; the three-second limit makes a missing end
            // value fail the count check instead of looping forever.
            while (seen.Count < 3 && clock.ElapsedMilliseconds < 3000)
            {
                int r = php.rand(3, 5);
                Assert.InRange(r, 3, 5);
                seen.Add(r);
            }
            Assert.Equal(3, seen.Count);
        }

        [Fact]
        public void ReadLinesKeepsOrderAndFailsOnAMissingFile()
        {
            string empty = Path.GetTempFileName(), full = Path.GetTempFileName();
            // Mixes \n and \r\n endings and ends with a newline; the three expected lines show
            // both endings are split and no empty last line is returned.
            File.WriteAllText(full, "하나\nb\r\nc\n");
            Assert.Empty(php.ReadLines(empty));
            Assert.Equal(new[] { "하나", "b", "c" }, php.ReadLines(full).Cast<string>());
            Assert.Throws<FileNotFoundException>(() => php.ReadLines(full + ".missing"));
            File.Delete(empty);
            File.Delete(full);
        }

        [Fact]
        public void ReadImageReportsAFailedLoadAndReturnsNull()
        {
            System.Drawing.Image image = new System.Drawing.Bitmap(1, 1);
            // The image starts as a non-null bitmap so the null check proves ReadImage returned
            // null rather than leaving it untouched, and the single box title Error is the
            // reported failure.
            Assert.Equal(new[] { "Error" }, Ui.Boxes(() => image = new FileHelper().ReadImage(Path.GetTempPath() + "none.gif")));
            Assert.Null(image);
        }
    }
}
